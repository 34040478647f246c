/*
 * A sqlite-net row type linking an IdUsuario to an IdProducto, laid out the same way as the other
 * Encargado tables.
 */
using System;

namespace CyroVel.Models
{
    public   class EncargadoProducto
    {
        private int _IdEncargadoProducto;
        private int _IdProducto;
        private int _IdUsuario;
        private DateTime _Creado;
        private DateTime? _Modificado;
        private DateTime? _Eliminado;
        private bool _envi;
        private bool _modi;
        private bool _elim;

        /// <summary>
        /// The key is caller-assigned, so a default instance carries 0, and a duplicate value is
        /// rejected by the primary-key constraint on insert.
        /// </summary>
        [SQLite.PrimaryKeyAttribute]
        public int IdEncargadoProducto { get => _IdEncargadoProducto; set => _IdEncargadoProducto = value; }
        public int IdProducto { get => _IdProducto; set => _IdProducto = value; }
        public int IdUsuario { get => _IdUsuario; set => _IdUsuario = value; }
        public DateTime Creado { get => _Creado; set => _Creado = value; }
        public DateTime? Modificado { get => _Modificado; set => _Modificado = value; }
        public DateTime? Eliminado { get => _Eliminado; set => _Eliminado = value; }
        public bool envi { get => _envi; set => _envi = value; }
        public bool modi { get => _modi; set => _modi = value; }
        public bool elim { get => _elim; set => _elim = value; }
    }
}
