// Stand-in for the terminals' protocol library (Protocolo): configuration of the RELES and TITANIUM terminals.
// The parameter set is the stand-in's own, not the devices'. Ids 0 and 1 are commands (shown as labels).
using System.ComponentModel;

namespace Protocolo
{
    public class ConfiguracionSentel : Configuracion
    {
        private int _VolumenAltavoz = 5;
        private int _TiempoMaximoLlamada = 120;
        private string _TelefonoCentral = "";

        [Parametro(0)]
        [Browsable(true), Category("10General"), DisplayName("Valores de fábrica"), Description("Devuelve el terminal a los valores de fábrica.")]
        public bool ValoresFabrica { get; set; }

        [Parametro(1)]
        [Browsable(true), Category("10General"), DisplayName("Reiniciar"), Description("Reinicia el terminal.")]
        public bool Reiniciar { get; set; }

        [Parametro(20)]
        [Browsable(true), Category("30Avisos"), DisplayName("Modo noche"), Description("Avisos con sonido reducido.")]
        public bool ModoNoche { get; set; }

        [Parametro(40), Rango(0, 10)]
        [Browsable(true), Category("40Telefonia"), DisplayName("Volumen del altavoz"), Description("Volumen del altavoz en llamada (0 a 10).")]
        public int VolumenAltavoz
        {
            get { return _VolumenAltavoz; }
            set { _VolumenAltavoz = ComprobarRango(value); }
        }

        [Parametro(41), Rango(10, 600)]
        [Browsable(true), Category("40Telefonia"), DisplayName("Tiempo máximo de llamada (s)"), Description("Segundos que puede durar una llamada (10 a 600).")]
        public int TiempoMaximoLlamada
        {
            get { return _TiempoMaximoLlamada; }
            set { _TiempoMaximoLlamada = ComprobarRango(value); }
        }

        [Parametro(42)]
        [Browsable(true), Category("40Telefonia"), DisplayName("Teléfono de la central"), Description("Número al que llama el terminal.")]
        public string TelefonoCentral
        {
            get { return _TelefonoCentral; }
            set { _TelefonoCentral = value; }
        }
    }
}
