/*
 * sqlite-net table row for IdTipoProducto entries, carrying a name, a color string, timestamps and
 * the envi, modi and elim flags. Every accessor is a bare field pass-through, so any value,
 * including a null string, is stored unchanged.
 */
using System;
using CyroVel.Services;
using CyroVel.ViewModels;
using Xamarin.Forms;
using SQLite;

namespace CyroVel.Models
{
    public class TipoProducto
    {
        private int _IdTipoProducto;
        /// <summary>
        /// It is declared without AutoIncrement, so an unset key stays 0, and a second insert with
        /// that key breaks primary-key uniqueness.
        /// </summary>
        [PrimaryKey]
        public int IdTipoProducto
        {
            get { return this._IdTipoProducto; }

            set { this._IdTipoProducto = value; }
        }
        private string _NombreTipoProducto;
        public string NombreTipoProducto
        {
            get { return this._NombreTipoProducto; }

            set { this._NombreTipoProducto = value; }
        }
        /// <summary>
        /// Held as free text; the class does no color parsing or format check.
        /// </summary>
        private string _ColorTipoProducto;
        public string ColorTipoProducto
        {
            get { return this._ColorTipoProducto; }

            set { this._ColorTipoProducto = value; }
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
        /// <summary>
        /// envi, modi and elim are independent booleans, each false by default; no setter here
        /// changes another.
        /// </summary>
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
