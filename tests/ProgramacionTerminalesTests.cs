/*
 * Drives the terminal programming section end to end, through the container's own editors, panels
 * and dialogs. Each test instance owns a fresh Entorno, a Grabador installed as the event server
 * to record every event sent, and a temporary folder for generated files. Tests queue file paths
 * in _Entorno.Ficheros, and each load button press takes the next one. Dialogs and searches are
 * answered by one-shot AlMostrar hooks, which must be set before the press that opens them.
 * Results are read back from the database tables, from PGMessageBox.Mensajes and from the recorded
 * events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using BD;
using Modulo_Telefonia;
using PAComun;
using PAComun.ConfiguracionRecursosXML;
using PAComun.ServicioTelefonia;
using PGNucleo;
using PGNucleo.PGFContenedorCliente;
using Protocolo;
using Xunit;
using Modelo = PAComun.ConfiguracionRecursosXML.Terminal.TipoModeloTerminal;
using Periferico = PAComun.ConfiguracionRecursosXML.ConfiguracionTerminalFenbenia.PerifericoTerminalFenbenia;

namespace Tests
{
    /// <summary>
    /// The terminal programming section (9001) as the container opens it: status list, terminal firmware,
    /// DataFlash, peripheral firmware, global parameters, teleprogramming and synchronisation.
    /// Data: NX0020 terminals 1 (ALPHA peripheral, with a child light 6) and 2, NX0340 3, RELES 4, CPP 5.
    /// </summary>
    public class ProgramacionTerminalesTests : IDisposable
    {
        /// <summary>
        /// Indexes of buttons within a management panel's first FlowLayoutPanel. In the status
        /// panel, Nuevo selects every eliminable row rather than adding one.
        /// </summary>
        const int Nuevo = 0, Eliminar = 2;

        /// <summary>
        /// Owns the container and module for this test instance and is disposed in Dispose.
        /// </summary>
        readonly Entorno _Entorno = new Entorno();
        /// <summary>
        /// Installed as the container's event server, so every event the section sends is kept in
        /// _Servidor.Eventos for the Enviado lookups.
        /// </summary>
        readonly Grabador _Servidor = new Grabador();
        /// <summary>
        /// A GUID suffix gives each test instance its own folder, so generated files never collide
        /// between tests.
        /// </summary>
        readonly string _Carpeta = Path.Combine(Path.GetTempPath(), "progterm" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Terminal IDs that the last search listed, captured by Buscar before selection. The
        /// peripheral test uses it to check which terminals were offered.
        /// </summary>
        List<int> _Ofrecidos;

        /// <summary>
        /// The folder must exist before Fichero writes into it, and the server must be set before
        /// the section is opened and starts sending status queries.
        /// </summary>
        public ProgramacionTerminalesTests()
        {
            Directory.CreateDirectory(_Carpeta);
            _Entorno.Contenedor.ServidorEventos = _Servidor;
            Sembrar();
        }

        /// <summary>
        /// Removes the folder recursively, together with every generated firmware, S19 and xcfg
        /// file.
        /// </summary>
        public void Dispose()
        {
            _Entorno.Dispose();
            Directory.Delete(_Carpeta, true);
        }

        /// <summary>
        /// Adds a terminal resource and its configuration state row. The CIU shown in the status
        /// list is Telefono, so terminal 1 shows "101" and serial "NS001". IDTipoRecurso -20
        /// matches the "Terminal" type seeded in Sembrar.
        /// </summary>
        static void Terminal(BDDataContext bd, int id, Modelo modelo, ConfiguracionTerminalBase cfg)
        {
            REC_Recurso r = new REC_Recurso { ID = id, Nombre = "T" + id, Descripcion = "Terminal " + id, NSerie = "NS00" + id, IDTipoRecurso = -20, IDTipoEstadoRecurso = 1 };
            r.EscribirConfiguracion(new Terminal { Telefono = "10" + id, TipoTerminal = modelo, ConfiguracionTerminal = cfg });
            bd.REC_Recursos.InsertOnSubmit(r);
            bd.REC_EstadoConfiguracionRecursos.InsertOnSubmit(new REC_EstadoConfiguracionRecurso { IDRecurso = id });
        }

        /// <summary>
        /// Seeds five terminals and a light (ID 6) that is a child of terminal 1. Each resource
        /// gets a REC_EstadoConfiguracionRecurso row, whose flags synchronisation later sets. The
        /// two SAT_ProgramacionActual rows are what synchronisation is expected to clear.
        /// </summary>
        static void Sembrar()
        {
            using (BDDataContext bd = new BDDataContext())
            {
                bd.GetTable<REC_TipoEstadoRecurso>().InsertOnSubmit(new REC_TipoEstadoRecurso { ID = 1, Nombre = "Operativo" });
                bd.REC_TipoRecursos.InsertOnSubmit(new REC_TipoRecurso { ID = -20, Referencia = "Terminal", ClaseXML = "Terminal" });
                bd.REC_TipoRecursos.InsertOnSubmit(new REC_TipoRecurso { ID = -171, Referencia = "Luz", ClaseXML = "Luz_Pasillo_NX0171" });
                ConfiguracionTerminalFenbenia alpha = new ConfiguracionTerminalFenbenia { VersionFW = "1.00" };
                alpha.Perifericos.Add(new Periferico { Posicion = 1, Tipo = Periferico.TipoPerifericoTerminalFenbenia.ALPHA });
                Terminal(bd, 1, Modelo.NX0020, alpha);
                Terminal(bd, 2, Modelo.NX0020, new ConfiguracionTerminalFenbenia { VersionFW = "1.00" });
                Terminal(bd, 3, Modelo.NX0340, new ConfiguracionNX0340 { VersionFW = "3.10" });
                Terminal(bd, 4, Modelo.RELES, null);
                Terminal(bd, 5, Modelo.CPP, null);
                REC_Recurso luz = new REC_Recurso { ID = 6, Nombre = "Luz", IDTipoRecurso = -171, IDRecursoPadre = 1 };
                luz.EscribirConfiguracion(new Luz_Pasillo_NX0171());
                bd.REC_Recursos.InsertOnSubmit(luz);
                bd.REC_EstadoConfiguracionRecursos.InsertOnSubmit(new REC_EstadoConfiguracionRecurso { IDRecurso = 6 });
                bd.SAT_ProgramacionActuals.InsertOnSubmit(new SAT_ProgramacionActual { IDRecurso = 1, IDParametro = 300, Valor = "5" });
                bd.SAT_ProgramacionActuals.InsertOnSubmit(new SAT_ProgramacionActual { IDRecurso = 6, IDParametro = 1, Valor = "1" });
                bd.SubmitChanges();
            }
        }

        /// <summary>
        /// The module must be shown in the container before its section 9001 can be opened. Calling
        /// this again returns a newly opened form, which the permission test relies on.
        /// </summary>
        Form Abrir()
        {
            _Entorno.Contenedor.MostrarModulo(_Entorno.Modulo);
            return _Entorno.Contenedor.AbrirApartado(_Entorno.Modulo, 9001);
        }

        /// <summary>
        /// Reads the editor from the form's private field of that name, such as "_GCFirmware".
        /// </summary>
        static GestorClase Gestor(Form v, string nombre)
        {
            return Entorno.Privado<GestorClase>(v, nombre);
        }

        // Presses a button field of one of the section's editors.
        static void Pulsar(Form v, string gestor, string campo)
        {
            // The field's Pulsar method is non-public, so it is called by reflection with empty
            // event arguments, as a click would.
            typeof(GestorClase.CampoBoton).GetMethod("Pulsar", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Gestor(v, gestor)[campo], new object[] { EventArgs.Empty });
        }

        // Presses a panel's button (new, delete), showing first the section's category that holds it.
        static void Pulsar(PGControlPanelGestion panel, int boton)
        {
            // The category that contains the panel is selected first so that its buttons are on
            // screen when clicked. Panels inside a dialog that is not a PGVentana are clicked
            // directly.
            PGVentana v = panel.FindForm() as PGVentana;
            if (v != null)
                v.SeleccionarCategoria(v.Categorias.First(c => c.Panel.Contains(panel)));
            ((Button)panel.Controls.OfType<FlowLayoutPanel>().First().Controls[boton]).PerformClick();
        }

        // The container's search that opens next lists every terminal offered and accepts these.
        void Buscar(params int[] ids)
        {
            // The hook clears itself before doing anything, so a search opened later in the same
            // test is not answered with these IDs by mistake.
            FBuscador.AlMostrar = b =>
            {
                FBuscador.AlMostrar = null;
                // The search runs before selection, so _Ofrecidos records everything offered, not
                // only the IDs picked.
                b.Buscar();
                _Ofrecidos = b.IDsMostrados;
                b.Seleccionar(ids);
                b.Aceptar();
            };
        }

        // Answers the next modal dialog: adds the terminals chosen in the container's search (with the
        // form's panel field "_PanelTerminales") and accepts.
        void ElegirTerminales(params int[] ids)
        {
            // Also one-shot. The search hook has to be armed before Nuevo is pressed, because
            // pressing it opens the search at once.
            PGDialogoModal.AlMostrar = d =>
            {
                PGDialogoModal.AlMostrar = null;
                Buscar(ids);
                // With no IDs the panel is left empty, so the section receives an accepted dialog
                // with no terminals chosen.
                if (ids.Length > 0)
                    Pulsar(Entorno.Privado<PGControlPanelGestion>(d.Control, "_PanelTerminales"), Nuevo);
                d.Aceptar();
                // If the form's validation refused to accept, the dialog is cancelled so that the
                // modal call returns and the test can continue.
                if (d.DialogResult != DialogResult.OK)
                    d.Cancelar();
            };
        }

        string Fichero(string nombre, byte[] datos)
        {
            // The returned path is what tests queue in _Entorno.Ficheros for the next load.
            string ruta = Path.Combine(_Carpeta, nombre);
            File.WriteAllBytes(ruta, datos);
            return ruta;
        }

        // A firmware image in the stand-in's layout (PAComun.Utilidades).
        static byte[] Imagen(Modelo tipo, byte mayor, byte menor, int programa, int overlay, bool valida = true)
        {
            // Layout: "FBTF" tag at 0, then type, major, minor and overlay flag at 4 to 7, program
            // length at 8, overlay length at 12, and checksum at 16, followed by the payload. For
            // example, programa 40 and overlay 8 give 68 bytes, and the loader is expected to
            // store 60 (header plus program) as firmware and 8 as overlay.
            byte[] d = new byte[20 + programa + overlay];
            Encoding.ASCII.GetBytes("FBTF").CopyTo(d, 0);
            new[] { (byte)tipo, mayor, menor, (byte)(overlay > 0 ? 1 : 0) }.CopyTo(d, 4);
            BitConverter.GetBytes((uint)programa).CopyTo(d, 8);
            BitConverter.GetBytes((uint)overlay).CopyTo(d, 12);
            // The checksum is the uint sum of the payload bytes. Starting at 1 instead of 0 makes
            // it one too large, which gives an image the loader must refuse.
            uint suma = valida ? 0u : 1u;
            for (int i = 20; i < d.Length; i++)
                suma += d[i] = (byte)(i * 7);
            BitConverter.GetBytes(suma).CopyTo(d, 16);
            return d;
        }

        static byte[] Cifrar(byte[] d)
        {
            // The first five bytes are kept as they are. Every later byte i is XORed with the low
            // byte of 0xA7 + 31*i, and the tests expect the loader to undo this and store the
            // plain image.
            return d.Select((b, i) => i < 5 ? b : (byte)(b ^ (0xA7 + 31 * i))).ToArray();
        }

        // One S-record: type, address of tamDireccion bytes, data, checksum.
        static string S(char tipo, int direccion, int tamDireccion, params byte[] datos)
        {
            // The count byte covers the address, the data and the checksum byte. For S('1',
            // 0x1000, 2, 1, 2, 3, 4) it is 2 + 4 + 1 = 7.
            List<byte> b = new List<byte> { (byte)(tamDireccion + datos.Length + 1) };
            // The address is written big-endian using tamDireccion bytes, so 0x1000 with two bytes
            // becomes 10 00.
            for (int i = tamDireccion - 1; i >= 0; i--)
                b.Add((byte)(direccion >> (8 * i)));
            b.AddRange(datos);
            // The checksum is the one's complement of the low byte of the sum of every byte
            // written so far. In the example, 7 + 0x10 + 0 + 1 + 2 + 3 + 4 = 0x21 gives 0xDE, so
            // the record is "S107100001020304DE".
            b.Add((byte)~b.Sum(x => x));
            return "S" + tipo + string.Concat(b.Select(x => x.ToString("X2")));
        }

        string S19(string nombre, byte mayor, byte menor)
        {
            // The S0 header ends with the version bytes, which the loader reads (2, 5 gives
            // 0x0205). The data at 0x1000 and 0x1004 is contiguous and is expected to merge into
            // one six-byte block, and 0x2000 starts a second block. S5 counts the three data
            // records, and S9 gives the start address.
            string[] lineas =
            {
                S('0', 0, 2, 0x41, 0x4C, mayor, menor),
                S('1', 0x1000, 2, 1, 2, 3, 4),
                S('1', 0x1004, 2, 5, 6),
                S('1', 0x2000, 2, 9),
                S('5', 3, 2),
                S('9', 0x1000, 2),
            };
            return Fichero(nombre, Encoding.ASCII.GetBytes(string.Join("\r\n", lineas)));
        }

        /// <summary>
        /// The order by resource and then parameter is fixed, so tests can compare the result with
        /// a literal sequence.
        /// </summary>
        static List<SAT_ProgramacionPendiente> Pendientes()
        {
            using (BDDataContext bd = new BDDataContext())
                return bd.SAT_ProgramacionPendientes.OrderBy(x => x.IDRecurso).ThenBy(x => x.IDParametro).ToList();
        }

        static string Ultimo()
        {
            // Messages are stored with their kind as a prefix ("Preguntar: ", "Informar: ",
            // "Error: ", "Avisar: "), which the assertions match. The result is null if nothing
            // has been shown.
            return PGMessageBox.Mensajes.LastOrDefault();
        }

        T Enviado<T>() where T : PGEvento
        {
            // Returns the latest recorded event of that type, or null when none has been sent,
            // which the refusal tests assert.
            return _Servidor.Eventos.OfType<T>().LastOrDefault();
        }

        [Fact]
        public void LaListaDeEstadoMuestraLoPendienteYEliminaLasFilasElegidas()
        {
            using (BDDataContext bd = new BDDataContext())
            {
                // Two parameter rows, plus the three update requests below, make the five status
                // rows expected once the section opens.
                bd.SAT_ProgramacionPendientes.InsertOnSubmit(new SAT_ProgramacionPendiente { IDRecurso = 1, IDParametro = 300, Valor = "60" });
                bd.SAT_ProgramacionPendientes.InsertOnSubmit(new SAT_ProgramacionPendiente { IDRecurso = 2, IDParametro = 400, Valor = "3" });
                bd.SubmitChanges();
            }
            // The server records these requests so that the section's status queries report them
            // as firmware, DataFlash and peripheral rows. The callbacks ignore any answer.
            _Servidor.EventoRecibido(new ActualizarFirmware { IDTerminales = new List<int> { 3 } }, r => { });
            _Servidor.EventoRecibido(new ActualizarDataFlash { IDTerminales = new List<int> { 2 } }, r => { });
            _Servidor.EventoRecibido(new ActualizarFirmwarePeriferico { IDTipoPeriferico = (int)Periferico.TipoPerifericoTerminalFenbenia.ALPHA, IDTerminales = new List<int> { 1 } }, r => { });

            Form v = Abrir();
            // Opening the section sends four status queries, one for each kind of status the list
            // shows.
            Assert.Equal(4, _Servidor.Eventos.Count(x => x.GetType().Name.StartsWith("ConsultarEstado")));
            DataGridView dgv = Entorno.Privado<DataGridView>(v, "_DGVEstado");
            Assert.Equal(5, dgv.Rows.Count);
            DataGridViewRow fila = dgv.Rows[0];
            // Row 0 is terminal 1's parameter 300. Its CIU "101" and serial "NS001" come from the
            // seed in Terminal.
            Assert.Equal(new object[] { "101", "NS001", "Parámetro 300", "60", true }, new[] { "Col_CIU", "Col_NSerie", "Col_Parametro", "Col_Valor", "Col_Eliminable" }.Select(c => fila.Cells[c].Value));
            Assert.Equal("0 %", dgv.Rows[2].Cells["Col_Progreso"].Value);

            // Here Nuevo selects every eliminable row, and all five are eliminable.
            Pulsar(Entorno.Privado<PGControlPanelGestion>(v, "_PanelEstado"), Nuevo);
            Assert.Equal(5, dgv.SelectedRows.Count);
            // Deleting removes the rows from the grid and the pending parameters from the
            // database. For the peripheral row it also sends a cancel event to the server.
            Pulsar(Entorno.Privado<PGControlPanelGestion>(v, "_PanelEstado"), Eliminar);
            Assert.Equal(0, dgv.Rows.Count);
            Assert.Empty(Pendientes());
            Assert.NotNull(Enviado<EliminarActualizacionFirmwarePeriferico>());
        }

        [Fact]
        public void SoloSonEliminablesLasFilasTerminadasOManualesQueNoSeEstanProgramando()
        {
            Form v = Abrir();
            PGIReceptorEventos seccion = (PGIReceptorEventos)v;
            RespuestaEstadoProgramacion r = new RespuestaEstadoProgramacion();
            // Each tuple is terminal, state and manual flag. Parameter i becomes row i, and the
            // firmware and DataFlash rows for terminal 3 follow as rows 6 and 7.
            var estados = new[]
            {
                (1, EstadoTeleprogramacion.Pendiente, false), (1, EstadoTeleprogramacion.Terminado_OK, false),
                (1, EstadoTeleprogramacion.Terminado_Error, false), (2, EstadoTeleprogramacion.Teleprogramando, true),
                (2, EstadoTeleprogramacion.Error, true), (99, EstadoTeleprogramacion.Teleprogramando, false),
            };
            for (int i = 0; i < estados.Length; i++)
                r.EstadoTeleprogramaciones.Add(new RespuestaEstadoProgramacion.EstadoTeleprogramacionTerminal { IDTerminal = estados[i].Item1, IDParametro = i, Valor = "1", Estado = estados[i].Item2, EsManual = estados[i].Item3 });
            seccion.ProcesarEvento(r);
            seccion.ProcesarEvento(new RespuestaEstadoFirmware { ListaEstadoFirmware = { new RespuestaEstadoFirmware.EstadoFirmware { IDTerminal = 3, Estado = EstadoTeleprogramacion.Teleprogramando, Porcentaje = 40 } } });
            seccion.ProcesarEvento(new RespuestaEstadoDataFlash { ListaEstadoDataFlash = { new RespuestaEstadoDataFlash.EstadoDataFlash { IDTerminal = 3, Estado = EstadoTeleprogramacion.Pendiente } } });
            DataGridView dgv = Entorno.Privado<DataGridView>(v, "_DGVEstado");
            // The expected flags follow the section's rule row by row. For example, terminal 2 in
            // Teleprogramando (row 3) is false even though it is manual, while manual Error (row
            // 4) is true.
            Assert.Equal(new object[] { false, true, true, false, true, true, false, true }, dgv.Rows.Cast<DataGridViewRow>().Select(f => f.Cells["Col_Eliminable"].Value));
            Pulsar(Entorno.Privado<PGControlPanelGestion>(v, "_PanelEstado"), Nuevo);
            // Nuevo selects exactly the rows flagged true, which are indexes 1, 2, 4, 5 and 7.
            Assert.Equal(new[] { 1, 2, 4, 5, 7 }, dgv.SelectedRows.Cast<DataGridViewRow>().Select(f => f.Index).OrderBy(i => i));
            // The lambda captures the variable v, so after v is reassigned below it reads the
            // newly opened form.
            Func<bool> puedeEliminar = () => Entorno.Privado<PGControlPanelGestion>(v, "_PanelEstado").Controls.OfType<FlowLayoutPanel>().First().Controls[Eliminar].Enabled;
            Assert.True(puedeEliminar());

            // Without delete permission on the section, selecting eliminable rows leaves delete disabled.
            _Entorno.Contenedor.Sesion.PermisoApartado[_Entorno.Contenedor.Sesion.Apartados.Single(a => a.ID == 9001)].Eliminar = false;
            // The permission is read when the section opens, so the form is reopened and the same
            // status response is replayed.
            v = Abrir();
            ((PGIReceptorEventos)v).ProcesarEvento(r);
            Pulsar(Entorno.Privado<PGControlPanelGestion>(v, "_PanelEstado"), Nuevo);
            Assert.False(puedeEliminar());
        }

        [Fact]
        public void ElFirmwareDelTerminalSeCargaYSeEnviaALosTerminalesElegidos()
        {
            Form v = Abrir();
            // A plain image with an 8-byte overlay. The confirmation message shows its version as
            // "2.05", built from major 2 and minor 5.
            _Entorno.Ficheros.Enqueue(Fichero("nx0020.bin", Imagen(Modelo.NX0020, 2, 5, 40, 8)));
            Pulsar(v, "_GCFirmware", "CargarFirmware");
            Assert.Contains("2.05", PGMessageBox.Mensajes[0]);
            SAT_Firmware fw;
            using (BDDataContext bd = new BDDataContext())
                fw = bd.SAT_Firmwares.Single();
            // The type, version, stored firmware and overlay sizes (60 and 8, as traced in Imagen)
            // and the load date are checked in a single string.
            Assert.Equal("3 2.05 60 8 True", fw.IDTipoTerminal + " " + fw.Version + " " + fw.Firmware.Length + " " + fw.Overlay.Length + " " + fw.FechaCarga.HasValue);

            // An encrypted .fw, then an encrypted .bin, replace it after asking and are stored decrypted.
            foreach (var (nombre, menor) in new[] { ("nx0020.fw", 6), ("cifrado.bin", 7) })
            {
                PGMessageBox.Mensajes.Clear();
                _Entorno.Ficheros.Enqueue(Fichero(nombre, Cifrar(Imagen(Modelo.NX0020, 2, (byte)menor, 40, 0))));
                Pulsar(v, "_GCFirmware", "CargarFirmware");
                Assert.StartsWith("Preguntar: ", PGMessageBox.Mensajes[0]);
                // When replacing, the question names the version already stored, which is the
                // previous iteration's minor (2.05, then 2.06).
                Assert.Contains("2.0" + (menor - 1), PGMessageBox.Mensajes[0]);
                using (BDDataContext bd = new BDDataContext())
                    fw = bd.SAT_Firmwares.Single();
                Assert.Equal("2.0" + menor, fw.Version);
                Assert.Null(fw.Overlay);
                // The image had no overlay, so Overlay is null, and the stored firmware equals the
                // unencrypted image.
                Assert.Equal(Imagen(Modelo.NX0020, 2, (byte)menor, 40, 0), fw.Firmware.ToArray());
            }

            // The search that this dialog opens must offer terminal 2, an NX0020 matching the
            // loaded firmware's type.
            ElegirTerminales(2);
            Pulsar(v, "_GCFirmware", "ActualizarFirmware");
            Assert.Equal(new[] { 2 }, Enviado<ActualizarFirmware>().IDTerminales);
            Assert.StartsWith("Informar: ", Ultimo());
        }

        [Fact]
        public void ElFirmwareSeRechazaSiNoEsDelTipoONoEsValido()
        {
            Form v = Abrir();
            // Loads an image of the wrong type, one whose checksum is off by one, and plain text.
            // Each must give one message and store nothing.
            _Entorno.Ficheros.Enqueue(Fichero("nx0340.bin", Imagen(Modelo.NX0340, 1, 0, 16, 0)));
            _Entorno.Ficheros.Enqueue(Fichero("roto.bin", Imagen(Modelo.NX0020, 1, 0, 16, 0, false)));
            _Entorno.Ficheros.Enqueue(Fichero("texto.fw", Encoding.ASCII.GetBytes("no es un firmware")));
            for (int i = 0; i < 3; i++)
                Pulsar(v, "_GCFirmware", "CargarFirmware");
            Assert.Equal(3, PGMessageBox.Mensajes.Count);
            Assert.StartsWith("Error: ", PGMessageBox.Mensajes[0]);
            Assert.EndsWith(" NX0020", PGMessageBox.Mensajes[0]);
            Assert.Contains("no contiene un firmware válido", PGMessageBox.Mensajes[1]);
            Assert.Contains("no corresponde al tipo", PGMessageBox.Mensajes[2]);
            using (BDDataContext bd = new BDDataContext())
                Assert.Empty(bd.SAT_Firmwares);

            // Updating: no terminal of the type installed, then none chosen.
            Gestor(v, "_GCFirmware")["IDTipoTerminalFirmware"].Valor = (int)Modelo.TITANIUM;
            Pulsar(v, "_GCFirmware", "ActualizarFirmware");
            Assert.Contains("No hay ningún terminal instalado", Ultimo());
            Gestor(v, "_GCFirmware")["IDTipoTerminalFirmware"].Valor = (int)Modelo.NX0340;
            // The dialog is accepted with no terminals, so no ActualizarFirmware event may be
            // recorded.
            ElegirTerminales();
            Pulsar(v, "_GCFirmware", "ActualizarFirmware");
            Assert.Contains("No ha seleccionado ningún terminal", Ultimo());
            Assert.Null(Enviado<ActualizarFirmware>());
        }

        [Fact]
        public void LaDataFlashSeGuardaTalCualYSeEnvia()
        {
            Form v = Abrir();
            // DataFlash is stored per terminal type in the same SAT_Firmwares row, here for
            // NX0340.
            Gestor(v, "_GCDataFlash")["IDTipoTerminalDataFlash"].Valor = (int)Modelo.NX0340;
            _Entorno.Ficheros.Enqueue(Fichero("df.bin", new byte[] { 1, 2, 3 }));
            _Entorno.Ficheros.Enqueue(Fichero("df2.bin", new byte[] { 4, 5 }));
            Pulsar(v, "_GCDataFlash", "CargarDataFlash");
            Pulsar(v, "_GCDataFlash", "CargarDataFlash");
            // The second load finds existing DataFlash and asks before replacing it. The bytes are
            // stored exactly as read, with no header checks.
            Assert.StartsWith("Preguntar: ", PGMessageBox.Mensajes[1]);
            using (BDDataContext bd = new BDDataContext())
                Assert.Equal(new byte[] { 4, 5 }, bd.SAT_Firmwares.Single(x => x.IDTipoTerminal == (int)Modelo.NX0340).DataFlash.ToArray());

            ElegirTerminales(3);
            Pulsar(v, "_GCDataFlash", "ActualizarDataFlash");
            Assert.Equal(new[] { 3 }, Enviado<ActualizarDataFlash>().IDTerminales);
        }

        [Fact]
        public void ElFirmwareDelPerifericoSeLeeDeS19YSeEnviaALosTerminalesConEsePeriferico()
        {
            Form v = Abrir();
            GestorClase gc = Gestor(v, "_GCPerifericos");
            // DESCONOCIDO is refused before any file is taken from the queue, and the message
            // names the type.
            gc["TipoPeriferico"].Valor = (int)Periferico.TipoPerifericoTerminalFenbenia.DESCONOCIDO;
            Pulsar(v, "_GCPerifericos", "CargarFirmware");
            Assert.Contains("DESCONOCIDO", Ultimo());

            gc["TipoPeriferico"].Valor = (int)Periferico.TipoPerifericoTerminalFenbenia.ALPHA;
            // Each peripheral load takes two queued files: the firmware S19 and then its updater
            // (.upd). Both are parsed and stored together as one serialised
            // FirmwareDispositivoFenbenia.
            _Entorno.Ficheros.Enqueue(S19("alpha.s19", 2, 5));
            _Entorno.Ficheros.Enqueue(S19("alpha.upd", 1, 0));
            Pulsar(v, "_GCPerifericos", "CargarFirmware");
            Assert.Contains("2.05", PGMessageBox.Mensajes[1]);
            FirmwareDispositivoFenbenia f;
            using (BDDataContext bd = new BDDataContext())
                f = (FirmwareDispositivoFenbenia)PGObjetoSerializableXML.Deserializar(typeof(FirmwareDispositivoFenbenia), bd.SAT_FirmwareDispositivos.Single(x => x.IDTipoDispositivo == (int)Periferico.TipoPerifericoTerminalFenbenia.ALPHA).Firmware.ToString());
            Assert.Equal(0x0205, f.Firmware.Version);
            Assert.Equal(new uint[] { 0x1000, 0x2000 }, f.Firmware.Bloques.Select(b => b.Direccion));
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, f.Firmware.Bloques[0].Datos);
            Assert.Equal(0x0100, f.Updater.Version);

            // A new version asks first; a damaged S19 is refused with its error.
            _Entorno.Ficheros.Enqueue(S19("alpha2.s19", 2, 7));
            _Entorno.Ficheros.Enqueue(S19("alpha2.upd", 1, 0));
            Pulsar(v, "_GCPerifericos", "CargarFirmware");
            Assert.Contains("2.05", PGMessageBox.Mensajes[3]);
            Assert.Contains("2.07", PGMessageBox.Mensajes[3]);
            // Inserting an F after "S1" corrupts the record's count and hex layout, so parsing
            // must fail with an error message.
            _Entorno.Ficheros.Enqueue(Fichero("roto.s19", Encoding.ASCII.GetBytes(S('1', 0x1000, 2, 1, 2).Replace("S1", "S1F"))));
            Pulsar(v, "_GCPerifericos", "CargarFirmware");
            Assert.StartsWith("Error: ", Ultimo());

            ElegirTerminales(1);
            Pulsar(v, "_GCPerifericos", "ActualizarFirmware");
            // Only terminal 1 has an ALPHA peripheral, so it is the only terminal the search
            // offers.
            Assert.Equal(new[] { 1 }, _Ofrecidos);
            Assert.Equal(1, Enviado<ActualizarFirmwarePeriferico>().IDTipoPeriferico);
            Assert.Equal(new[] { 1 }, Enviado<ActualizarFirmwarePeriferico>().IDTerminales);
        }

        [Fact]
        public void LosParametrosGlobalesSeCarganDeXcfgYSeModificanYProgramanEnLosTerminales()
        {
            Form v = Abrir();
            string xcfg = Path.Combine(_Carpeta, "globales.xcfg");
            using (StreamWriter w = new StreamWriter(xcfg))
                new XmlSerializer(typeof(List<Configuracion.ParConfig>)).Serialize(w, new List<Configuracion.ParConfig> { new Configuracion.ParConfig(300, "90"), new Configuracion.ParConfig(401, "2") });
            _Entorno.Ficheros.Enqueue(xcfg);
            Pulsar(v, "_GCParamsGlobales", "CargarParamsGlobales");
            Assert.StartsWith("Informar: ", Ultimo());
            using (BDDataContext bd = new BDDataContext())
                Assert.Equal(new[] { "3:300=90", "3:401=2" }, bd.SAT_ParametroGlobals.OrderBy(x => x.IDParametro).Select(x => x.IDTipoTerminal + ":" + x.IDParametro + "=" + x.Valor));
            // A file that is not a parameters file is reported, not loaded.
            _Entorno.Ficheros.Enqueue(Fichero("roto.xcfg", Encoding.ASCII.GetBytes("no es un fichero de parámetros")));
            Pulsar(v, "_GCParamsGlobales", "CargarParamsGlobales");
            Assert.StartsWith("Avisar: Error cargando el fichero: ", Ultimo());

            GestorClase editor = null;
            // The editor dialog changes TonosDescolgar to 4 and accepts. The assertions show that
            // this field is parameter 401.
            PGDialogoModal.AlMostrar = d =>
            {
                editor = (GestorClase)d.Control;
                editor["TonosDescolgar"].Valor = 4;
                d.Aceptar();
            };
            Pulsar(v, "_GCParamsGlobales", "ParamsGlobales");
            // The global editor omits per-terminal fields such as the terminal and zone names, and
            // a column break is placed before the 40Telefonia group.
            Assert.DoesNotContain(editor.Configuracion, c => c.Nombre == "NombreTerminal" || c.Nombre == "NombreZona1" || c.Nombre == "20Zonas");
            Assert.IsType<GestorClase.CampoSaltoColumna>(editor.Configuracion[editor.Configuracion.IndexOf(editor["40Telefonia"]) - 1]);
            Assert.Contains(PGMessageBox.Mensajes, m => m.StartsWith("Preguntar: "));
            using (BDDataContext bd = new BDDataContext())
                Assert.Equal(new[] { "90", "4" }, bd.SAT_ParametroGlobals.Where(x => x.IDParametro == 300 || x.IDParametro == 401).OrderBy(x => x.IDParametro).Select(x => x.Valor));
            List<SAT_ProgramacionPendiente> p = Pendientes();
            // The changed parameter 401 is queued for both NX0020 terminals, 1 and 2. Parameter
            // 300 is unchanged, so it is not queued, and no parameter below 200 is queued.
            Assert.Equal(new[] { 1, 2 }, p.Where(x => x.IDParametro == 401 && x.Valor == "4").Select(x => x.IDRecurso));
            Assert.DoesNotContain(p, x => x.IDParametro == 300 || x.IDParametro < 200);

            // Loading a file is only for NX0020.
            Gestor(v, "_GCTipoTerminal")["TipoTerminal"].Valor = (int)Modelo.NX0340;
            Pulsar(v, "_GCParamsGlobales", "CargarParamsGlobales");
            Assert.Contains("FENBENIA", Ultimo());
        }

        [Fact]
        public void SinTipoDeTerminalNoSePuedenUsarLosParametrosGlobalesNiLaTeleprogramacion()
        {
            Form v = Abrir();
            // The combo box is the private Editor field declared on GestorClase.Campo, so the
            // declaring type is passed for the lookup.
            ComboBox tipos = Entorno.Privado<ComboBox>(Gestor(v, "_GCTipoTerminal")["TipoTerminal"], "Editor", typeof(GestorClase.Campo));
            // Index 0 means no type is selected, which must disable both editors that depend on a
            // type.
            tipos.SelectedIndex = 0;
            Assert.False(Gestor(v, "_GCParamsGlobales").Enabled || Gestor(v, "_GCTeleprogramar").Enabled);
            tipos.SelectedItem = tipos.Items.Cast<ParCombo>().First(p => Equals(p.Valor, (int)Modelo.NX0020));
            Assert.True(Gestor(v, "_GCParamsGlobales").Enabled && Gestor(v, "_GCTeleprogramar").Enabled);
        }

        // Opens FTeleprogramacion for the type and lets the test drive it.
        void Teleprogramar(Form v, Modelo tipo, Action<PGDialogoModal, FTeleprogramacion, GestorClase> pasos)
        {
            // The type chosen in _GCTipoTerminal decides which parameters the teleprogramming form
            // offers.
            Gestor(v, "_GCTipoTerminal")["TipoTerminal"].Valor = (int)tipo;
            PGDialogoModal.AlMostrar = d =>
            {
                PGDialogoModal.AlMostrar = null;
                FTeleprogramacion ft = (FTeleprogramacion)d.Control;
                // The steps receive the dialog, the form and its parameter editor, and they accept
                // the dialog themselves when they want to.
                pasos(d, ft, Entorno.Privado<GestorClase>(ft, "_GCParametros"));
                // If the steps left the dialog unaccepted, it is cancelled so the modal call
                // returns.
                if (d.DialogResult != DialogResult.OK)
                    d.Cancelar();
            };
            Pulsar(v, "_GCTeleprogramar", "Teleprogramacion");
        }

        void AñadirTerminal(FTeleprogramacion ft, int id)
        {
            // The search hook must be armed before Nuevo opens the search.
            Buscar(id);
            Pulsar(Entorno.Privado<PGControlPanelGestion>(ft, "_PanelTerminales"), Nuevo);
        }

        [Fact]
        public void LaTeleprogramacionProgramaLosParametrosMarcadosEnLosTerminales()
        {
            Form v = Abrir();
            Teleprogramar(v, Modelo.RELES, (d, ft, gc) =>
            {
                // Reiniciar is a label field with no value, so marking it queues the parameter
                // with an empty value.
                Assert.IsType<GestorClase.CampoEtiqueta>(gc["Reiniciar"]);
                gc.Marcar("Reiniciar", true);
                gc.Marcar("VolumenAltavoz", true);
                gc["VolumenAltavoz"].Valor = 7;
                AñadirTerminal(ft, 4);
                d.Aceptar();
            });
            // From the asserted rows, Reiniciar is parameter 1 with an empty value and
            // VolumenAltavoz is parameter 40 with value 7, both for terminal 4.
            Assert.Equal(new[] { "4:1=", "4:40=7" }, Pendientes().Select(x => x.IDRecurso + ":" + x.IDParametro + "=" + x.Valor));
        }

        [Fact]
        public void LaTeleprogramacionSeRechazaSinMarcasSinTerminalesOFueraDeRango()
        {
            Form v = Abrir();
            Teleprogramar(v, Modelo.CPP, (d, ft, gc) =>
            {
                // The CPP parameter set has no ModoProgramacion field.
                Assert.DoesNotContain(gc.Configuracion, c => c.Nombre == "ModoProgramacion");
                d.Aceptar();
                // Checks run in order: no marked parameter, then no terminal, then field ranges.
                // Each failed accept leaves the dialog open for the next attempt.
                Assert.Contains("ningún parámetro", Ultimo());
                gc.Marcar("VolumenAltavoz", true);
                d.Aceptar();
                Assert.Contains("ningún terminal", Ultimo());
                AñadirTerminal(ft, 5);
                gc["VolumenAltavoz"].Valor = 11;
                d.Aceptar();
                // Only the error's first line is compared, whatever line ending separates it from
                // the rest.
                Assert.Equal("El valor debe estar entre 0 y 10.", gc["VolumenAltavoz"].Error?.Split('\n')[0].Split('\r')[0]);
                Assert.NotEqual(DialogResult.OK, d.DialogResult);
            });
            Assert.Empty(Pendientes());
        }

        [Fact]
        public void LaSincronizacionReconfiguraLosTerminalesYSusHijos()
        {
            Form v = Abrir();
            Pulsar(v, "_GCSincronizacion", "Sincronizacion");
            // Without any global parameters for the type, synchronisation refuses and says so.
            Assert.Contains("parámetros globales", Ultimo());

            using (BDDataContext bd = new BDDataContext())
            {
                // Parameters 100 to 118 are below 200, so they must not be queued. Only 300 and
                // 400 become pending for terminal 1.
                foreach (int id in new[] { 100, 101, 111, 118, 300, 400 })
                    bd.SAT_ParametroGlobals.InsertOnSubmit(new SAT_ParametroGlobal { IDTipoTerminal = (int)Modelo.NX0020, IDParametro = id, Valor = "1" });
                bd.SubmitChanges();
            }
            ElegirTerminales(1);
            Pulsar(v, "_GCSincronizacion", "Sincronizacion");
            Assert.StartsWith("Informar: ", Ultimo());
            Assert.Equal(new[] { "1:300", "1:400" }, Pendientes().Select(x => x.IDRecurso + ":" + x.IDParametro));
            using (BDDataContext bd = new BDDataContext())
            {
                // Synchronising clears the recorded current programming, including the seeded rows
                // for terminal 1 and its light.
                Assert.Empty(bd.SAT_ProgramacionActuals);
                // The terminal and its child light 6 are both marked as new, with zone and
                // configuration changes, so that they get reconfigured.
                Assert.Equal(new[] { 1, 6 }, bd.REC_EstadoConfiguracionRecursos.Where(x => x.Nuevo && x.CambioZona && x.CambioConfiguracion).Select(x => x.IDRecurso).OrderBy(x => x));
                // Once both NX0020 terminals are deleted, no terminal of the type remains
                // installed to synchronise.
                bd.REC_Recursos.DeleteOnSubmit(bd.REC_Recursos.Single(x => x.ID == 1));
                bd.REC_Recursos.DeleteOnSubmit(bd.REC_Recursos.Single(x => x.ID == 2));
                bd.SubmitChanges();
            }
            Pulsar(v, "_GCSincronizacion", "Sincronizacion");
            Assert.Contains("No hay ningún terminal instalado", Ultimo());
        }
    }
}
