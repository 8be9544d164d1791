// Stand-in for the shared domain library (PAComun): configurations of the IP terminals (resource
// types -500 and -516) and of one peripheral type connected to them (-520). The GestorClase tag
// attributes mark the parameters the IP terminals section lists and writes by reflection: every
// terminal parameter has a numeric tag; the peripheral uses Programable (path) parameters.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using PGNucleo;

namespace PAComun.ConfiguracionRecursosXML
{
    public enum ModoTerminalIP
    {
        Normal,
        Noche,
        Silencio,
    }

    /// <summary>
    /// Network parameters of an IP terminal (tags base + 1..3).
    /// </summary>
    public class ParametrosRedIP
    {
        public ParametrosRedIP()
        {
            Mascara = "255.255.255.0";
            PuertaEnlace = "";
            Puerto = 5060;
        }

        [DisplayName("Máscara")]
        [GestorClase.TagOffsetParametro(1)]
        public string Mascara { get; set; }

        [DisplayName("Puerta de enlace")]
        [GestorClase.TagOffsetParametro(2)]
        public string PuertaEnlace { get; set; }

        int _Puerto;

        [DisplayName("Puerto")]
        [GestorClase.TagOffsetParametro(3)]
        public int Puerto
        {
            get { return _Puerto; }
            set
            {
                if (value < 1 || value > 65535)
                    throw new ArgumentOutOfRangeException("Puerto", value, "El puerto debe estar entre 1 y 65535.");
                _Puerto = value;
            }
        }
    }

    /// <summary>
    /// Common part of the IP terminals (ClaseXML "TerminalIP" gives only these parameters).
    /// </summary>
    public class TerminalIP : ConfiguracionRecursoXML
    {
        public TerminalIP()
        {
            DireccionIP = "";
            DireccionMAC = "";
            Red = new ParametrosRedIP();
            Volumen = 5;
        }

        [DisplayName("Dirección IP")]
        [GestorClase.TagParametro(1)]
        public string DireccionIP { get; set; }

        /// <summary>
        /// Read from the device; not programmable.
        /// </summary>
        public string DireccionMAC { get; set; }

        int _Volumen;

        [DisplayName("Volumen")]
        [GestorClase.TagParametro(10)]
        public int Volumen
        {
            get { return _Volumen; }
            set
            {
                if (value < 0 || value > 10)
                    throw new ArgumentOutOfRangeException("Volumen", value, "El volumen debe estar entre 0 y 10.");
                _Volumen = value;
            }
        }

        [DisplayName("Red")]
        [GestorClase.TagBaseParametro(100)]
        public ParametrosRedIP Red { get; set; }
    }

    /// <summary>
    /// IP terminal, resource type -500 (ClaseXML "TerminalIP_500").
    /// </summary>
    public class TerminalIP_500 : TerminalIP
    {
        [DisplayName("Manos libres")]
        [GestorClase.TagParametro(11)]
        public bool ManosLibres { get; set; }

        [DisplayName("Modo de trabajo")]
        [GestorClase.TagParametro(12)]
        [GestorClase.Combo("ListaModos")]
        public ModoTerminalIP Modo { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public List<ParCombo> ListaModos
        {
            get
            {
                var l = new List<ParCombo>();
                foreach (ModoTerminalIP m in Enum.GetValues(typeof(ModoTerminalIP)))
                    l.Add(new ParCombo(m.ToString(), m.ToString()));
                return l;
            }
        }
    }

    /// <summary>
    /// IP terminal with display, resource type -516 (ClaseXML "TerminalIP_516").
    /// </summary>
    public class TerminalIP_516 : TerminalIP
    {
        public TerminalIP_516()
        {
            Brillo = 80;
            Pantalla = new PantallaIP();
        }

        int _Brillo;

        [DisplayName("Brillo de pantalla")]
        [GestorClase.TagParametro(20)]
        public int Brillo
        {
            get { return _Brillo; }
            set
            {
                if (value < 0 || value > 100)
                    throw new ArgumentOutOfRangeException("Brillo", value, "El brillo debe estar entre 0 y 100.");
                _Brillo = value;
            }
        }

        [DisplayName("Mostrar hora")]
        [GestorClase.TagParametro(21)]
        public bool MostrarHora { get; set; }

        [DisplayName("Pantalla")]
        [GestorClase.TagParametro(30)]
        public PantallaIP Pantalla { get; set; }
    }

    /// <summary>
    /// Display settings of the IP terminal with display: a class with its own tag (30 + offsets),
    /// holding a Programable class whose tags follow on from it.
    /// </summary>
    public class PantallaIP
    {
        public PantallaIP()
        {
            Reloj = new RelojPantallaIP();
        }

        [DisplayName("Contraste")]
        [GestorClase.TagOffsetParametro(1)]
        public int Contraste { get; set; }

        [DisplayName("Reloj")]
        [GestorClase.Programable]
        public RelojPantallaIP Reloj { get; set; }
    }

    public class RelojPantallaIP
    {
        [DisplayName("Formato 24 h")]
        [GestorClase.TagOffsetParametro(2)]
        public bool Formato24 { get; set; }
    }

    /// <summary>
    /// Sound settings of the IP call button.
    /// </summary>
    public class AvisoPulsadorIP
    {
        [DisplayName("Sonido")]
        [GestorClase.Programable]
        public bool Sonido { get; set; }

        [DisplayName("Repeticiones")]
        [GestorClase.Programable]
        public int Repeticiones { get; set; }
    }

    /// <summary>
    /// Call button connected to an IP terminal, resource type -520 (ClaseXML "PulsadorIP").
    /// </summary>
    public class PulsadorIP : ConfiguracionRecursoXML
    {
        public PulsadorIP()
        {
            Habilitado = true;
            Aviso = new AvisoPulsadorIP();
        }

        [DisplayName("Habilitado")]
        [GestorClase.Programable]
        public bool Habilitado { get; set; }

        [DisplayName("Tiempo de pulsación (ms)")]
        [GestorClase.Programable]
        public int TiempoPulsacion { get; set; }

        [DisplayName("Aviso")]
        [GestorClase.Programable]
        public AvisoPulsadorIP Aviso { get; set; }
    }
}
