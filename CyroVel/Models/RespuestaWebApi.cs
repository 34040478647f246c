/*
 * Response shapes for the web API. RespuestaWebApi wraps a numeric code, short and long messages,
 * and a DataJson payload. DataJson carries operation flags, a token, the logged user and one list
 * per model type, all created empty in its constructor, so a freshly built payload has no null
 * lists. User holds login fields, and Foto pairs a name and url with a FileStream.
 */
using System;
using System.Collections.Generic;

namespace CyroVel.Models
{
    /// <summary>
    /// Login fields; IdTipoUsuario defaults to 0 when not set.
    /// </summary>
    public class User
    {
        public string name { get; set; }
        public string pass { get; set; }
        public int IdTipoUsuario { get; set; }

    }

    /// <summary>
    /// The data payload is not created here, so it stays null until assigned.
    /// </summary>
    public class RespuestaWebApi
    {
        public Int32 code { get; set; }
        public DataJson data { get; set; }
        public string message { get; set; }
        public string messageLargo { get; set; }
    }

	public class DataJson
	{
		public bool ResultadoOperacion { get; set; }
		public string idEliminar { get; set; }
		public string fotoPersona { get; set; }
		public string access_token { get; set; }

		public Usuario UsuarioLog { get; set; }
		public List<User> User { get; set; }
		public List<Canje> Canje { get; set; }
		public List<Catalogo> Catalogo { get; set; }
		public List<CatalogoDetalle> CatalogoDetalle { get; set; }
		public List<Comercio> Comercio { get; set; }
		public List<EncargadoPais> EncargadoPais { get; set; }
		public List<EncargadoProducto> EncargadoProducto { get; set; }
		public List<EncargadoSucursal> EncargadoSucursal { get; set; }
		public List<EncargadoZona> EncargadoZona { get; set; }
		public List<Pais> Pais { get; set; }
		public List<Premio> Premio { get; set; }
		public List<PremioHistorico> PremioHistorico { get; set; }
		public List<Producto> Producto { get; set; }
		public List<ProductoHistorico> ProductoHistorico { get; set; }
		public List<RegistroPunto> RegistroPunto { get; set; }
		public List<RegistroPuntoDetalle> RegistroPuntoDetalle { get; set; }
		public List<Sucursal> Sucursal { get; set; }
		public List<TipoDocumento> TipoDocumento { get; set; }
		public List<TipoUsuario> TipoUsuario { get; set; }
		public List<TipoProducto> TipoProducto { get; set; }
		public List<Usuario> Usuario { get; set; }
		public List<Zona> Zona { get; set; }
		public List<Foto> Foto { get; set; }
        public List<Consulta> Consulta { get; set; }
        public List<TipoConsulta> TipoConsulta { get; set; }


        /// <summary>
        /// Sets fotoPersona to "", builds a new Usuario for UsuarioLog and a new empty list for
        /// every list property. idEliminar and access_token are left null, and ResultadoOperacion
        /// stays false. Because the setters are public, any list can later be replaced, including
        /// with null.
        /// </summary>
        public DataJson()
		{
			fotoPersona = "";
			UsuarioLog = new Usuario();

			this.Canje = new List<Canje>();
			this.Catalogo = new List<Catalogo>();
			this.CatalogoDetalle = new List<CatalogoDetalle>();
			this.Comercio = new List<Comercio>();
			this.EncargadoPais = new List<EncargadoPais>();
			this.EncargadoProducto = new List<EncargadoProducto>();
			this.EncargadoSucursal = new List<EncargadoSucursal>();
			this.EncargadoZona = new List<EncargadoZona>();
			this.Pais = new List<Pais>();
			this.Premio = new List<Premio>();
			this.PremioHistorico = new List<PremioHistorico>();
			this.Producto = new List<Producto>();
			this.ProductoHistorico = new List<ProductoHistorico>();
			this.RegistroPunto = new List<RegistroPunto>();
			this.RegistroPuntoDetalle = new List<RegistroPuntoDetalle>();
			this.Sucursal = new List<Sucursal>();
			this.TipoDocumento = new List<TipoDocumento>();
			this.TipoUsuario = new List<TipoUsuario>();
			this.TipoProducto = new List<TipoProducto>();
			this.Usuario = new List<Usuario>(); ;
			this.Zona = new List<Zona>();
			this.Foto = new List<Foto>();
			this.User = new List<User>();
            this.Consulta = new List<Consulta>();
            this.TipoConsulta = new List<TipoConsulta>();
        }
    }

    public class Foto
    {
        public string name { get; set; }
        public string url { get; set; }
        /// <summary>
        /// FileStream is IDisposable and nothing here closes it, so whoever opens the stream must
        /// dispose of it.
        /// </summary>
        public System.IO.FileStream fileStream { get; set; }
    }
}
