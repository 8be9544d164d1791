// Stand-in for the host's UI framework (PGNucleo): a grid cell value made of a title, a description and
// lines ("label: value") added with AñadirApartado; PGDataGridViewColumn_Extra draws it.
using System.Collections.Generic;
using System.Text;

namespace PGNucleo
{
    public class PGTextoCompuesto
    {
        public class Apartado
        {
            public string Grupo { get; set; }
            public string Etiqueta { get; set; }
            public string Valor { get; set; }

            public override string ToString()
            {
                return string.IsNullOrEmpty(Etiqueta) ? Valor : Etiqueta + ": " + Valor;
            }
        }

        public PGTextoCompuesto()
        {
        }

        public PGTextoCompuesto(string titulo, string descripcion)
        {
            Titulo = titulo;
            Descripcion = descripcion;
        }

        public string Titulo { get; set; }

        public string Descripcion { get; set; }

        public List<Apartado> Apartados { get; } = new List<Apartado>();

        public void AñadirApartado(string grupo, string etiqueta, string valor)
        {
            Apartados.Add(new Apartado { Grupo = grupo, Etiqueta = etiqueta, Valor = valor });
        }

        // The lines drawn under the title.
        public List<string> Lineas()
        {
            List<string> lineas = new List<string>();
            if (!string.IsNullOrEmpty(Descripcion))
                lineas.Add(Descripcion);
            foreach (Apartado a in Apartados)
                lineas.Add(a.ToString());
            return lineas;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(Titulo ?? "");
            foreach (string l in Lineas())
                sb.AppendLine().Append(l);
            return sb.ToString();
        }
    }
}
