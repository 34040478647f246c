/*
 * Plain sqlite-net entity keyed by IdTipoUsuario, with a single name column, the Creado,
 * Modificado and Eliminado times, and the envi, modi and elim flags. Getters and setters only
 * forward to private fields.
 */
using System;
using CyroVel.Services;
using CyroVel.ViewModels;
using Xamarin.Forms;
using SQLite;

namespace CyroVel.Models
{
    public class TipoUsuario
    {
        private int _IdTipoUsuario;
        /// <summary>
        /// The key must be set before Insert, since sqlite-net assigns none without AutoIncrement.
        /// Leaving it at 0 twice makes the second insert fail.
        /// </summary>
        [PrimaryKey]
        public int IdTipoUsuario
        {
            get { return this._IdTipoUsuario; }

            set { this._IdTipoUsuario = value; }
        }
        private string _NombreTipoUsuario;
        public string NombreTipoUsuario
        {
            get { return this._NombreTipoUsuario; }

            set { this._NombreTipoUsuario = value; }
        }
        /// <summary>
        /// A new instance holds DateTime.MinValue here until assigned, unlike the nullable
        /// Modificado and Eliminado.
        /// </summary>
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
