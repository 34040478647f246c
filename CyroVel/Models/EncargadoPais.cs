/*
 * A sqlite-net row type linking an IdUsuario to an IdPais, with the same DateTime and boolean
 * columns as the other model tables.
 */
using System;

namespace CyroVel.Models
{
    public   class EncargadoPais
    {
        private int _IdEncargadoPais;
        private int _IdPais;
        private int _IdUsuario;
        private DateTime _Creado;
        private DateTime? _Modificado;
        private DateTime? _Eliminado;
        private bool _envi;
        private bool _modi;
        private bool _elim;

        /// <summary>
        /// The caller supplies this key, since it has no AutoIncrement; two rows with the same
        /// value cannot both be inserted.
        /// </summary>
        [SQLite.PrimaryKeyAttribute]
        public int IdEncargadoPais { get => _IdEncargadoPais; set => _IdEncargadoPais = value; }
        public int IdPais { get => _IdPais; set => _IdPais = value; }
        public int IdUsuario { get => _IdUsuario; set => _IdUsuario = value; }
        public DateTime Creado { get => _Creado; set => _Creado = value; }
        public DateTime? Modificado { get => _Modificado; set => _Modificado = value; }
        public DateTime? Eliminado { get => _Eliminado; set => _Eliminado = value; }
        public bool envi { get => _envi; set => _envi = value; }
        public bool modi { get => _modi; set => _modi = value; }
        public bool elim { get => _elim; set => _elim = value; }
    }
}
