/*
 * Tests the alarm system section opened in the container: alarm rules, attend/code rules, alarm
 * type priorities and corridor lights. Sembrar writes the fixture and Abrir opens the section.
 * Helpers reach the section's private controls by field name through Entorno.Privado, and Pulsar
 * presses a panel button by its index. AlMostrar scripts the modal dialogs; a failure inside a
 * dialog is stored in _Fallo and rethrown by Pulsar once the click returns. Guardar saves through
 * the container and returns what the server printed, which the tests compare with Aviso.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BD;
using PAComun;
using PAComun.ConfiguracionRecursosXML;
using PAComun.ServicioAlarmas;
using PGNucleo;
using PGNucleo.PGFContenedorCliente;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The alarm system section (9002) opened in the container: alarm rules, attend/code rules, alarm type
    /// priorities, corridor lights and the container's save.
    /// </summary>
    public class AlarmasTests
    {
        /// <summary>
        /// These are the indices of the buttons inside the panel's FlowLayoutPanel. Copiar (5) is
        /// the panel's first extra button.
        /// </summary>
        const int Nuevo = 0, Editar = 1, Eliminar = 2, Subir = 3, Bajar = 4, Copiar = 5;

        // Two zones, three alarm types, a calendar, a terminal and a corridor light, the module's row.
        static void Sembrar(params SAT_ReglaAlarma[] reglas)
        {
            // The module row with ID 9000 is what the section reads and saves its settings into;
            // one test deletes it. Zone 2 is a child of zone 1. Priorities 1 to 3 give the
            // starting order Llamada, Presencia, Averia. Only the corridor light gets a stored
            // configuration, so the terminal's Configuracion stays null.
            using (BDDataContext dc = new BDDataContext())
            {
                dc.PGT_Modulos.InsertOnSubmit(new PGT_Modulo { ID = 9000, Nombre = "Telefonia" });
                dc.PLA_Zonas.InsertOnSubmit(new PLA_Zona { ID = 1, Nombre = "Planta 1" });
                dc.PLA_Zonas.InsertOnSubmit(new PLA_Zona { ID = 2, Nombre = "Habitacion 101", IDZonaPadre = 1 });
                dc.PAC_Calendarios.InsertOnSubmit(new PAC_Calendario { ID = 1, Nombre = "Calendario laboral" });
                dc.SBA_TipoAlarmas.InsertOnSubmit(new SBA_TipoAlarma { ID = 1, Nombre = "Llamada", Prioridad = 1 });
                dc.SBA_TipoAlarmas.InsertOnSubmit(new SBA_TipoAlarma { ID = 2, Nombre = "Presencia", Prioridad = 2 });
                dc.SBA_TipoAlarmas.InsertOnSubmit(new SBA_TipoAlarma { ID = 3, Nombre = "Averia", Prioridad = 3 });
                dc.REC_TipoRecursos.InsertOnSubmit(new REC_TipoRecurso { ID = -20, Referencia = "Terminal", ClaseXML = "Terminal" });
                dc.REC_TipoRecursos.InsertOnSubmit(new REC_TipoRecurso { ID = -171, Referencia = "Luz de pasillo NX0171", ClaseXML = "Luz_Pasillo_NX0171" });
                dc.REC_Recursos.InsertOnSubmit(new REC_Recurso { ID = 1, Nombre = "Terminal 101", IDTipoRecurso = -20, IDZona = 2 });
                REC_Recurso luz = new REC_Recurso { ID = 2, Nombre = "Luz pasillo 1", IDTipoRecurso = -171, IDZona = 1 };
                luz.EscribirConfiguracion(new Luz_Pasillo_NX0171());
                dc.REC_Recursos.InsertOnSubmit(luz);
                // Rules are inserted in the order given. Tests pass them out of Orden order to
                // check that the grid sorts by Orden.
                foreach (SAT_ReglaAlarma r in reglas)
                    dc.SAT_ReglaAlarmas.InsertOnSubmit(r);
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// The rule gets no ID. Its actions are stored in its configuration through
        /// EscribirConfiguracion.
        /// </summary>
        static SAT_ReglaAlarma Regla(string nombre, int orden, params AccionAlarma[] acciones)
        {
            SAT_ReglaAlarma r = new SAT_ReglaAlarma { Nombre = nombre, Orden = orden };
            ConfiguracionAccionesAlarma c = new ConfiguracionAccionesAlarma();
            c.AccionesAlarma.AddRange(acciones);
            r.EscribirConfiguracion(c);
            return r;
        }

        static Form Abrir(Entorno e)
        {
            // The module must be shown before AbrirApartado can open its section.
            e.Contenedor.MostrarModulo(e.Modulo);
            return e.Contenedor.AbrirApartado(e.Modulo, 9002);
        }

        // Shows the category (as its button does) and presses the panel's button (new, edit, delete, up,
        // down, extra 1).
        static void Pulsar(Form v, int categoria, string panel, int boton)
        {
            // Asserting that the button is enabled makes a disabled button fail the test instead
            // of doing nothing.
            Mostrar(v, categoria);
            PGControlPanelGestion p = Entorno.Privado<PGControlPanelGestion>(v, panel);
            Button b = (Button)p.Controls.OfType<FlowLayoutPanel>().First().Controls[boton];
            Assert.True(b.Enabled);
            // _Fallo is cleared before the click, so a failure left over from an earlier dialog is
            // not rethrown here.
            _Fallo = null;
            b.PerformClick();
            if (_Fallo != null)
                throw new Exception("En el diálogo", _Fallo);
        }

        // Shows a category, as its button does: 0 alarm rules, 1 alarm type priorities, 2 attend/code rules,
        // 3 corridor lights.
        static void Mostrar(Form v, int categoria)
        {
            ((PGVentana)v).SeleccionarCategoria(((PGVentana)v).Categorias[categoria]);
        }

        static void Seleccionar(DataGridView dgv, int fila)
        {
            // CurrentCell is set first, then the selection is cleared, so exactly the chosen row
            // ends up selected.
            dgv.CurrentCell = dgv.Rows[fila].Cells[0];
            dgv.ClearSelection();
            dgv.Rows[fila].Selected = true;
        }

        static string[] Titulos(DataGridView dgv)
        {
            // The first cell of every row is expected to hold a PGTextoCompuesto; any other value
            // makes the cast throw.
            return dgv.Rows.Cast<DataGridViewRow>().Select(f => ((PGTextoCompuesto)f.Cells[0].Value).Titulo).ToArray();
        }

        // What the next dialogs do once shown; a failure closes the dialog and is thrown after it.
        static Exception _Fallo;

        static void AlMostrar(Action<PGDialogoModal> accion)
        {
            // The handler runs while the dialog is showing, so an exception is caught, the dialog
            // is cancelled so the click can return, and Pulsar rethrows it afterwards.
            PGDialogoModal.AlMostrar = d =>
            {
                try
                {
                    accion(d);
                    // If the script leaves DialogResult at None, for example because validation
                    // rejected Aceptar, that counts as a failure. The message box log is included
                    // to show why.
                    if (d.DialogResult == DialogResult.None)
                        throw new Exception("El diálogo sigue abierto. Mensajes: " + string.Join(" | ", PGMessageBox.Mensajes));
                }
                catch (Exception ex)
                {
                    _Fallo = ex;
                    d.Cancelar();
                }
            };
        }

        // The rule editor as the dialog shows it: its name field and its actions list.
        static GestorClase Config(PGDialogoModal d)
        {
            return Entorno.Privado<GestorClase>(d.Control, "_GCConfig");
        }

        static GestorClase.CampoLista Acciones(PGDialogoModal d)
        {
            // Reads the AccionesAlarma field from the dialog's private "_GCAcciones" editor, cast
            // to its list field type.
            return (GestorClase.CampoLista)Entorno.Privado<GestorClase>(d.Control, "_GCAcciones")["AccionesAlarma"];
        }

        // Adds an action of class T to the rule's actions, filled as the item editor would.
        static void AñadirAccion<T>(PGDialogoModal d, Action<T> rellenar) where T : AccionAlarma
        {
            // The hook fills the new item and returns true to accept it. It is reset in finally so
            // later additions are not filled by this test's lambda.
            GestorClase.EditarElementoLista = o => { rellenar((T)o); return true; };
            try
            {
                Assert.True(Acciones(d).Añadir(typeof(T)));
            }
            finally
            {
                GestorClase.EditarElementoLista = null;
            }
        }

        [Fact]
        public void ReglasDeAlarma_NuevaEditarCopiarEliminarYMover()
        {
            using (Entorno e = new Entorno())
            {
                // Orden 3 and 7 sort "Primera" before "Segunda" even though "Segunda" is inserted
                // first.
                Sembrar(Regla("Segunda", 7, new AccionAlarma_EnviarAPCCliente { NombrePC = "PC2" }),
                    Regla("Primera", 3, new AccionAlarma_EnviarAPCCliente { NombrePC = "PC1" }));
                Form v = Abrir(e);
                DataGridView dgv = Entorno.Privado<DataGridView>(v, "_DGVReglasAlarma");
                Assert.Equal(new[] { "Primera", "Segunda" }, Titulos(dgv));

                // New: a name, a zone and an action.
                AlMostrar(d =>
                {
                    Config(d)["Nombre"].Valor = "Tercera";
                    // IDZona 2 is why the new row shows "Habitacion 101".
                    Config(d)["IDZona"].Valor = 2;
                    AñadirAccion<AccionAlarma_EnviarAPCCliente>(d, a => a.NombrePC = "PC3");
                    d.Aceptar();
                });
                Pulsar(v, 0, "_PanelReglasAlarma", Nuevo);
                Assert.Equal(new[] { "Primera", "Segunda", "Tercera" }, Titulos(dgv));
                Assert.Contains("Habitacion 101", dgv.Rows[2].Cells[0].Value.ToString());
                Assert.Contains("PC3", dgv.Rows[2].Cells[1].Value.ToString());

                // Edit redraws the row; Copy edits a copy as a new rule.
                Seleccionar(dgv, 0);
                AlMostrar(d => { Config(d)["Observaciones"].Valor = "Turno de noche"; Config(d)["IDCalendario"].Valor = 1; d.Aceptar(); });
                Pulsar(v, 0, "_PanelReglasAlarma", Editar);
                Assert.Contains("Turno de noche", dgv.Rows[0].Cells[0].Value.ToString());
                Assert.Contains("Calendario laboral", dgv.Rows[0].Cells[0].Value.ToString());
                // Copy opens the editor filled from the selected rule "Primera". The copy is added
                // at the end and keeps Primera's PC1 action.
                AlMostrar(d => { Assert.Equal("Primera", Config(d)["Nombre"].Valor); Config(d)["Nombre"].Valor = "Copia"; d.Aceptar(); });
                Pulsar(v, 0, "_PanelReglasAlarma", Copiar);
                Assert.Equal(new[] { "Primera", "Segunda", "Tercera", "Copia" }, Titulos(dgv));
                Assert.Contains("PC1", dgv.Rows[3].Cells[1].Value.ToString());

                // Up / Down, Delete (asks).
                Seleccionar(dgv, 3);
                // Subir on row 3 swaps "Copia" with "Tercera".
                Pulsar(v, 0, "_PanelReglasAlarma", Subir);
                Assert.Equal(new[] { "Primera", "Segunda", "Copia", "Tercera" }, Titulos(dgv));
                Seleccionar(dgv, 0);
                Pulsar(v, 0, "_PanelReglasAlarma", Bajar);
                Assert.Equal(new[] { "Segunda", "Primera", "Copia", "Tercera" }, Titulos(dgv));
                Seleccionar(dgv, 0);
                // Deleting asks first; the question is logged with the "Preguntar: " prefix, and
                // the row is gone afterwards.
                Pulsar(v, 0, "_PanelReglasAlarma", Eliminar);
                Assert.Contains(PGMessageBox.Mensajes, m => m.StartsWith("Preguntar: "));
                Assert.Equal(new[] { "Primera", "Copia", "Tercera" }, Titulos(dgv));

                Assert.Equal(Aviso, Guardar(e));
                Form r = Abrir(e);
                Assert.Equal(new[] { "Primera", "Copia", "Tercera" }, Titulos(Entorno.Privado<DataGridView>(r, "_DGVReglasAlarma")));
                using (BDDataContext dc = new BDDataContext())
                {
                    // After saving, Orden is 1, 2, 3 in the grid's order, although the seeded
                    // rules had 3 and 7.
                    Assert.Equal(new[] { 1, 2, 3 }, dc.SAT_ReglaAlarmas.OrderBy(x => x.Orden).Select(x => x.Orden).ToArray());
                    Assert.Equal(2, dc.SAT_ReglaAlarmas.Single(x => x.Nombre == "Tercera").IDZona);
                    Assert.Equal("Turno de noche", dc.SAT_ReglaAlarmas.Single(x => x.Nombre == "Primera").Observaciones);
                }
            }
        }

        [Fact]
        public void ElEditorDeReglasRechazaLoQueNoEsValido()
        {
            using (Entorno e = new Entorno())
            {
                Sembrar(Regla("Noche", 1, new AccionAlarma_EnviarAPCCliente { NombrePC = "PC1" }));
                Form v = Abrir(e);
                AlMostrar(d =>
                {
                    // Each Aceptar below is rejected and leaves the dialog open: empty name, a
                    // name differing from "Noche" only in case, no actions, a console action with
                    // a zone and an alarm type, then console number 0. The last Aceptar succeeds.
                    GestorClase c = Config(d);
                    d.Aceptar();
                    Assert.Equal("Este campo es obligatorio", c["Nombre"].Error);

                    c["Nombre"].Valor = "noche";
                    d.Aceptar();
                    Assert.Equal("Ya existe una regla con ese nombre", c["Nombre"].Error);

                    c["Nombre"].Valor = "Consola";
                    d.Aceptar();
                    Assert.Equal("Avisar: La regla no tiene ninguna acción asociada", PGMessageBox.Mensajes.Last());

                    AñadirAccion<AccionAlarma_EnviarConsolaEnfermeraNX0418>(d, a => a.NumeroConsola = 0);
                    c["IDZona"].Valor = 1;
                    c["IDTipoAlarma"].Valor = 2;
                    d.Aceptar();
                    Assert.StartsWith("Avisar: Las reglas que generan notificaciones a consolas de enfermera", PGMessageBox.Mensajes.Last());

                    // Clearing the alarm type gets past the console-rule warning, so the next
                    // check reached is the console number range.
                    c["IDTipoAlarma"].Valor = null;
                    d.Aceptar();
                    Assert.Equal("Avisar: Error en la regla: El número de consola debe estar entre 1 y 99.", PGMessageBox.Mensajes.Last());

                    // The invalid action at index 0 is removed and replaced with console 4, which
                    // passes.
                    Acciones(d).Eliminar(0);
                    AñadirAccion<AccionAlarma_EnviarConsolaEnfermeraNX0418>(d, a => a.NumeroConsola = 4);
                    d.Aceptar();
                });
                Pulsar(v, 0, "_PanelReglasAlarma", Nuevo);
                DataGridView dgv = Entorno.Privado<DataGridView>(v, "_DGVReglasAlarma");
                Assert.Equal(new[] { "Noche", "Consola" }, Titulos(dgv));
                // Zone 1 is why the new row shows "Planta 1".
                Assert.Contains("Planta 1", dgv.Rows[1].Cells[0].Value.ToString());
                Assert.Contains("consola de enfermera 4", dgv.Rows[1].Cells[1].Value.ToString());
            }
        }

        [Fact]
        public void ReglasAtenderCodificar_NuevaEditarEliminarYMover()
        {
            using (Entorno e = new Entorno())
            {
                Sembrar();
                Form v = Abrir(e);
                DataGridView dgv = Entorno.Privado<DataGridView>(v, "_DGVReglasCicloVida");

                // New: both boxes checked; the resource and zone buttons open the container's search.
                AlMostrar(d =>
                {
                    GestorClase g = (GestorClase)d.Control;
                    // A new attend/code rule starts with both Atender and Codificar set to true.
                    Assert.Equal(true, g["Atender"].Valor);
                    Assert.Equal(true, g["Codificar"].Valor);
                    g["IDTipoAlarma"].Valor = 3;
                    g["IDTipoRecurso"].Valor = -20;
                    g["Codificar"].Valor = false;
                    Buscar(g, "IDRecurso", "Terminal", 1);
                    Buscar(g, "IDZona", "101", 2);
                    Assert.Equal("Terminal 101", ((GestorClase.CampoBoton)g["IDRecurso"]).TextoBoton);
                    d.Aceptar();
                });
                Pulsar(v, 2, "_PanelReglasCicloVida", Nuevo);
                string fila = dgv.Rows[0].Cells[0].Value.ToString();
                foreach (string texto in new[] { "Averia", "Terminal", "Terminal 101", "Habitacion 101" })
                    Assert.Contains(texto, fila);

                // A second rule for any alarm; edit it; move it up; delete the first one.
                AlMostrar(d => d.Aceptar());
                Pulsar(v, 2, "_PanelReglasCicloVida", Nuevo);
                Seleccionar(dgv, 1);
                AlMostrar(d => { ((GestorClase)d.Control)["IDTipoAlarma"].Valor = 1; d.Aceptar(); });
                Pulsar(v, 2, "_PanelReglasCicloVida", Editar);
                Assert.Contains("Llamada", dgv.Rows[1].Cells[0].Value.ToString());
                Pulsar(v, 2, "_PanelReglasCicloVida", Subir);
                Assert.Contains("Llamada", dgv.Rows[0].Cells[0].Value.ToString());
                Seleccionar(dgv, 1);
                // After Subir, row 1 holds the first rule (Averia), which is the one deleted.
                Pulsar(v, 2, "_PanelReglasCicloVida", Eliminar);
                Assert.Equal(1, dgv.RowCount);

                Assert.Equal(Aviso, Guardar(e));
                using (BDDataContext dc = new BDDataContext())
                {
                    SAT_ReglaCicloVidaAlarma r = dc.SAT_ReglaCicloVidaAlarmas.Single();
                    // The remaining rule is the edited default: Orden 1, alarm type 1, no resource
                    // or zone, and both flags true.
                    Assert.Equal(new object[] { 1, 1, null, null, true, true }, new object[] { r.Orden, r.IDTipoAlarma, r.IDRecurso, r.IDZona, r.Atender, r.Codificar });
                }
                Assert.Contains("Llamada", Entorno.Privado<DataGridView>(Abrir(e), "_DGVReglasCicloVida").Rows[0].Cells[0].Value.ToString());
            }
        }

        // Presses a button field and picks the row with that id in the container's search.
        static void Buscar(GestorClase g, string campo, string texto, int id)
        {
            // The search hook is set only for this click and cleared afterwards, so later search
            // dialogs are not answered by it.
            FBuscador.AlMostrar = b =>
            {
                b.EscribirCampo("Nombre", texto);
                b.Buscar();
                b.Seleccionar(id);
                b.Aceptar();
            };
            // The button is read from the "Editor" field declared on GestorClase.Campo, which is
            // why that type is passed.
            Entorno.Privado<Button>(g[campo], "Editor", typeof(GestorClase.Campo)).PerformClick();
            FBuscador.AlMostrar = null;
            Assert.Equal(id, g[campo].Valor);
        }

        [Fact]
        public void PrioridadesDeLosTiposDeAlarma()
        {
            using (Entorno e = new Entorno())
            {
                Sembrar();
                Form v = Abrir(e);
                DataGridView dgv = Entorno.Privado<DataGridView>(v, "_DGV_TipoAlarma");
                // This grid keeps the type's name as a plain string in its first cell, unlike the
                // rule grids.
                Func<string[]> nombres = () => dgv.Rows.Cast<DataGridViewRow>().Select(f => (string)f.Cells[0].Value).ToArray();
                Assert.Equal(new[] { "Llamada", "Presencia", "Averia" }, nombres());
                Mostrar(v, 1);
                Seleccionar(dgv, 2);
                // Two Subir presses move Averia from row 2 to row 0.
                Pulsar(v, 1, "_PanelTipoAlarma", Subir);
                Pulsar(v, 1, "_PanelTipoAlarma", Subir);
                Assert.Equal(new[] { "Averia", "Llamada", "Presencia" }, nombres());
                Seleccionar(dgv, 1);
                Pulsar(v, 1, "_PanelTipoAlarma", Bajar);
                Assert.Equal(new[] { "Averia", "Presencia", "Llamada" }, nombres());

                Assert.Equal(Aviso, Guardar(e));
                using (BDDataContext dc = new BDDataContext())
                    Assert.Equal(new[] { "Averia", "Presencia", "Llamada" }, dc.SBA_TipoAlarmas.OrderBy(x => x.Prioridad).Select(x => x.Nombre).ToArray());
                Assert.Equal("Averia", Entorno.Privado<DataGridView>(Abrir(e), "_DGV_TipoAlarma").Rows[0].Cells[0].Value);
            }
        }

        [Fact]
        public void SinLaFilaDelModuloSeGuardanLasPrioridades()
        {
            using (Entorno e = new Entorno())
            {
                Sembrar();
                using (BDDataContext dc = new BDDataContext())
                {
                    // The module row is deleted. Opening the section warns about it, but saving
                    // the priorities still works.
                    dc.PGT_Modulos.DeleteOnSubmit(dc.PGT_Modulos.Single());
                    dc.SubmitChanges();
                }
                Form v = Abrir(e);
                Assert.Equal("Avisar: No se ha encontrado el módulo en la base de datos", PGMessageBox.Mensajes.Last());
                Mostrar(v, 1);
                Seleccionar(Entorno.Privado<DataGridView>(v, "_DGV_TipoAlarma"), 2);
                Pulsar(v, 1, "_PanelTipoAlarma", Subir);
                Assert.Equal(Aviso, Guardar(e));
                using (BDDataContext dc = new BDDataContext())
                    Assert.Equal(new[] { "Llamada", "Averia", "Presencia" }, dc.SBA_TipoAlarmas.OrderBy(x => x.Prioridad).Select(x => x.Nombre).ToArray());
            }
        }

        [Fact]
        public void UnaReglaDeAccionesIlegiblesSeMuestraYElEditorAvisaYLaRechaza()
        {
            using (Entorno e = new Entorno())
            {
                // An element named "Otra" cannot be read as the rule's actions. The grid shows an
                // error in the actions column, the editor warns when it opens, and Aceptar fails
                // because the action list is empty.
                Sembrar(new SAT_ReglaAlarma { Nombre = "Rota", Orden = 1, Configuracion = new XElement("Otra") });
                Form v = Abrir(e);
                DataGridView dgv = Entorno.Privado<DataGridView>(v, "_DGVReglasAlarma");
                Assert.Contains("Error en la regla", dgv.Rows[0].Cells[1].Value.ToString());
                Seleccionar(dgv, 0);
                AlMostrar(d =>
                {
                    Assert.StartsWith("Avisar: Error en la regla", PGMessageBox.Mensajes.Last());
                    d.Aceptar();
                    Assert.Equal("Avisar: La regla no tiene ninguna acción asociada", PGMessageBox.Mensajes.Last());
                    // Cancelling sets a DialogResult, so AlMostrar does not record the dialog as
                    // left open.
                    d.Cancelar();
                });
                Pulsar(v, 0, "_PanelReglasAlarma", Editar);
            }
        }

        /// <summary>
        /// The single line the server prints after a save that changed the alarm configuration.
        /// </summary>
        const string Aviso = "Servidor: PAEvento_NotificacionCambio Tipo=ConfigSistemaAlarmas";

        // Saves through the container; what the server stand-in printed meanwhile.
        static string Guardar(Entorno e)
        {
            TextWriter antes = Console.Out;
            using (StringWriter salida = new StringWriter())
            {
                Console.SetOut(salida);
                try
                {
                    // Guardar must succeed. Trim makes an empty output compare equal to "".
                    Assert.True(e.Contenedor.Guardar());
                }
                finally
                {
                    Console.SetOut(antes);
                }
                return salida.ToString().Trim();
            }
        }

        [Fact]
        public void LucesDePasillo_SeGuardanEnElModuloYEnCadaLuz()
        {
            using (Entorno e = new Entorno())
            {
                Sembrar();
                Form v = Abrir(e);
                Mostrar(v, 3);
                GestorClase g = Entorno.Privado<GestorClase>(v, "_GCLucesPasillo");
                // The corridor light off time starts at 30.
                Assert.Equal(30m, Convert.ToDecimal(g["TiempoApagado"].Valor));
                g["TiempoApagado"].Valor = 120;
                g["ParpadearConUrgente"].Valor = true;
                Assert.Equal(Aviso, Guardar(e));
                using (BDDataContext dc = new BDDataContext())
                {
                    // The light settings are saved both in the module's configuration and in each
                    // corridor light resource; the terminal gets no configuration.
                    var modulo = (Modulo_Telefonia.PGConfiguracionModuloTelefonia)dc.PGT_Modulos.Single(x => x.ID == 9000).LeerConfiguracion();
                    Assert.Equal(new object[] { 120, true }, new object[] { modulo.LuzPasillo.TiempoApagado, modulo.LuzPasillo.ParpadearConUrgente });
                    var luz = (Luz_Pasillo_NX0171)dc.REC_Recursos.Single(x => x.ID == 2).LeerConfiguracion();
                    Assert.Equal(new object[] { 120, true }, new object[] { luz.AccionesLuz.TiempoApagado, luz.AccionesLuz.ParpadearConUrgente });
                    Assert.Null(dc.REC_Recursos.Single(x => x.ID == 1).Configuracion);
                }
                // Reopening the section reads the saved 120 back.
                Assert.Equal(120m, Convert.ToDecimal(Entorno.Privado<GestorClase>(Abrir(e), "_GCLucesPasillo")["TiempoApagado"].Valor));
            }
        }

        [Fact]
        public void SinCambiosNoSeGuardaNiSeAvisaAlServidor()
        {
            using (Entorno e = new Entorno())
            {
                // The first save stores the default module configuration; the second finds nothing to save.
                Sembrar();
                Abrir(e);
                Assert.Equal(Aviso, Guardar(e));
                Abrir(e);
                Assert.Equal("", Guardar(e));
            }
        }

        [Fact]
        public void ElBotonEliminarSigueElPermisoDeLaSesion()
        {
            using (Entorno e = new Entorno())
            {
                Sembrar(Regla("Noche", 1, new AccionAlarma_EnviarAPCCliente { NombrePC = "PC1" }));
                // Each call opens the section again, so the session permissions in force at that
                // moment apply.
                Func<string, bool> puedeEliminar = panel =>
                {
                    Form v = Abrir(e);
                    Seleccionar(Entorno.Privado<DataGridView>(v, "_DGVReglasAlarma"), 0);
                    return Entorno.Privado<PGControlPanelGestion>(v, panel).Controls.OfType<FlowLayoutPanel>().First().Controls[Eliminar].Enabled;
                };
                Assert.True(puedeEliminar("_PanelReglasAlarma") && puedeEliminar("_PanelReglasCicloVida"));
                // Turning off Eliminar for section 9002 in the session disables the delete button
                // on both rule panels.
                e.Contenedor.Sesion.PermisoApartado[e.Contenedor.Sesion.Apartados.Single(a => a.ID == 9002)].Eliminar = false;
                Assert.False(puedeEliminar("_PanelReglasAlarma") || puedeEliminar("_PanelReglasCicloVida"));
            }
        }
    }
}
