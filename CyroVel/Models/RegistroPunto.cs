/*
 * A sqlite-net row type for a points record built from a document. It is keyed by a long
 * IdRegistroPunto, identifies the document by IdTipoDocumento, NumeroDocumento and FechaDocumento,
 * and links to EncargadoSucursal through IdEncargadoSucursal. Approval state sits in a boolean
 * plus nullable approver and date fields, and RegistroPuntoDetalle rows point back through a long
 * IdRegistroPunto.
 */
using System;

namespace CyroVel.Models
{
    public class RegistroPunto
    {
        private long _IdRegistroPunto;
        private int _IdTipoDocumento;
        private int _IdEncargadoSucursal;
        private string _NumeroDocumento;
        private DateTime _FechaDocumento;
        private string _FotoRegistroPunto;
        private bool _AprobadoRegistroPunto;
        private int? _IdUsuarioAprueba;
        private DateTime? _FechaAprobadoRegistroPunto;
        private string _Observaciones;
        private DateTime _Creado;
        private DateTime? _Modificado;
        private DateTime? _Eliminado;
        private bool _envi;
        private bool _modi;
        private bool _elim;
        private decimal _CantidadPuntos;
        private string _NombreTipoDocumento;

        /// <summary>
        /// The key is a long set by the caller, and RegistroPuntoDetalle.IdRegistroPunto uses the
        /// same type, so keep both in step if either changes.
        /// </summary>
        [SQLite.PrimaryKeyAttribute]
        public long IdRegistroPunto { get => _IdRegistroPunto; set => _IdRegistroPunto = value; }
        public int IdTipoDocumento { get => _IdTipoDocumento; set => _IdTipoDocumento = value; }
        public int IdEncargadoSucursal { get => _IdEncargadoSucursal; set => _IdEncargadoSucursal = value; }
        public string NumeroDocumento { get => _NumeroDocumento; set => _NumeroDocumento = value; }
        public DateTime FechaDocumento { get => _FechaDocumento; set => _FechaDocumento = value; }
        public string FotoRegistroPunto { get => _FotoRegistroPunto; set => _FotoRegistroPunto = value; }
        /// <summary>
        /// This bool defaults to false, and nothing here ties it to IdUsuarioAprueba or
        /// FechaAprobadoRegistroPunto, so whoever sets approval must set all three.
        /// </summary>
        public bool AprobadoRegistroPunto { get => _AprobadoRegistroPunto; set => _AprobadoRegistroPunto = value; }
        /// <summary>
        /// These two stay null until assigned.
        /// </summary>
        public int? IdUsuarioAprueba { get => _IdUsuarioAprueba; set => _IdUsuarioAprueba = value; }
        public DateTime? FechaAprobadoRegistroPunto { get => _FechaAprobadoRegistroPunto; set => _FechaAprobadoRegistroPunto = value; }
        public string Observaciones { get => _Observaciones; set => _Observaciones = value; }
        public DateTime Creado { get => _Creado; set => _Creado = value; }
        public DateTime? Modificado { get => _Modificado; set => _Modificado = value; }
        public DateTime? Eliminado { get => _Eliminado; set => _Eliminado = value; }
        public bool envi { get => _envi; set => _envi = value; }
        public bool modi { get => _modi; set => _modi = value; }
        public bool elim { get => _elim; set => _elim = value; }
        /// <summary>
        /// CantidadPuntos and NombreTipoDocumento are plain mapped properties with no logic of
        /// their own; nothing here computes the total from detail rows.
        /// </summary>
        public decimal CantidadPuntos { get => _CantidadPuntos; set => _CantidadPuntos = value; }
        public string NombreTipoDocumento { get => _NombreTipoDocumento; set => _NombreTipoDocumento = value; }
    }
}
