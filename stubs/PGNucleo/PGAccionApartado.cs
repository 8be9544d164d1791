// Stand-in for the host's UI framework (PGNucleo): an action a module adds to a section of the host; the
// container finds the subclasses in the module's assembly.
using System.Drawing;

namespace PGNucleo
{
    public abstract class PGAccionApartado
    {
        public abstract int IDApartado { get; }

        public abstract string Nombre { get; }

        public abstract string Descripcion { get; }

        public virtual string Grupo
        {
            get { return ""; }
        }

        public virtual Image Imagen
        {
            get { return null; }
        }

        public virtual bool RequiereIDEntidad
        {
            get { return false; }
        }

        public virtual bool ModificaDatos
        {
            get { return false; }
        }

        public abstract void EjecutarAccion(int? idEntidad, PGVentanaCliente ventana);
    }
}
