// Stand-in for the terminals' protocol library (Protocolo): configuration of the NX0010 / NX0010IP terminals.
// The parameter set is the stand-in's own, not the device's.
using System.ComponentModel;

namespace Protocolo
{
    public class ConfiguracionVelbevel : Configuracion
    {
        private string _NombreTerminal = "";
        private int _DireccionTerminal = 1;
        private int _TiempoPresencia = 60;
        private int _VolumenLlamada = 5;
        private int _TiempoMaximoLlamada = 120;

        [Parametro((int)ParametroTeleprogramacionVelbevel.NOMBRE_TERMINAL), PorTerminal]
        [Browsable(true), Category("10General"), DisplayName("Nombre del terminal"), Description("Nombre que muestra el terminal.")]
        public string NombreTerminal
        {
            get { return _NombreTerminal; }
            set { _NombreTerminal = value; }
        }

        [Parametro((int)ParametroTeleprogramacionVelbevel.DIRECCION_TERMINAL), PorTerminal, Rango(1, 254)]
        [Browsable(true), Category("10General"), DisplayName("Dirección del terminal"), Description("Dirección del terminal en el bus (1 a 254).")]
        public int DireccionTerminal
        {
            get { return _DireccionTerminal; }
            set { _DireccionTerminal = ComprobarRango(value); }
        }

        [Parametro((int)ParametroTeleprogramacionVelbevel.TIEMPO_PRESENCIA), Rango(0, 3600)]
        [Browsable(true), Category("30Avisos"), DisplayName("Tiempo de presencia (s)"), Description("Segundos que dura una presencia antes de cerrarse sola (0 a 3600).")]
        public int TiempoPresencia
        {
            get { return _TiempoPresencia; }
            set { _TiempoPresencia = ComprobarRango(value); }
        }

        [Parametro((int)ParametroTeleprogramacionVelbevel.VOLUMEN_LLAMADA), Rango(0, 10)]
        [Browsable(true), Category("40Telefonia"), DisplayName("Volumen de llamada"), Description("Volumen en llamada (0 a 10).")]
        public int VolumenLlamada
        {
            get { return _VolumenLlamada; }
            set { _VolumenLlamada = ComprobarRango(value); }
        }

        [Parametro((int)ParametroTeleprogramacionVelbevel.TIEMPO_MAXIMO_LLAMADA), Rango(10, 600)]
        [Browsable(true), Category("40Telefonia"), DisplayName("Tiempo máximo de llamada (s)"), Description("Segundos que puede durar una llamada (10 a 600).")]
        public int TiempoMaximoLlamada
        {
            get { return _TiempoMaximoLlamada; }
            set { _TiempoMaximoLlamada = ComprobarRango(value); }
        }
    }
}
