// Stand-in for the shared domain library's (PAComun) image resources: blank placeholder images
// created in code, no binary files.
using System.Drawing;

namespace PAComun.Properties
{
    public class Resources
    {
        static Image Vacia()
        {
            return new Bitmap(16, 16);
        }

        public static Image Telefono { get { return Vacia(); } }

        public static Image Apartado_ConfiguracionTelefonia { get { return Vacia(); } }

        public static Image Apartado_ConfiguracionSistemaAlarmas { get { return Vacia(); } }

        public static Image Apartado_ConfiguracionTelefoniaIP { get { return Vacia(); } }
    }
}
