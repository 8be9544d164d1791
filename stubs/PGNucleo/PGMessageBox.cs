// Stand-in for the host's UI framework (PGNucleo): message boxes. Each message is shown in a real modal
// box and added to Mensajes ("Tipo: texto"). When Respuesta is set (tests, tries), it answers instead of
// the box: it gets the type ("Error", "Avisar", "Informar", "Preguntar") and the text; for Preguntar its
// result is the answer.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PGNucleo
{
    public static class PGMessageBox
    {
        public static Func<string, string, bool> Respuesta;

        public static List<string> Mensajes { get; } = new List<string>();

        public static void Error(string texto, string titulo = null)
        {
            Mostrar("Error", texto, titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Avisar(string texto, string titulo = null)
        {
            Mostrar("Avisar", texto, titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void Informar(string texto, string titulo = null)
        {
            Mostrar("Informar", texto, titulo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static bool Preguntar(string texto, string titulo = null)
        {
            return Mostrar("Preguntar", texto, titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private static bool Mostrar(string tipo, string texto, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
        {
            Mensajes.Add(tipo + ": " + texto);
            if (Respuesta != null)
                return Respuesta(tipo, texto);

            DialogResult r = MessageBox.Show(texto, titulo ?? "", botones, icono);
            return r == DialogResult.OK || r == DialogResult.Yes;
        }
    }
}
