/*
 * A row type for a local SQLite table, mapped through sqlite-net, linking an IdCatalogo to an
 * IdProducto with a description and a decimal PuntosCatalagoDetalle. Every public property is a
 * plain get/set over its own backing field, with no checks or change notification, and DataJson
 * carries lists of it.
 */
using System;
using SQLite;

namespace CyroVel.Models
{
    public class CatalogoDetalle
    {
        private int _IdCatalogoDetalle ;
        private int _IdCatalogo;
        private int _IdProducto;
        private string _DescripcionCatalogoDetalle;
        private decimal _PuntosCatalagoDetalle;
        private DateTime _Creado;
        private DateTime? _Modificado;
        private DateTime? _Eliminado;
        private bool _envi;
        private bool _modi;
        private bool _elim;

        /// <summary>
        /// The key has no AutoIncrement, so the caller must set it: an unset key stays 0, and
        /// inserting a second row with an existing key violates the primary-key constraint.
        /// </summary>
        [PrimaryKey]
        public int IdCatalogoDetalle { get => _IdCatalogoDetalle; set => _IdCatalogoDetalle = value; }
        public int IdCatalogo { get => _IdCatalogo; set => _IdCatalogo = value; }
        public int IdProducto { get => _IdProducto; set => _IdProducto = value; }
        public string DescripcionCatalogoDetalle { get => _DescripcionCatalogoDetalle; set => _DescripcionCatalogoDetalle = value; }
        public decimal PuntosCatalagoDetalle { get => _PuntosCatalagoDetalle; set => _PuntosCatalagoDetalle = value; }
        public DateTime Creado { get => _Creado; set => _Creado = value; }
        public DateTime? Modificado { get => _Modificado; set => _Modificado = value; }
        public DateTime? Eliminado { get => _Eliminado; set => _Eliminado = value; }
        public bool envi { get => _envi; set => _envi = value; }
        public bool modi { get => _modi; set => _modi = value; }
        public bool elim { get => _elim; set => _elim = value; }
    }
}
