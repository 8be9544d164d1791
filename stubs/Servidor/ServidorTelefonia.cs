// Stand-in for the server that commands the terminals. It programs no device: it prints one line per event it
// receives and answers the module's queries from what it holds: the pending programmings in the database
// (SAT_ProgramacionPendiente), the IP terminals in the database, and the firmware and DataFlash updates it was
// asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BD;
using PAComun;
using PAComun.Clases;
using PAComun.ConfiguracionRecursosXML;
using PAComun.ServicioTelefonia;
using PGNucleo;

namespace Servidor
{
    public class ServidorTelefonia : IServidorEventos
    {
        // Updates asked for: terminal id -> peripheral type (0 for terminal firmware and DataFlash).
        readonly Dictionary<int, int> _Firmware = new Dictionary<int, int>();
        readonly Dictionary<int, int> _FirmwarePeriferico = new Dictionary<int, int>();
        readonly Dictionary<int, int> _DataFlash = new Dictionary<int, int>();

        public void EventoRecibido(PGEvento evento, Action<PGEvento> responder)
        {
            Console.WriteLine(Describir(evento));

            if (evento is ConsultarEstadoTeleprogramacion)
            {
                using (BDDataContext bd = new BDDataContext())
                {
                    RespuestaEstadoProgramacion r = new RespuestaEstadoProgramacion();
                    foreach (SAT_ProgramacionPendiente p in bd.SAT_ProgramacionPendientes.ToList())
                        r.EstadoTeleprogramaciones.Add(new RespuestaEstadoProgramacion.EstadoTeleprogramacionTerminal { IDTerminal = p.IDRecurso, IDParametro = p.IDParametro, Valor = p.Valor, Descripcion = "Parámetro " + p.IDParametro, Estado = EstadoTeleprogramacion.Pendiente, EsManual = true });
                    responder(r);

                    foreach (REC_Recurso rec in bd.REC_Recursos.Where(x => Recursos.ListaTiposRecursoTerminalIPNew.Contains(x.IDTipoRecurso)).ToList())
                    {
                        TerminalIP cfg = rec.LeerConfiguracion() as TerminalIP;
                        responder(new NotificarEstadoConfiguracionTerminalIP { IdTerminal = rec.ID, Modelo = rec.REC_TipoRecurso.Referencia, Nombre = rec.Nombre, FechaEstado = DateTime.Now, Estado = "EstadoReposo", DireccionMAC = cfg?.DireccionMAC, BDDireccionIP = cfg?.DireccionIP });
                    }
                }
            }
            else if (evento is ConsultarEstadoFirmware)
            {
                RespuestaEstadoFirmware r = new RespuestaEstadoFirmware();
                r.ListaEstadoFirmware.AddRange(_Firmware.Keys.Select(id => new RespuestaEstadoFirmware.EstadoFirmware { IDTerminal = id, Estado = EstadoTeleprogramacion.Pendiente }));
                responder(r);
            }
            else if (evento is ConsultarEstadoFirmwarePeriferico)
            {
                RespuestaEstadoFirmwarePeriferico r = new RespuestaEstadoFirmwarePeriferico();
                r.ListaEstadoFirmware.AddRange(_FirmwarePeriferico.Select(x => new RespuestaEstadoFirmwarePeriferico.EstadoFirmwarePeriferico { IDTerminal = x.Key, IDTipoPeriferico = x.Value, Estado = EstadoTeleprogramacion.Pendiente }));
                responder(r);
            }
            else if (evento is ConsultarEstadoDataFlash)
            {
                RespuestaEstadoDataFlash r = new RespuestaEstadoDataFlash();
                r.ListaEstadoDataFlash.AddRange(_DataFlash.Keys.Select(id => new RespuestaEstadoDataFlash.EstadoDataFlash { IDTerminal = id, Estado = EstadoTeleprogramacion.Pendiente }));
                responder(r);
            }
            else if (evento is ActualizarFirmware)
                foreach (int id in (evento as ActualizarFirmware).IDTerminales) _Firmware[id] = 0;
            else if (evento is ActualizarDataFlash)
                foreach (int id in (evento as ActualizarDataFlash).IDTerminales) _DataFlash[id] = 0;
            else if (evento is ActualizarFirmwarePeriferico)
                foreach (int id in (evento as ActualizarFirmwarePeriferico).IDTerminales) _FirmwarePeriferico[id] = (evento as ActualizarFirmwarePeriferico).IDTipoPeriferico;
            else if (evento is EliminarTeleprogramacion)
            {
                EliminarTeleprogramacion e = evento as EliminarTeleprogramacion;
                using (BDDataContext bd = new BDDataContext())
                {
                    foreach (SAT_ProgramacionPendiente p in bd.SAT_ProgramacionPendientes.Where(x => x.IDRecurso == e.IDTerminal && x.IDParametro == e.IDParametro).ToList())
                        bd.SAT_ProgramacionPendientes.DeleteOnSubmit(p);
                    bd.SubmitChanges();
                }
                responder(new RespuestaEliminarTeleprogramacion { IDTerminal = e.IDTerminal, IDParametro = e.IDParametro });
            }
            else if (evento is EliminarActualizacionFirmware)
            {
                int id = (evento as EliminarActualizacionFirmware).IDTerminal;
                _Firmware.Remove(id);
                responder(new RespuestaEliminarActualizacionFirmware { IDTerminal = id });
            }
            else if (evento is EliminarActualizacionFirmwarePeriferico)
            {
                int id = (evento as EliminarActualizacionFirmwarePeriferico).IDTerminal;
                _FirmwarePeriferico.Remove(id);
                responder(new RespuestaEliminarActualizacionFirmwarePeriferico { IDTerminal = id });
            }
            else if (evento is EliminarActualizacionDataFlash)
            {
                int id = (evento as EliminarActualizacionDataFlash).IDTerminal;
                _DataFlash.Remove(id);
                responder(new RespuestaEliminarActualizacionDataFlash { IDTerminal = id });
            }
        }

        /// <summary>
        /// One line: the event's class and its public fields and properties.
        /// </summary>
        public static string Describir(PGEvento evento)
        {
            Type t = evento.GetType();
            IEnumerable<string> valores = t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name + "=" + Texto(p.GetValue(evento)))
                .Concat(t.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Texto(f.GetValue(evento))));
            return "Servidor: " + t.Name + " " + string.Join(" ", valores);
        }

        static string Texto(object valor)
        {
            if (valor is System.Collections.IEnumerable && !(valor is string))
                return "[" + string.Join(",", ((System.Collections.IEnumerable)valor).Cast<object>()) + "]";
            return valor == null ? "null" : valor.ToString();
        }
    }
}
