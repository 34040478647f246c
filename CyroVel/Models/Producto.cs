/*
 * A sqlite-net row type for a product, keyed by IdProducto and linked to an IdTipoProducto, with a
 * code, a name, an image string and a description. CatalogoDetalle, EncargadoProducto and
 * RegistroPuntoDetalle refer to its int key. ProductoHistorico has the same shape under its own
 * type.
 */
using System;

namespace CyroVel.Models
{
    public class Producto
    {
        private int _IdProducto;
        private int _IdTipoProducto;
        private string _CodigoProducto;
        private string _NombreProducto;
        private string _ImagenProduto;
        private string _DescripcionProducto;
        private DateTime _Creado;
        private DateTime? _Modificado;
        private DateTime? _Eliminado;
        private bool _envi;
        private bool _modi;
        private bool _elim;

        /// <summary>
        /// There is no AutoIncrement, so the id must be set by the caller; a default instance
        /// carries 0.
        /// </summary>
        [SQLite.PrimaryKeyAttribute]
        public int IdProducto { get => _IdProducto; set => _IdProducto = value; }
        public int IdTipoProducto { get => _IdTipoProducto; set => _IdTipoProducto = value; }
        public string CodigoProducto { get => _CodigoProducto; set => _CodigoProducto = value; }
        public string NombreProducto { get => _NombreProducto; set => _NombreProducto = value; }
        public string ImagenProduto { get => _ImagenProduto; set => _ImagenProduto = value; }
        public string DescripcionProducto { get => _DescripcionProducto; set => _DescripcionProducto = value; }
        public DateTime Creado { get => _Creado; set => _Creado = value; }
        public DateTime? Modificado { get => _Modificado; set => _Modificado = value; }
        public DateTime? Eliminado { get => _Eliminado; set => _Eliminado = value; }
        public bool envi { get => _envi; set => _envi = value; }
        public bool modi { get => _modi; set => _modi = value; }
        public bool elim { get => _elim; set => _elim = value; }

    }


    /// <summary>
    /// It declares nothing of its own, so any change to Producto changes this type as well.
    /// </summary>
    public class ProductoHistorico : Producto
    {

    }


}
