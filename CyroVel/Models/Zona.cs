/*
 * sqlite-net row keyed by IdZona, holding an IdPais value, a name, an optional
 * LatitudComercio/LongitudComercio pair, timestamps and the envi, modi and elim flags. Each
 * property forwards directly to its backing field, so assignments are stored unchanged.
 */
using System;
using CyroVel.Services;
using CyroVel.ViewModels;
using Xamarin.Forms;
using SQLite;

namespace CyroVel.Models
{
    public class Zona
    {
        private int _IdZona;
        /// <summary>
        /// The caller must choose IdZona, because without AutoIncrement sqlite-net keeps the value
        /// as given. Two zones inserted with 0 conflict.
        /// </summary>
        [PrimaryKey]
        public int IdZona
        {
            get { return this._IdZona; }

            set { this._IdZona = value; }
        }
        private int _IdPais;
        public int IdPais
        {
            get { return this._IdPais; }

            set { this._IdPais = value; }
        }
        private string _NombreZona;
        public string NombreZona
        {
            get { return this._NombreZona; }

            set { this._NombreZona = value; }
        }
        /// <summary>
        /// It is nullable, so a zone without this value stores NULL. There is no range check, so
        /// any double, NaN included, is accepted.
        /// </summary>
        private Double? _LatitudComercio;
        public Double? LatitudComercio
        {
            get { return this._LatitudComercio; }

            set { this._LatitudComercio = value; }
        }
        /// <summary>
        /// It is set independently of LatitudComercio, so a row can hold one of the pair and NULL
        /// for the other.
        /// </summary>
        private Double? _LongitudComercio;
        public Double? LongitudComercio
        {
            get { return this._LongitudComercio; }

            set { this._LongitudComercio = value; }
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

    }
}
