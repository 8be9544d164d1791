// Stand-in for the host's UI framework (PGNucleo): the plug-in module base class that the host's client
// container reads (sections, report views, licence requirement).
using System.Collections.Generic;
using System.Drawing;

namespace PGNucleo
{
    public abstract class PGModulo
    {
        public abstract int ID { get; }

        public abstract string Nombre { get; }

        public abstract string Descripcion { get; }

        public abstract Image Imagen { get; }

        public virtual string NombreFicheroManual
        {
            get { return ""; }
        }

        public virtual int Posicion
        {
            get { return 0; }
        }

        public virtual int IDSeccion
        {
            get { return 0; }
        }

        public virtual bool RequiereLicencia
        {
            get { return false; }
        }

        protected virtual List<PGApartado> ListaApartados
        {
            get { return new List<PGApartado>(); }
        }

        protected virtual List<PGVistaInforme> ListaVistasInforme
        {
            get { return new List<PGVistaInforme>(); }
        }

        // The container (same assembly) reads the protected lists through these.
        internal List<PGApartado> LeerApartados()
        {
            return ListaApartados;
        }

        internal List<PGVistaInforme> LeerVistasInforme()
        {
            return ListaVistasInforme;
        }
    }
}
