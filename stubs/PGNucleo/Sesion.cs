// Stand-in for the host's client container (PGFContenedorCliente): the user's session, with the sections
// the container shows and the permission on each. Permissions start fully granted; the host may change them.
using System.Collections.Generic;

namespace PGNucleo
{
    public class Sesion
    {
        public List<PGApartado> Apartados { get; } = new List<PGApartado>();

        public Dictionary<PGApartado, PGPermisoApartado> PermisoApartado { get; } = new Dictionary<PGApartado, PGPermisoApartado>();

        internal void AñadirApartado(PGApartado apartado)
        {
            Apartados.Add(apartado);
            PermisoApartado[apartado] = new PGPermisoApartado();
        }
    }

    public class PGPermisoApartado
    {
        public bool Eliminar { get; set; } = true;
    }
}
