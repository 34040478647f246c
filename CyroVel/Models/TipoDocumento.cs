/*
 * Maps one row of a sqlite-net table keyed by IdTipoDocumento, holding name, description and icon
 * strings plus timestamps and the envi, modi and elim flags. Each property is a pass-through
 * wrapper over a private field. sqlite-net maps each public property to a column of the same name.
 */
using System;
using CyroVel.Services;
using CyroVel.ViewModels;
using Xamarin.Forms;
using SQLite;

namespace CyroVel.Models
{
    public class TipoDocumento
    {
        private int _IdTipoDocumento;
        /// <summary>
        /// The key value comes from the caller; sqlite-net generates none because AutoIncrement is
        /// absent.
        /// </summary>
        [PrimaryKey]
        public int IdTipoDocumento
        {
            get { return this._IdTipoDocumento; }

            set { this._IdTipoDocumento = value; }
        }
        private string _NombreTipoDocumento;
        public string NombreTipoDocumento
        {
            get { return this._NombreTipoDocumento; }

            set { this._NombreTipoDocumento = value; }
        }
        private string _DescripcionTipoDocumento;
        public string DescripcionTipoDocumento
        {
            get { return this._DescripcionTipoDocumento; }

            set { this._DescripcionTipoDocumento = value; }
        }
        /// <summary>
        /// A plain string column with no format check.
        /// </summary>
        private string _IconoTipoDocumento;
        public string IconoTipoDocumento
        {
            get { return this._IconoTipoDocumento; }

            set { this._IconoTipoDocumento = value; }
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
        /// It is nullable, so it is stored as NULL until assigned.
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
        /// <summary>
        /// This is only a flag: setting it does not fill Eliminado, and setting Eliminado does not
        /// change it.
        /// </summary>
        private bool _elim;
        public bool elim
        {
            get { return this._elim; }

            set { this._elim = value; }
        }

    }
}
