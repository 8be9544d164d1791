// Stand-in for the shared domain library (PAComun): XML configurations of resources, stored in
// REC_Recurso.Configuracion. REC_TipoRecurso.ClaseXML names the class of each resource type.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using PGNucleo;

namespace PAComun.ConfiguracionRecursosXML
{
    /// <summary>
    /// Base of every resource configuration.
    /// </summary>
    public class ConfiguracionRecursoXML : PGObjetoSerializableXML
    {
    }

    /// <summary>
    /// A device reached by a phone number.
    /// </summary>
    public class Dispositivo_Telefonico : ConfiguracionRecursoXML
    {
        public string Telefono { get; set; }
    }

    /// <summary>
    /// A device reached by an IP address.
    /// </summary>
    public class Dispositivo_IP : ConfiguracionRecursoXML
    {
        public string IP { get; set; }
    }

    /// <summary>
    /// Phone terminal (ClaseXML "Terminal"). The report views read
    /// Terminal/ConfiguracionTerminal/Perifericos/PerifericoTerminalFenbenia from its XML.
    /// </summary>
    public class Terminal : Dispositivo_Telefonico
    {
        public enum TipoModeloTerminal
        {
            NX0010 = 1,
            NX0010IP = 2,
            NX0020 = 3,
            NX0340 = 4,
            NX0015 = 5,
            RELES = 6,
            TITANIUM = 7,
            CPP = 8,
        }

        public TipoModeloTerminal TipoTerminal { get; set; }

        public ConfiguracionTerminalBase ConfiguracionTerminal { get; set; }
    }

    /// <summary>
    /// Model-specific part of a terminal's configuration.
    /// </summary>
    [XmlInclude(typeof(ConfiguracionTerminalFenbenia))]
    [XmlInclude(typeof(ConfiguracionNX0340))]
    public class ConfiguracionTerminalBase
    {
    }

    public class ConfiguracionTerminalFenbenia : ConfiguracionTerminalBase
    {
        public class PerifericoTerminalFenbenia
        {
            public enum TipoPerifericoTerminalFenbenia
            {
                DESCONOCIDO = 0,
                ALPHA = 1,
                OMEGA = 2,
            }

            public int Posicion { get; set; }

            public TipoPerifericoTerminalFenbenia Tipo { get; set; }

            public string Version { get; set; }

            /// <summary>
            /// Written for the report view, which reads the type's name from the XML.
            /// </summary>
            public string NombreTipo
            {
                get { return Tipo.ToString(); }
                set { }
            }

            public int NumSerie { get; set; }

            public string NombreEstado { get; set; }

            public string Otros { get; set; }
        }

        public ConfiguracionTerminalFenbenia()
        {
            Perifericos = new List<PerifericoTerminalFenbenia>();
            UCRs = new List<PerifericoTerminalFenbenia>();
        }

        public string VersionFW { get; set; }

        public List<PerifericoTerminalFenbenia> Perifericos { get; set; }

        public List<PerifericoTerminalFenbenia> UCRs { get; set; }
    }

    public class ConfiguracionNX0340 : ConfiguracionTerminalBase
    {
        public string VersionFW { get; set; }
    }

    /// <summary>
    /// IP device (resource type -44).
    /// </summary>
    public class NX0015 : Dispositivo_IP
    {
        public string VersionFW { get; set; }
    }

    /// <summary>
    /// What a corridor light does on alarms; shared by the module setting and every corridor
    /// light resource.
    /// </summary>
    public class ConfiguracionAccionesLuz : PGObjetoSerializableXML
    {
        public ConfiguracionAccionesLuz()
        {
            EncenderConAlarma = true;
            TiempoApagado = 30;
        }

        [Category("10Luz")]
        [DisplayName("Encender con alarma")]
        [Description("La luz de pasillo se enciende mientras haya una alarma activa en la zona.")]
        public bool EncenderConAlarma { get; set; }

        [Category("10Luz")]
        [DisplayName("Parpadear con alarma urgente")]
        [Description("La luz parpadea cuando la alarma es urgente.")]
        public bool ParpadearConUrgente { get; set; }

        [Category("10Luz")]
        [DisplayName("Tiempo de apagado (s)")]
        [Description("Segundos que la luz sigue encendida tras atender la alarma (0 a 3600).")]
        public int TiempoApagado { get; set; }

        public void Validar()
        {
            if (TiempoApagado < 0 || TiempoApagado > 3600)
                throw new Exception("El tiempo de apagado debe estar entre 0 y 3600 segundos.");
        }
    }

    /// <summary>
    /// Corridor light resource.
    /// </summary>
    public class Luz_Pasillo_NX0171 : ConfiguracionRecursoXML
    {
        public Luz_Pasillo_NX0171()
        {
            AccionesLuz = new ConfiguracionAccionesLuz();
        }

        public ConfiguracionAccionesLuz AccionesLuz { get; set; }
    }
}
