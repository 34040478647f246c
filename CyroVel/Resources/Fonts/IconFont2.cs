namespace CyroVel.Resources.Fonts
{
    /// <summary>
    /// Glyphs of the FontIcons2 font, by the names that TipoDocumento.IconoTipoDocumento holds.
    /// </summary>
    public static class IconFont2
    {
        public const string Factura = "\U000F0219";
        public const string Ticket = "\U000F0449";
        public const string Recibo = "\U000F0824";
    }
}
