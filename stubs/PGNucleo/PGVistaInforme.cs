// Stand-in for the host's UI framework (PGNucleo): a report view of a module (a search over an SQL view).
using PGNucleo.Clases.Areas.PGBuscador;

namespace PGNucleo
{
    public class PGVistaInforme
    {
        public int ID { get; set; }

        public string Nombre { get; set; }

        public string Descripcion { get; set; }

        public PGConfigBuscador ConfigBuscador { get; set; }
    }
}
