// Stand-in for the terminals' protocol library (Protocolo): configuration of the NX0020 terminals.
// The parameter set is the stand-in's own, not the device's.
using System.ComponentModel;

namespace Protocolo
{
    public class ConfiguracionFenbenia : Configuracion
    {
        private string _NombreTerminal = "";
        private int _NumeroMaximoDeZonas = 8;
        private int _TiempoPresencia = 60;
        private bool _RepetirAviso = true;
        private int _VolumenAltavoz = 5;
        private int _TonosDescolgar = 2;
        private string _TelefonoCentral = "";

        [Parametro((int)ParametroTeleprog.NOMBRE_TERMINAL), PorTerminal]
        [Browsable(true), Category("10General"), DisplayName("Nombre del terminal"), Description("Nombre que muestra el terminal.")]
        public string NombreTerminal
        {
            get { return _NombreTerminal; }
            set { _NombreTerminal = value; }
        }

        [Parametro((int)ParametroTeleprog.NUMERO_MAXIMO_DE_ZONAS), PorTerminal, Rango(1, 8)]
        [Browsable(true), Category("10General"), DisplayName("Número máximo de zonas"), Description("Zonas que atiende el terminal (1 a 8).")]
        public int NumeroMaximoDeZonas
        {
            get { return _NumeroMaximoDeZonas; }
            set { _NumeroMaximoDeZonas = ComprobarRango(value); }
        }

        [Parametro((int)ParametroTeleprog.NOMBRE_ZONA_1), PorTerminal]
        [Browsable(true), Category("20Zonas"), DisplayName("Nombre de la zona 1"), Description("Nombre de la zona 1.")]
        public string NombreZona1 { get; set; }

        [Parametro((int)ParametroTeleprog.NOMBRE_ZONA_2), PorTerminal]
        [Browsable(true), Category("20Zonas"), DisplayName("Nombre de la zona 2"), Description("Nombre de la zona 2.")]
        public string NombreZona2 { get; set; }

        [Parametro((int)ParametroTeleprog.NOMBRE_ZONA_3), PorTerminal]
        [Browsable(true), Category("20Zonas"), DisplayName("Nombre de la zona 3"), Description("Nombre de la zona 3.")]
        public string NombreZona3 { get; set; }

        [Parametro((int)ParametroTeleprog.NOMBRE_ZONA_4), PorTerminal]
        [Browsable(true), Category("20Zonas"), DisplayName("Nombre de la zona 4"), Description("Nombre de la zona 4.")]
        public string NombreZona4 { get; set; }

        [Parametro((int)ParametroTeleprog.NOMBRE_ZONA_5), PorTerminal]
        [Browsable(true), Category("20Zonas"), DisplayName("Nombre de la zona 5"), Description("Nombre de la zona 5.")]
        public string NombreZona5 { get; set; }

        [Parametro((int)ParametroTeleprog.NOMBRE_ZONA_6), PorTerminal]
        [Browsable(true), Category("20Zonas"), DisplayName("Nombre de la zona 6"), Description("Nombre de la zona 6.")]
        public string NombreZona6 { get; set; }

        [Parametro((int)ParametroTeleprog.NOMBRE_ZONA_7), PorTerminal]
        [Browsable(true), Category("20Zonas"), DisplayName("Nombre de la zona 7"), Description("Nombre de la zona 7.")]
        public string NombreZona7 { get; set; }

        [Parametro((int)ParametroTeleprog.NOMBRE_ZONA_8), PorTerminal]
        [Browsable(true), Category("20Zonas"), DisplayName("Nombre de la zona 8"), Description("Nombre de la zona 8.")]
        public string NombreZona8 { get; set; }

        [Parametro((int)ParametroTeleprog.TIEMPO_PRESENCIA), Rango(0, 3600)]
        [Browsable(true), Category("30Avisos"), DisplayName("Tiempo de presencia (s)"), Description("Segundos que dura una presencia antes de cerrarse sola (0 a 3600).")]
        public int TiempoPresencia
        {
            get { return _TiempoPresencia; }
            set { _TiempoPresencia = ComprobarRango(value); }
        }

        [Parametro((int)ParametroTeleprog.REPETIR_AVISO)]
        [Browsable(true), Category("30Avisos"), DisplayName("Repetir aviso"), Description("Repite el aviso mientras no se atiende.")]
        public bool RepetirAviso
        {
            get { return _RepetirAviso; }
            set { _RepetirAviso = value; }
        }

        [Parametro((int)ParametroTeleprog.VOLUMEN_ALTAVOZ), Rango(0, 10)]
        [Browsable(true), Category("40Telefonia"), DisplayName("Volumen del altavoz"), Description("Volumen del altavoz en llamada (0 a 10).")]
        public int VolumenAltavoz
        {
            get { return _VolumenAltavoz; }
            set { _VolumenAltavoz = ComprobarRango(value); }
        }

        [Parametro((int)ParametroTeleprog.TONOS_DESCOLGAR), Rango(1, 10)]
        [Browsable(true), Category("40Telefonia"), DisplayName("Tonos para descolgar"), Description("Tonos antes de descolgar una llamada entrante (1 a 10).")]
        public int TonosDescolgar
        {
            get { return _TonosDescolgar; }
            set { _TonosDescolgar = ComprobarRango(value); }
        }

        [Parametro((int)ParametroTeleprog.TELEFONO_CENTRAL)]
        [Browsable(true), Category("40Telefonia"), DisplayName("Teléfono de la central"), Description("Número al que llama el terminal.")]
        public string TelefonoCentral
        {
            get { return _TelefonoCentral; }
            set { _TelefonoCentral = value; }
        }
    }
}
