/*
 * A sqlite-net row type for a prize tied to an IdCatalogo, carrying a name, a description, an
 * image string and a decimal point cost. PremioHistorico reuses the same shape as a distinct type,
 * so DataJson keeps separate Premio and PremioHistorico lists.
 */
using System;

namespace CyroVel.Models
{
    public class Premio
    {
        private int _IdPremio;
        private int _IdCatalogo;
        private string _NombrePremio;
        private string _DescripcionPremio;
        private string _ImagenPremio;
        private decimal _CantidadPuntosPremio;
        private DateTime _Creado;
        private DateTime? _Modificado;
        private DateTime? _Eliminado;
        private bool _envi;
        private bool _modi;
        private bool _elim;

        /// <summary>
        /// The key is caller-assigned rather than auto-incremented, so two prizes with the same
        /// IdPremio cannot both be inserted.
        /// </summary>
        [SQLite.PrimaryKeyAttribute]
        public int IdPremio { get => _IdPremio; set => _IdPremio = value; }
        public int IdCatalogo { get => _IdCatalogo; set => _IdCatalogo = value; }
        public string NombrePremio { get => _NombrePremio; set => _NombrePremio = value; }
        public string DescripcionPremio { get => _DescripcionPremio; set => _DescripcionPremio = value; }
        public string ImagenPremio { get => _ImagenPremio; set => _ImagenPremio = value; }
        public decimal CantidadPuntosPremio { get => _CantidadPuntosPremio; set => _CantidadPuntosPremio = value; }
        public DateTime Creado { get => _Creado; set => _Creado = value; }
        public DateTime? Modificado { get => _Modificado; set => _Modificado = value; }
        public DateTime? Eliminado { get => _Eliminado; set => _Eliminado = value; }
        public bool envi { get => _envi; set => _envi = value; }
        public bool modi { get => _modi; set => _modi = value; }
        public bool elim { get => _elim; set => _elim = value; }
    }

    /// <summary>
    /// It adds no members and inherits every property and backing field from Premio; only its type
    /// differs.
    /// </summary>
    public class PremioHistorico : Premio
    {

    }
}
