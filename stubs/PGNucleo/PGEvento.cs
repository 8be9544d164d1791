// Stand-in for the host's UI framework (PGNucleo): base of every event sent to or received from the server,
// and the interfaces of the windows that receive them and of the server stand-in.
using System;
using System.Collections.Generic;

namespace PGNucleo
{
    [Serializable]
    public class PGEvento
    {
    }

    public interface PGIReceptorEventos
    {
        List<Type> ClasesEventoRecepcion { get; }

        bool RequiereConexionConServidor { get; }

        void ProcesarEvento(PGEvento evento);
    }

    public interface IServidorEventos
    {
        void EventoRecibido(PGEvento evento, Action<PGEvento> responder);
    }
}
