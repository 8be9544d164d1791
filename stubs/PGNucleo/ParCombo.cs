// Stand-in for the host's UI framework (PGNucleo): ParCombo, a text/value pair for combo boxes.
namespace PGNucleo
{
    public class ParCombo
    {
        public ParCombo(string texto, object valor)
        {
            Texto = texto;
            Valor = valor;
        }

        public string Texto { get; }

        /// <summary>The value exactly as given (same reference).</summary>
        public object Valor { get; }

        public override string ToString()
        {
            return Texto;
        }
    }
}
