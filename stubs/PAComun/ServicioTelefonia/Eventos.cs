// Stand-in for the shared domain library (PAComun): the telephony server's queries, orders and
// answers about terminal programming, firmware and data flash updates.
using System;
using System.Collections.Generic;
using PGNucleo;

namespace PAComun.ServicioTelefonia
{
    public enum EstadoTeleprogramacion
    {
        Pendiente,
        Teleprogramando,
        Terminado_OK,
        Terminado_Error,
        Error,
    }

    // ---- Queries (client -> server). A null list means every terminal.

    [Serializable]
    public class ConsultarEstadoTeleprogramacion : PGEvento
    {
        public List<int> Terminales { get; set; }
    }

    [Serializable]
    public class ConsultarEstadoFirmware : PGEvento
    {
        public List<int> IDTerminales { get; set; }
    }

    [Serializable]
    public class ConsultarEstadoFirmwarePeriferico : PGEvento
    {
        public List<int> IDTerminales { get; set; }
    }

    [Serializable]
    public class ConsultarEstadoDataFlash : PGEvento
    {
        public List<int> IDTerminales { get; set; }
    }

    // ---- Orders (client -> server)

    [Serializable]
    public class ActualizarFirmware : PGEvento
    {
        public List<int> IDTerminales { get; set; }

        public bool EsDispositivoIP { get; set; }
    }

    [Serializable]
    public class ActualizarDataFlash : PGEvento
    {
        public List<int> IDTerminales { get; set; }
    }

    [Serializable]
    public class ActualizarFirmwarePeriferico : PGEvento
    {
        public int IDTipoPeriferico { get; set; }

        public List<int> IDTerminales { get; set; }
    }

    [Serializable]
    public class EliminarTeleprogramacion : PGEvento
    {
        public int IDTerminal { get; set; }

        public int IDParametro { get; set; }
    }

    [Serializable]
    public class EliminarActualizacionFirmware : PGEvento
    {
        public int IDTerminal { get; set; }
    }

    [Serializable]
    public class EliminarActualizacionFirmwarePeriferico : PGEvento
    {
        public int IDTerminal { get; set; }
    }

    [Serializable]
    public class EliminarActualizacionDataFlash : PGEvento
    {
        public int IDTerminal { get; set; }
    }

    // ---- Answers (server -> client)

    [Serializable]
    public class RespuestaEstadoProgramacion : PGEvento
    {
        [Serializable]
        public class EstadoTeleprogramacionTerminal
        {
            public int IDTerminal { get; set; }

            public int IDParametro { get; set; }

            public string Valor { get; set; }

            public string Descripcion { get; set; }

            public EstadoTeleprogramacion Estado { get; set; }

            /// <summary>
            /// True when a user asked for it; false for the automatic ones.
            /// </summary>
            public bool EsManual { get; set; }
        }

        public RespuestaEstadoProgramacion()
        {
            EstadoTeleprogramaciones = new List<EstadoTeleprogramacionTerminal>();
        }

        public List<EstadoTeleprogramacionTerminal> EstadoTeleprogramaciones { get; set; }
    }

    [Serializable]
    public class RespuestaEstadoFirmware : PGEvento
    {
        [Serializable]
        public class EstadoFirmware
        {
            public int IDTerminal { get; set; }

            public EstadoTeleprogramacion Estado { get; set; }

            public int Porcentaje { get; set; }
        }

        public RespuestaEstadoFirmware()
        {
            ListaEstadoFirmware = new List<EstadoFirmware>();
        }

        public List<EstadoFirmware> ListaEstadoFirmware { get; set; }
    }

    [Serializable]
    public class RespuestaEstadoFirmwarePeriferico : PGEvento
    {
        [Serializable]
        public class EstadoFirmwarePeriferico
        {
            public int IDTerminal { get; set; }

            public int IDTipoPeriferico { get; set; }

            public EstadoTeleprogramacion Estado { get; set; }

            public int Porcentaje { get; set; }
        }

        public RespuestaEstadoFirmwarePeriferico()
        {
            ListaEstadoFirmware = new List<EstadoFirmwarePeriferico>();
        }

        public List<EstadoFirmwarePeriferico> ListaEstadoFirmware { get; set; }
    }

    [Serializable]
    public class RespuestaEstadoDataFlash : PGEvento
    {
        [Serializable]
        public class EstadoDataFlash
        {
            public int IDTerminal { get; set; }

            public EstadoTeleprogramacion Estado { get; set; }

            public int Porcentaje { get; set; }
        }

        public RespuestaEstadoDataFlash()
        {
            ListaEstadoDataFlash = new List<EstadoDataFlash>();
        }

        public List<EstadoDataFlash> ListaEstadoDataFlash { get; set; }
    }

    [Serializable]
    public class RespuestaEliminarTeleprogramacion : PGEvento
    {
        public int IDTerminal { get; set; }

        public int IDParametro { get; set; }
    }

    [Serializable]
    public class RespuestaEliminarActualizacionFirmware : PGEvento
    {
        public int IDTerminal { get; set; }
    }

    [Serializable]
    public class RespuestaEliminarActualizacionFirmwarePeriferico : PGEvento
    {
        public int IDTerminal { get; set; }
    }

    [Serializable]
    public class RespuestaEliminarActualizacionDataFlash : PGEvento
    {
        public int IDTerminal { get; set; }
    }

    // ---- IP terminals' state (server -> client)

    /// <summary>
    /// State of one IP terminal as the server knows it.
    /// </summary>
    [Serializable]
    public class NotificarEstadoConfiguracionTerminalIP : PGEvento
    {
        public NotificarEstadoConfiguracionTerminalIP()
        {
            Estado = "";
        }

        public int IdTerminal { get; set; }

        public string Modelo { get; set; }

        public string VersionFirmwareHW { get; set; }

        public string Nombre { get; set; }

        public DateTime FechaEstado { get; set; }

        /// <summary>
        /// ESTADOREPOSO, ESTADOERROR, ESTADODESHABILITADO or another state name.
        /// </summary>
        public string Estado { get; set; }

        public string DireccionMAC { get; set; }

        /// <summary>
        /// Address stored in the database.
        /// </summary>
        public string BDDireccionIP { get; set; }

        /// <summary>
        /// Address the device reports; null when unknown.
        /// </summary>
        public string HWDireccionIP { get; set; }
    }

    /// <summary>
    /// An IP terminal left the server's list; idTerminal 0 = all of them.
    /// </summary>
    [Serializable]
    public class NotificarEliminarConfiguracionTerminalIP : PGEvento
    {
        public int idTerminal { get; set; }
    }
}
