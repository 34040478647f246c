/*
 * SQLite row for a points redemption against a prize. It holds the points spent and an approval
 * step and a delivery step, each with a flag plus an optional user id and date. It also holds
 * free-text notes, a creation timestamp, optional modification and removal timestamps, and the
 * flags envi, modi and elim. Every property is a plain wrapper over its own backing field with no
 * checks, so any combination of values can be stored.
 */
using System;

namespace CyroVel.Models
{
    public class Canje
    {
		private long _IdCanje;
		/// <summary>
		/// Marks IdCanje as the table key; with no AutoIncrement attribute, the key stored is
		/// whatever value the object holds at insert time.
		/// </summary>
		[SQLite.PrimaryKeyAttribute]
		public long IdCanje { get { return this._IdCanje; } set { this._IdCanje = value; } }

		private int _IdPremio;
		public int IdPremio { get { return this._IdPremio; } set { this._IdPremio = value; } }

		private int _IdEncargadoSucursal;
		public int IdEncargadoSucursal { get { return this._IdEncargadoSucursal; } set { this._IdEncargadoSucursal = value; } }

		private decimal _CantidadPuntosCanje;
		public decimal CantidadPuntosCanje { get { return this._CantidadPuntosCanje; } set { this._CantidadPuntosCanje = value; } }

		private bool _AprobadoCanje;
		public bool AprobadoCanje { get { return this._AprobadoCanje; } set { this._AprobadoCanje = value; } }

		private Nullable<int> _IdUsuarioAprueba;
		public Nullable<int> IdUsuarioAprueba { get { return this._IdUsuarioAprueba; } set { this._IdUsuarioAprueba = value; } }

		private Nullable<DateTime> _FechaAprobadoCanje;
		public Nullable<DateTime> FechaAprobadoCanje { get { return this._FechaAprobadoCanje; } set { this._FechaAprobadoCanje = value; } }

		private bool _EntregadoCanje;
		public bool EntregadoCanje { get { return this._EntregadoCanje; } set { this._EntregadoCanje = value; } }

		private Nullable<int> _IdUsuarioEntrega;
		public Nullable<int> IdUsuarioEntrega { get { return this._IdUsuarioEntrega; } set { this._IdUsuarioEntrega = value; } }

		/// <summary>
		/// sqlite-net takes column names from property names, so renaming FechaEntergaCanje or any
		/// other property changes the column it maps to.
		/// </summary>
		private Nullable<DateTime> _FechaEntergaCanje;
		public Nullable<DateTime> FechaEntergaCanje { get { return this._FechaEntergaCanje; } set { this._FechaEntergaCanje = value; } }

		private string _ObservacionesCanje;
		public string ObservacionesCanje { get { return this._ObservacionesCanje; } set { this._ObservacionesCanje = value; } }

		private DateTime _Creado;
		public DateTime Creado { get { return this._Creado; } set { this._Creado = value; } }

		private Nullable<DateTime> _Modificado;
		public Nullable<DateTime> Modificado { get { return this._Modificado; } set { this._Modificado = value; } }

		/// <summary>
		/// Nullable, so a row with no removal date stores null here rather than a default date.
		/// </summary>
		private Nullable<DateTime> _Eliminado;
		public Nullable<DateTime> Eliminado { get { return this._Eliminado; } set { this._Eliminado = value; } }

		private bool _envi;
		public bool envi { get { return this._envi; } set { this._envi = value; } }

		private bool _modi;
		public bool modi { get { return this._modi; } set { this._modi = value; } }

		private bool _elim;
		public bool elim { get { return this._elim; } set { this._elim = value; } }



	}
}
