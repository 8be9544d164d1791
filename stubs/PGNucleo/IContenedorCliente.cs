// Stand-in for the host's client container (PGFContenedorCliente): static access to the current container
// (the last FContenedorCliente created). The module reaches it both as PGNucleo.PGFContenedorCliente and as
// a global namespace PGFContenedorCliente, so both exist and forward to the same container.
using System;
using System.Collections.Generic;
using PGNucleo;
using PGNucleo.Clases.Areas.PGBuscador;

namespace PGNucleo.PGFContenedorCliente
{
    public static class IContenedorCliente
    {
        private static FContenedorCliente Contenedor
        {
            get
            {
                if (FContenedorCliente.Actual == null)
                    throw new InvalidOperationException("No hay ningún contenedor de cliente abierto");
                return FContenedorCliente.Actual;
            }
        }

        public static Sesion Sesion
        {
            get { return Contenedor.Sesion; }
        }

        public static void EnviarEventoAlServidor(PGEvento evento)
        {
            Contenedor.EnviarEventoAlServidor(evento);
        }

        public static int? BuscarElementoModal(PGConfigBuscador config)
        {
            return Contenedor.BuscarElementoModal(config);
        }

        public static List<int> BuscarElementosModal(PGConfigBuscador config)
        {
            return Contenedor.BuscarElementosModal(config);
        }

        public static void ComenzarProgresoAccion(string texto)
        {
            Contenedor.ComenzarProgresoAccion(texto);
        }

        public static void ActualizarProgresoAccion(int porcentaje, string texto)
        {
            Contenedor.ActualizarProgresoAccion(porcentaje, texto);
        }

        public static void FinalizarProgresoAccion()
        {
            Contenedor.FinalizarProgresoAccion();
        }
    }
}

namespace PGFContenedorCliente
{
    public static class IContenedorCliente
    {
        public static Sesion Sesion
        {
            get { return global::PGNucleo.PGFContenedorCliente.IContenedorCliente.Sesion; }
        }

        public static void EnviarEventoAlServidor(PGEvento evento)
        {
            global::PGNucleo.PGFContenedorCliente.IContenedorCliente.EnviarEventoAlServidor(evento);
        }

        public static int? BuscarElementoModal(PGConfigBuscador config)
        {
            return global::PGNucleo.PGFContenedorCliente.IContenedorCliente.BuscarElementoModal(config);
        }

        public static List<int> BuscarElementosModal(PGConfigBuscador config)
        {
            return global::PGNucleo.PGFContenedorCliente.IContenedorCliente.BuscarElementosModal(config);
        }

        public static void ComenzarProgresoAccion(string texto)
        {
            global::PGNucleo.PGFContenedorCliente.IContenedorCliente.ComenzarProgresoAccion(texto);
        }

        public static void ActualizarProgresoAccion(int porcentaje, string texto)
        {
            global::PGNucleo.PGFContenedorCliente.IContenedorCliente.ActualizarProgresoAccion(porcentaje, texto);
        }

        public static void FinalizarProgresoAccion()
        {
            global::PGNucleo.PGFContenedorCliente.IContenedorCliente.FinalizarProgresoAccion();
        }
    }
}
