// Stand-in for the shared domain library (PAComun): events the clients send to the server.
using System;
using System.Collections.Generic;
using PGNucleo;

namespace PAComun.Clases
{
    /// <summary>
    /// Tells the server (and through it the other clients) that a configuration changed.
    /// </summary>
    [Serializable]
    public class PAEvento_NotificacionCambio : PGEvento
    {
        public enum TipoNotificacion
        {
            ConfigSistemaAlarmas,
            ConfigRecursosXML,
        }

        public TipoNotificacion Tipo { get; set; }
    }

    /// <summary>
    /// A resource was assigned to a person.
    /// </summary>
    [Serializable]
    public class PAEvento_RecursoAsignado : PGEvento
    {
        public int? IDPersonaActual { get; set; }

        public int? IDPersonaAnterior { get; set; }

        public int IDRecurso { get; set; }

        public int IDTipoRecurso { get; set; }
    }

    /// <summary>
    /// A resource was changed in the database.
    /// </summary>
    [Serializable]
    public class PAEvento_RecursoModificado : PGEvento
    {
        public enum TipoAccion
        {
            Modificado,
        }

        public TipoAccion AccionRealizada { get; set; }

        public bool ConfiguracionModificada { get; set; }

        public int IDRecurso { get; set; }

        public int? IDRecursoPadre { get; set; }

        public BD.REC_TipoRecurso.EnumTipoSistema IDTipoRecurso { get; set; }
    }

    /// <summary>
    /// An order for the IP terminals (from the IP terminals section's context menu).
    /// </summary>
    [Serializable]
    public class EventoConfiguracionIP : PGEvento
    {
        public enum TipoAccion
        {
            LogSeguimientoFichero,
            SeguimientoFichero,
            DeshabilitarEnMonitorizacion,
            PasarAEstadoInicial,
            ProgramarParamRed,
            ActualizarFirmware,
            ActualizarConfiguracion,
            ActualizarTerminalesIP,
            ActualizarListaTarjetas,
            ActualizarListaFirmware,
            Reiniciar,
            ReconfigurarDesdeFabrica,
            ComprobarUCR,
        }

        public TipoAccion Accion { get; set; }

        /// <summary>
        /// Null for the orders that concern every terminal.
        /// </summary>
        public List<int> IdTerminales { get; set; }

        /// <summary>
        /// Minutes the follow-up lasts; 0 = always.
        /// </summary>
        public int Tiempo { get; set; }
    }
}
