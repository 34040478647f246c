/*
 * sqlite-net row for a Usuario keyed by IdUsuario, carrying approval data, timestamps and the
 * envi, modi and elim flags. It also holds flattened Sucursal, Zona and Pais fields. No property
 * carries Ignore, so every one, including NombreSucursal, NombreZona and DescripcionPais, becomes
 * a column of the same table. All accessors simply forward to private fields. The class therefore
 * enforces no link between the approval fields, or between each id and its name.
 */
using System;
using CyroVel.Services;
using CyroVel.ViewModels;
using Xamarin.Forms;
using SQLite;

namespace CyroVel.Models
{
    public class Usuario
    {
        private int _IdUsuario;
        /// <summary>
        /// There is no AutoIncrement, so IdUsuario comes from the caller, and a duplicate value
        /// makes Insert throw.
        /// </summary>
        [PrimaryKey]
        public int IdUsuario
        {
            get { return this._IdUsuario; }

            set { this._IdUsuario = value; }
        }
        private int _IdTipoUsuario;
        /// <summary>
        /// A plain int column; sqlite-net creates no foreign-key constraint, so it may hold any
        /// value.
        /// </summary>
        public int IdTipoUsuario
        {
            get { return this._IdTipoUsuario; }

            set { this._IdTipoUsuario = value; }
        }
        private string _EmailUsuario;
        public string EmailUsuario
        {
            get { return this._EmailUsuario; }

            set { this._EmailUsuario = value; }
        }
        private string _NombreUsuario;
        public string NombreUsuario
        {
            get { return this._NombreUsuario; }

            set { this._NombreUsuario = value; }
        }
        private string _ImagenUsuario;
        public string ImagenUsuario
        {
            get { return this._ImagenUsuario; }

            set { this._ImagenUsuario = value; }
        }
        private string _ClaveUsuario;
        public string ClaveUsuario
        {
            get { return this._ClaveUsuario; }

            set { this._ClaveUsuario = value; }
        }
        /// <summary>
        /// This is not nullable, so an unset value is DateTime.MinValue rather than NULL.
        /// </summary>
        private DateTime _FechaNacimientoUsuario;
        public DateTime FechaNacimientoUsuario
        {
            get { return this._FechaNacimientoUsuario; }
            set { this._FechaNacimientoUsuario = value; }
        }
        /// <summary>
        /// AprobadoUsuario, IdUsuarioAprueba and FechaAprobadoUsuario are set independently.
        /// Setting AprobadoUsuario to true leaves the other two null unless the caller fills them.
        /// </summary>
        private bool _AprobadoUsuario;
        public bool AprobadoUsuario
        {
            get { return this._AprobadoUsuario; }

            set { this._AprobadoUsuario = value; }
        }
        private int? _IdUsuarioAprueba;
        public int? IdUsuarioAprueba
        {
            get { return this._IdUsuarioAprueba; }

            set { this._IdUsuarioAprueba = value; }
        }
        private DateTime? _FechaAprobadoUsuario;
        public DateTime? FechaAprobadoUsuario
        {
            get { return this._FechaAprobadoUsuario; }

            set { this._FechaAprobadoUsuario = value; }
        }
        private DateTime _Creado;
        public DateTime Creado
        {
            get { return this._Creado; }

            set { this._Creado = value; }
        }
        private DateTime? _Modificado;
        public DateTime? Modificado
        {
            get { return this._Modificado; }

            set { this._Modificado = value; }
        }
        /// <summary>
        /// Eliminado and elim are separate; setting one does not change the other.
        /// </summary>
        private DateTime? _Eliminado;
        public DateTime? Eliminado
        {
            get { return this._Eliminado; }

            set { this._Eliminado = value; }
        }
        private bool _envi;
        public bool envi
        {
            get { return this._envi; }

            set { this._envi = value; }
        }
        private bool _modi;
        public bool modi
        {
            get { return this._modi; }

            set { this._modi = value; }
        }
        private bool _elim;
        public bool elim
        {
            get { return this._elim; }

            set { this._elim = value; }
        }
        /// <summary>
        /// This is a non-nullable int, so a missing value reads as 0, unlike the nullable
        /// IdUsuarioAprueba.
        /// </summary>
        private int _IdEncargadoSucursal;
        public int IdEncargadoSucursal
        {
            get { return this._IdEncargadoSucursal; }

            set { this._IdEncargadoSucursal = value; }
        }
        /// <summary>
        /// The fields from IdSucursal through DescripcionPais pair each id with a copied name or
        /// code. Assigning one leaves its partner as it was, because nothing here updates the
        /// other.
        /// </summary>
        private int _IdSucursal;
        public int IdSucursal
        {
            get { return this._IdSucursal; }

            set { this._IdSucursal = value; }
        }
        private string _NombreSucursal;
        public string NombreSucursal
        {
            get { return this._NombreSucursal; }

            set { this._NombreSucursal = value; }
        }
        private int _IdZona;
        public int IdZona
        {
            get { return this._IdZona; }

            set { this._IdZona = value; }
        }
        private string _NombreZona;
        public string NombreZona
        {
            get { return this._NombreZona; }

            set { this._NombreZona = value; }
        }
        private int _IdPais;
        public int IdPais
        {
            get { return this._IdPais; }

            set { this._IdPais = value; }
        }
        /// <summary>
        /// Free text with no length or format check.
        /// </summary>
        private string _CodigoPais;
        public string CodigoPais
        {
            get { return this._CodigoPais; }

            set { this._CodigoPais = value; }
        }
        private string _DescripcionPais;
        public string DescripcionPais
        {
            get { return this._DescripcionPais; }

            set { this._DescripcionPais = value; }
        }
    }
}
