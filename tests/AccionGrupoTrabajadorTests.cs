/*
 * Tests the action that decides whether and how a worker group takes part in tasks and alarms.
 * Sembrar writes the fixture rows, and Accion shows the module and picks this action from the
 * container's list. Ejecutar then sets the PGDialogoModal.AlMostrar hook to script the option
 * dialog and the settings editor, runs the action and captures what the server prints to the
 * console. Configuracion reads back the group's SAT_GrupoTrabajador row. Each test creates an
 * Entorno and calls Sembrar before it runs the action.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BD;
using PAComun;
using PAComun.ServicioAlarmas;
using PGNucleo;
using PGNucleo.PGFContenedorCliente;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The action the module adds to the host's worker groups section (1001): whether and how a group takes
    /// part in tasks and alarms, run as the container runs it.
    /// </summary>
    public class AccionGrupoTrabajadorTests
    {
        // Group 1 "Enfermería": its profile has two users with workers (persons 1 and 2, holding three
        // resources) and one user without a worker. Group 2 "Limpieza" has the same profile.
        private static void Sembrar()
        {
            // User 3 is in profile 1 but has no TRA_Trabajador row, and resource 14 has no
            // IDPersona. Only resources 11, 12 and 13 belong to the group's workers, which is why
            // the tests expect three announcement lines.
            using (BDDataContext bd = new BDDataContext())
            {
                PGT_Perfil perfil = new PGT_Perfil { ID = 1, Nombre = "Auxiliares" };
                bd.GetTable<PGT_Perfil>().InsertOnSubmit(perfil);
                for (int i = 1; i <= 3; i++)
                {
                    bd.GetTable<PGT_Usuario>().InsertOnSubmit(new PGT_Usuario { ID = i, Nombre = "usuario" + i });
                    bd.GetTable<PGT_Usuario_Perfil>().InsertOnSubmit(new PGT_Usuario_Perfil { IDUsuario = i, IDPerfil = 1 });
                }
                for (int i = 1; i <= 2; i++)
                {
                    bd.GetTable<PAC_Persona>().InsertOnSubmit(new PAC_Persona { ID = i, Nombre = "Persona " + i });
                    bd.GetTable<TRA_Trabajador>().InsertOnSubmit(new TRA_Trabajador { ID = i, IDPersona = i, IDUsuario = i });
                }
                bd.REC_Recursos.InsertOnSubmit(new REC_Recurso { ID = 11, Nombre = "Busca 1", IDTipoRecurso = -20, IDPersona = 1 });
                bd.REC_Recursos.InsertOnSubmit(new REC_Recurso { ID = 12, Nombre = "Llave 1", IDTipoRecurso = -44, IDPersona = 1 });
                bd.REC_Recursos.InsertOnSubmit(new REC_Recurso { ID = 13, Nombre = "Busca 2", IDTipoRecurso = -20, IDPersona = 2 });
                bd.REC_Recursos.InsertOnSubmit(new REC_Recurso { ID = 14, Nombre = "Sin dueño", IDTipoRecurso = -20 });
                bd.TRA_GrupoTrabajadors.InsertOnSubmit(new TRA_GrupoTrabajador { ID = 1, Nombre = "Enfermería", IDPerfil = 1 });
                bd.TRA_GrupoTrabajadors.InsertOnSubmit(new TRA_GrupoTrabajador { ID = 2, Nombre = "Limpieza", IDPerfil = 1 });
                // All rows go in one SubmitChanges, so the whole fixture is written at once before
                // any dialog runs.
                bd.SubmitChanges();
            }
        }

        /// <summary>
        /// The module must be shown before its actions are listed. Single throws if the action is
        /// missing or listed twice.
        /// </summary>
        private static PGAccionApartado Accion(Entorno e)
        {
            e.Contenedor.MostrarModulo(e.Modulo);
            return e.Contenedor.Acciones(e.Modulo).Single(a => a is Modulo_Telefonia.Accion_ConfigurarAlarmasGrupoTrabajador);
        }

        private static ConfiguracionGrupoTrabajador Configuracion(int idGrupo)
        {
            // Returns null when the group has no row. The tests use this to tell "no row" apart
            // from "a row holding defaults".
            using (BDDataContext bd = new BDDataContext())
            {
                SAT_GrupoTrabajador fila = bd.SAT_GrupoTrabajadors.FirstOrDefault(g => g.IDGrupoTrabajador == idGrupo);
                return fila == null ? null : fila.LeerConfiguracion();
            }
        }

        // Answers the option dialog (null dismisses it) and then the settings editor, if it opens (null
        // cancels it); returns the option preselected and the server's lines.
        private static List<string> Ejecutar(Entorno e, int? idGrupo, int? opcion, Action<GestorClase> editar, out int preseleccionada)
        {
            // Stays -1 when the option dialog never opens, as for a group id that does not exist.
            int marcada = -1;
            // The first dialog shown is the option dialog and any later one is the editor, so this
            // flag tells the handler which dialog it is answering.
            bool primera = true;
            PGDialogoModal.AlMostrar = d =>
            {
                if (primera)
                {
                    primera = false;
                    List<RadioButton> radios = d.Control.Controls.OfType<RadioButton>().ToList();
                    // The option dialog has exactly two radio buttons, and opcion is an index into
                    // them (0 or 1).
                    Assert.Equal(2, radios.Count);
                    // Records which option the dialog preselected before the test changes it.
                    // FindIndex gives -1 if none is checked.
                    marcada = radios.FindIndex(r => r.Checked);
                    if (opcion == null)
                    {
                        d.Cancelar();
                        return;
                    }
                    radios[opcion.Value].Checked = true;
                    d.Aceptar();
                }
                else if (editar == null)
                    d.Cancelar();
                else
                {
                    editar((GestorClase)d.Control);
                    d.Aceptar();
                }
            };

            TextWriter antes = Console.Out;
            StringWriter salida = new StringWriter();
            // The server's announcements are written to the console, so Console.Out is swapped for
            // a StringWriter. The finally block restores it even when an assertion fails.
            Console.SetOut(salida);
            try
            {
                // EjecutarAccion is expected to return true even when a dialog is dismissed or an
                // error message is shown.
                Assert.True(e.Contenedor.EjecutarAccion(Accion(e), idGrupo));
            }
            finally
            {
                Console.SetOut(antes);
            }
            preseleccionada = marcada;
            // Empty entries are removed, so a run that prints nothing gives an empty list rather
            // than one blank line.
            return salida.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        [Fact]
        public void LaAccionEligeElGrupoGuardaSuConfiguracionYAnunciaLosRecursos()
        {
            using (Entorno e = new Entorno())
            {
                Sembrar();
                PGAccionApartado accion = Accion(e);
                // The action must belong to section 1001, need an entity id and mark data as
                // modified.
                Assert.Equal(1001, accion.IDApartado);
                Assert.True(accion.RequiereIDEntidad && accion.ModificaDatos);
                Assert.False(string.IsNullOrEmpty(accion.Grupo + accion.Nombre + accion.Descripcion));
                Assert.NotNull(accion.Imagen);

                // No id: the container asks for the group with its search dialog.
                FBuscador.AlMostrar = b =>
                {
                    // The search first lists both groups. Filtering by "enfer" leaves only group
                    // 1, which is then picked.
                    Assert.Equal(new List<int> { 1, 2 }, b.IDsMostrados);
                    b.EscribirCampo("Nombre", "enfer");
                    b.Buscar();
                    Assert.Equal(new List<int> { 1 }, b.IDsMostrados);
                    b.Seleccionar(1);
                    b.Aceptar();
                };
                // Each resource is announced once the group's configuration is saved.
                List<bool> guardada = new List<bool>();
                // The callback runs for each event and records whether group 1's row already
                // exists at that moment. Three trues show that the row is saved before every
                // announcement.
                e.Contenedor.ServidorEventos = new Grabador { AlRecibir = ev => guardada.Add(Configuracion(1) != null) };
                int preseleccionada;
                List<string> lineas = Ejecutar(e, null, 1, gc => gc["AtiendeAlarmas"].Valor = false, out preseleccionada);
                Assert.Equal(new[] { true, true, true }, guardada);

                // Group 1 had no row yet, so the dialog preselected option 0.
                Assert.Equal(0, preseleccionada);
                ConfiguracionGrupoTrabajador c = Configuracion(1);
                Assert.False(c.AtiendeAlarmas);
                // The editor changed only AtiendeAlarmas, so RealizaTareas keeps its default of
                // true.
                Assert.True(c.RealizaTareas);
                Assert.Equal(3, lineas.Count);
                Assert.All(lineas, l => Assert.StartsWith("Servidor: PAEvento_RecursoAsignado ", l));
                // Person 1 holds resources 11 and 12, and person 2 holds 13. The current and
                // previous person are the same in each line, and the lines come in resource-id
                // order.
                Assert.Contains("IDPersonaActual=1 IDPersonaAnterior=1 IDRecurso=11 IDTipoRecurso=-20", lineas[0]);
                Assert.Contains("IDRecurso=12 IDTipoRecurso=-44", lineas[1]);
                Assert.Contains("IDPersonaActual=2 IDPersonaAnterior=2 IDRecurso=13", lineas[2]);
                Assert.Empty(PGMessageBox.Mensajes);
            }
        }

        [Fact]
        public void ReabrirPreseleccionaLaOpcionActualYCancelarNoCambiaNada()
        {
            using (Entorno e = new Entorno())
            {
                Sembrar();
                int preseleccionada;
                // This first run stores a row with SoloAlarmasDeSusZonas set, so later runs find
                // option 1 already preselected.
                Ejecutar(e, 1, 1, gc => gc["SoloAlarmasDeSusZonas"].Valor = true, out preseleccionada);

                // Cancelling the editor, or dismissing the option dialog: the settings stay and nothing is sent.
                List<string> lineas = Ejecutar(e, 1, 1, null, out preseleccionada);
                Assert.Equal(1, preseleccionada);
                Assert.Empty(lineas);
                lineas = Ejecutar(e, 1, null, null, out preseleccionada);
                Assert.Equal(1, preseleccionada);
                Assert.Empty(lineas);
                Assert.True(Configuracion(1).SoloAlarmasDeSusZonas);

                // A group without a row whose editor is cancelled gets none.
                lineas = Ejecutar(e, 2, 1, null, out preseleccionada);
                Assert.Equal(0, preseleccionada);
                Assert.Empty(lineas);
                Assert.Null(Configuracion(2));
            }
        }

        [Fact]
        public void LaOpcionCeroBorraLaFilaDelGrupoYAnunciaLosRecursosConOSinElla()
        {
            using (Entorno e = new Entorno())
            {
                Sembrar();
                int preseleccionada;
                // An edit that changes nothing still accepts the editor, which creates a row
                // holding the defaults.
                Ejecutar(e, 1, 1, gc => { }, out preseleccionada);
                Assert.NotNull(Configuracion(1));

                // Option 0 deletes the row without opening the editor, and still announces all
                // three resources.
                List<string> lineas = Ejecutar(e, 1, 0, null, out preseleccionada);
                Assert.Equal(1, preseleccionada);
                Assert.Null(Configuracion(1));
                Assert.Equal(3, lineas.Count);

                // Without a row: nothing to delete, the resources are announced all the same.
                lineas = Ejecutar(e, 2, 0, null, out preseleccionada);
                Assert.Equal(0, preseleccionada);
                Assert.Null(Configuracion(2));
                Assert.Equal(3, lineas.Count);
                // The table is empty, which shows that option 0 also created no row for group 2.
                using (BDDataContext bd = new BDDataContext())
                    Assert.Empty(bd.SAT_GrupoTrabajadors);
            }
        }

        [Fact]
        public void UnGrupoQueYaNoExisteDaElError()
        {
            using (Entorno e = new Entorno())
            {
                Sembrar();
                int preseleccionada;
                // Group 99 was never seeded, so the option dialog never opens and preselected
                // stays -1. The only result is the error message.
                List<string> lineas = Ejecutar(e, 99, 0, null, out preseleccionada);
                Assert.Equal(-1, preseleccionada);
                Assert.Empty(lineas);
                Assert.Equal(new[] { "Error: El grupo seleccionado ya no existe en la base de datos" }, PGMessageBox.Mensajes);
                using (BDDataContext bd = new BDDataContext())
                    Assert.Empty(bd.SAT_GrupoTrabajadors);
            }
        }
    }
}
