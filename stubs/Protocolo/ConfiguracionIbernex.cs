// Stand-in for the terminals' protocol library (Protocolo): configuration of the CPP terminals.
// The parameter set is the stand-in's own, not the device's. Ids 1, 1000, 1100 are commands without value.
using System.ComponentModel;

namespace Protocolo
{
    public class ConfiguracionIbernex : Configuracion
    {
        private int _VolumenAltavoz = 5;
        private int _TiempoMaximoLlamada = 120;
        private string _TelefonoCentral = "";

        [Parametro(1)]
        [Browsable(true), Category("10General"), DisplayName("Reiniciar"), Description("Reinicia el terminal.")]
        public bool Reiniciar { get; set; }

        [Parametro(1000)]
        [Browsable(true), Category("10General"), DisplayName("Borrar registro"), Description("Borra el registro de llamadas del terminal.")]
        public bool BorrarRegistro { get; set; }

        [Parametro(1100)]
        [Browsable(true), Category("10General"), DisplayName("Poner en hora"), Description("Pone en hora el reloj del terminal.")]
        public bool PonerEnHora { get; set; }

        [Parametro(1200)]
        [Browsable(true), Category("10General"), DisplayName("Modo programación"), Description("Deja el terminal en modo programación.")]
        public bool ModoProgramacion { get; set; }

        [Parametro(2000), Rango(0, 10)]
        [Browsable(true), Category("40Telefonia"), DisplayName("Volumen del altavoz"), Description("Volumen del altavoz en llamada (0 a 10).")]
        public int VolumenAltavoz
        {
            get { return _VolumenAltavoz; }
            set { _VolumenAltavoz = ComprobarRango(value); }
        }

        [Parametro(2001), Rango(10, 600)]
        [Browsable(true), Category("40Telefonia"), DisplayName("Tiempo máximo de llamada (s)"), Description("Segundos que puede durar una llamada (10 a 600).")]
        public int TiempoMaximoLlamada
        {
            get { return _TiempoMaximoLlamada; }
            set { _TiempoMaximoLlamada = ComprobarRango(value); }
        }

        [Parametro(2002)]
        [Browsable(true), Category("40Telefonia"), DisplayName("Teléfono de la central"), Description("Número al que llama el terminal.")]
        public string TelefonoCentral
        {
            get { return _TelefonoCentral; }
            set { _TelefonoCentral = value; }
        }
    }
}
