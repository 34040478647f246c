namespace CyroVel.Enum
{
    /// <summary>
    /// HTTP verb that ConexionAPI.ServicioAsync uses for a request.
    /// </summary>
    public enum TipoEnvio
    {
        POST,
        PUT,
        DELETE,
        GET
    }

    /// <summary>
    /// Unit of the time limit given to ConexionAPI.ServicioAsync.
    /// </summary>
    public enum TipoTiempo
    {
        Segundos,
        Minutos
    }
}
