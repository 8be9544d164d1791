// Stand-in for the shared domain library (PAComun): helpers about resources.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PAComun.Clases
{
    public static class Recursos
    {
        /// <summary>
        /// Resource types of the IP terminals.
        /// </summary>
        public static List<int> ListaTiposRecursoTerminalIPNew
        {
            get { return new List<int> { (int)PAEnumTiposRecurso.TerminalIP_500, (int)PAEnumTiposRecurso.TerminalIP_516 }; }
        }

        /// <summary>
        /// Value of the first element (at any depth) named <paramref name="campo"/> in a resource's
        /// XML configuration; null when there is none or the XML cannot be read.
        /// </summary>
        public static string GetCampoConfig(string configuracionXml, string campo)
        {
            if (string.IsNullOrEmpty(configuracionXml))
                return null;
            XElement x;
            try
            {
                x = XElement.Parse(configuracionXml);
            }
            catch
            {
                return null;
            }
            var e = x.DescendantsAndSelf().FirstOrDefault(d => d.Name.LocalName == campo);
            return e == null ? null : e.Value;
        }
    }
}
