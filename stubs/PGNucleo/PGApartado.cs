// Stand-in for the host's UI framework (PGNucleo): a section of a module (a window the container opens).
using System;
using System.Drawing;

namespace PGNucleo
{
    public class PGApartado
    {
        public int ID { get; set; }

        public string Nombre { get; set; }

        public string Descripcion { get; set; }

        public Image Imagen { get; set; }

        public int Posicion { get; set; }

        public Type ClaseFormulario { get; set; }
    }
}
