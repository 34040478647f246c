/*
 * A sqlite-net row type for a query record that ties an IdTipoConsulta and an IdUsuario to a
 * free-text description. It is exchanged in DataJson alongside TipoConsulta lists.
 */
using System;

namespace CyroVel.Models
{
    public class Consulta
    {
        private Int32 idConsulta;
        private Int32 idTipoConsulta;
        private Int32 idUsuario;
        private String descripcionConsulta;
        private DateTime _Creado;
        private DateTime? _Modificado;
        private DateTime? _Eliminado;
        private bool _envi;
        private bool _modi;
        private bool _elim;

        /// <summary>
        /// The key is not auto-incremented, so a new record needs a distinct id set before insert.
        /// </summary>
        [SQLite.PrimaryKeyAttribute]
        public int IdConsulta { get => idConsulta; set => idConsulta = value; }
        public int IdTipoConsulta { get => idTipoConsulta; set => idTipoConsulta = value; }
        public int IdUsuario { get => idUsuario; set => idUsuario = value; }
        public string DescripcionConsulta { get => descripcionConsulta; set => descripcionConsulta = value; }
        /// <summary>
        /// A non-nullable DateTime reads DateTime.MinValue until assigned, while Modificado and
        /// Eliminado read null.
        /// </summary>
        public DateTime Creado { get => _Creado; set => _Creado = value; }
        public DateTime? Modificado { get => _Modificado; set => _Modificado = value; }
        public DateTime? Eliminado { get => _Eliminado; set => _Eliminado = value; }
        public bool envi { get => _envi; set => _envi = value; }
        public bool modi { get => _modi; set => _modi = value; }
        public bool elim { get => _elim; set => _elim = value; }
    }
}
