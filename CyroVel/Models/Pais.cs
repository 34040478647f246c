/*
 * A sqlite-net row type for a country, keyed by IdPais and holding a code and a description;
 * EncargadoPais refers to it by IdPais.
 */
using System;
using SQLite;

namespace CyroVel.Models
{
    public   class Pais
    {
        private int _IdPais;
        private string _CodigoPais;
        private string _DescripcionPais;
        private DateTime _Creado;
        private DateTime? _Modificado;
        private DateTime? _Eliminado;
        private bool _envi;
        private bool _modi;
        private bool _elim;

        /// <summary>
        /// The id is not generated, so it must be set before insert; an unset value is stored as 0.
        /// </summary>
        [PrimaryKey]
        public int IdPais { get => _IdPais; set => _IdPais = value; }
        public string CodigoPais { get => _CodigoPais; set => _CodigoPais = value; }
        public string DescripcionPais { get => _DescripcionPais; set => _DescripcionPais = value; }
        public DateTime Creado { get => _Creado; set => _Creado = value; }
        public DateTime? Modificado { get => _Modificado; set => _Modificado = value; }
        public DateTime? Eliminado { get => _Eliminado; set => _Eliminado = value; }
        public bool envi { get => _envi; set => _envi = value; }
        public bool modi { get => _modi; set => _modi = value; }
        public bool elim { get => _elim; set => _elim = value; }
    }
}
