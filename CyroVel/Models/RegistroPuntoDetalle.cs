/*
 * A sqlite-net row type for one line of a points record, linking a long IdRegistroPunto to an
 * IdProducto with an int product count and a decimal points value.
 */
using System;

namespace CyroVel.Models
{
    public class RegistroPuntoDetalle
    {
        private long _IdRegistroPuntoDetalle;
        private long _IdRegistroPunto;
        private int _IdProducto;
        private int _CantidadProducto;
        private decimal _CantidadPuntos;
        private DateTime _Creado;
        private DateTime? _Modificado;
        private DateTime? _Eliminado;
        private bool _envi;
        private bool _modi;
        private bool _elim;

        /// <summary>
        /// The long key is caller-assigned, so each detail row needs its own id before insert.
        /// </summary>
        [SQLite.PrimaryKeyAttribute]
        public long IdRegistroPuntoDetalle { get => _IdRegistroPuntoDetalle; set => _IdRegistroPuntoDetalle = value; }
        /// <summary>
        /// This must hold the long key of the parent RegistroPunto row.
        /// </summary>
        public long IdRegistroPunto { get => _IdRegistroPunto; set => _IdRegistroPunto = value; }
        public int IdProducto { get => _IdProducto; set => _IdProducto = value; }
        public int CantidadProducto { get => _CantidadProducto; set => _CantidadProducto = value; }
        /// <summary>
        /// The points value is stored as given; nothing here multiplies it by CantidadProducto.
        /// </summary>
        public decimal CantidadPuntos { get => _CantidadPuntos; set => _CantidadPuntos = value; }
        public DateTime Creado { get => _Creado; set => _Creado = value; }
        public DateTime? Modificado { get => _Modificado; set => _Modificado = value; }
        public DateTime? Eliminado { get => _Eliminado; set => _Eliminado = value; }
        public bool envi { get => _envi; set => _envi = value; }
        public bool modi { get => _modi; set => _modi = value; }
        public bool elim { get => _elim; set => _elim = value; }
    }
}
