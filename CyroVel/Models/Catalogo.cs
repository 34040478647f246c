/*
 * SQLite row for a catalog tied to a country id. It holds a name, a description, start and end
 * dates, a creation timestamp, optional modification and removal timestamps, and the flags envi,
 * modi and elim. Each property simply wraps its backing field.
 */
using System;

namespace CyroVel.Models
{
    public class Catalogo
    {
		private int _IdCatalogo;
		/// <summary>
		/// Table key; with no AutoIncrement, inserts store the IdCatalogo value the caller set.
		/// </summary>
		[SQLite.PrimaryKeyAttribute]
		public int IdCatalogo { get { return this._IdCatalogo; } set { this._IdCatalogo = value; } }

		private int _IdPais;
		public int IdPais { get { return this._IdPais; } set { this._IdPais = value; } }

		private string _NombreCatalogo;
		public string NombreCatalogo { get { return this._NombreCatalogo; } set { this._NombreCatalogo = value; } }

		private string _DescripcionCatalogo;
		public string DescripcionCatalogo { get { return this._DescripcionCatalogo; } set { this._DescripcionCatalogo = value; } }

		/// <summary>
		/// FechaInicio and FechaFin are non-nullable, so an unset one holds DateTime.MinValue
		/// rather than null.
		/// </summary>
		private DateTime _FechaInicio;
		public DateTime FechaInicio { get { return this._FechaInicio; } set { this._FechaInicio = value; } }

		private DateTime _FechaFin;
		public DateTime FechaFin { get { return this._FechaFin; } set { this._FechaFin = value; } }

		private DateTime _Creado;
		public DateTime Creado { get { return this._Creado; } set { this._Creado = value; } }

		private Nullable<DateTime> _Modificado;
		public Nullable<DateTime> Modificado { get { return this._Modificado; } set { this._Modificado = value; } }

		private Nullable<DateTime> _Eliminado;
		public Nullable<DateTime> Eliminado { get { return this._Eliminado; } set { this._Eliminado = value; } }

		/// <summary>
		/// The three flags start as false on a new object.
		/// </summary>
		private bool _envi;
		public bool envi { get { return this._envi; } set { this._envi = value; } }

		private bool _modi;
		public bool modi { get { return this._modi; } set { this._modi = value; } }

		private bool _elim;
		public bool elim { get { return this._elim; } set { this._elim = value; } }



	}
}
