/*
 * Row type for a sqlite-net table keyed by IdTipoConsulta, with Creado, Modificado and Eliminado
 * timestamps and the envi, modi and elim flags. Each property only reads or writes its backing
 * field, with no validation or change notification.
 */
using System;
using CyroVel.Services;
using CyroVel.ViewModels;
using Xamarin.Forms;
using SQLite;

namespace CyroVel.Models
{
    public class TipoConsulta
    {
        private int idTipoConsulta;

        /// <summary>
        /// There is no AutoIncrement, so the caller supplies the key. If two inserts leave it at 0,
        /// the second fails on the unique key.
        /// </summary>
        [PrimaryKey]
        public int IdTipoConsulta
        {
            get { return this.idTipoConsulta; }

            set { this.idTipoConsulta = value; }
        }
        private int idPais;

        public int IdPais
        {
            get { return this.idPais; }

            set { this.idPais = value; }
        }
        private string descripcionTipoConsulta;

        public string DescripcionTipoConsulta
        {
            get { return this.descripcionTipoConsulta; }

            set { this.descripcionTipoConsulta = value; }
        }
        /// <summary>
        /// This is not nullable, so an unset value is DateTime.MinValue rather than NULL.
        /// Modificado and Eliminado stay null until assigned.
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
