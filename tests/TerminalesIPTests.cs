/*
 * Drives the IP terminals section of the client container through its private controls, then
 * checks what it stored in the database, which messages it showed and which events it sent. The
 * constructor seeds device types, resource types and four resources, installs a recording event
 * server and opens section 9003. Dispose tears the environment down and removes the temp folder.
 * Helpers reach private fields by reflection and pick combo items by exact text. They also queue
 * firmware files for the file dialog and script the search dialog through FBuscador.AlMostrar.
 * Tests read results back through Leer, PGMessageBox.Mensajes and _Servidor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BD;
using PAComun;
using PAComun.Clases;
using PAComun.ConfiguracionRecursosXML;
using PAComun.ServicioTelefonia;
using PGNucleo;
using PGNucleo.PGFContenedorCliente;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The IP terminals section (9003) as the container opens it: firmware per device type, parameter
    /// programming and the terminal list with its context menu.
    /// </summary>
    public class TerminalesIPTests : IDisposable
    {
        /// <summary>
        /// A GUID makes the folder unique to each instance, so repeated or parallel runs never
        /// share firmware files. The constructor creates it and Dispose deletes it recursively.
        /// </summary>
        readonly string _Carpeta = Path.Combine(Path.GetTempPath(), "TerminalesIPTests_" + Guid.NewGuid().ToString("N"));
        readonly Entorno _Entorno = new Entorno();
        /// <summary>
        /// Receives every event the section sends. Tests read the events back in order through
        /// Eventos, or filtered by type through De&lt;T&gt;().
        /// </summary>
        readonly Grabador _Servidor = new Grabador();
        /// <summary>
        /// The form returned by AbrirApartado. Control&lt;T&gt; looks up its private fields here.
        /// </summary>
        readonly Form _Seccion;

        // Each test starts with the data below and the section open in the container, behind the licence.
        public TerminalesIPTests()
        {
            // The folder must exist before Firmware writes image files into it.
            Directory.CreateDirectory(_Carpeta);
            Datos();
            // The server is set before the module and section open, so the section's first event
            // is recorded too; the terminal-list test expects Eventos[0] to be
            // ConsultarEstadoTeleprogramacion.
            _Entorno.Contenedor.ServidorEventos = _Servidor;
            _Entorno.Contenedor.MostrarModulo(_Entorno.Modulo);
            _Seccion = _Entorno.Contenedor.AbrirApartado(_Entorno.Modulo, 9003);
            // Runs any messages queued on the UI loop while the section opened, so the first
            // assertion sees the finished state.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // The environment is disposed before the folder is deleted recursively.
            _Entorno.Dispose();
            Directory.Delete(_Carpeta, true);
        }

        // Device types 5-11, IP terminal types -500 and -516 with the call button -520 under both, and the
        // resources: two terminals of -500 (the first with a call button) and one of -516.
        static void Datos()
        {
            // Types and the zone are submitted in their own context first, so the resources
            // inserted in the second context refer to rows that already exist.
            using (BDDataContext dc = new BDDataContext())
            {
                // IDs are assigned in array order starting at 5, so NX0500 is 5 and NX0516 is 10;
                // these match the type bytes the firmware tests put in their images.
                string[] nombres = { "NX0500", "NX0501", "NX0502", "NX0503", "NX0504", "NX0516", "NX0517" };
                for (int i = 0; i < nombres.Length; i++)
                    dc.SAT_TipoDispositivos.InsertOnSubmit(new SAT_TipoDispositivo { ID = 5 + i, Nombre = nombres[i] });
                // Negating the id gives the names, e.g. -500 yields Referencia "Terminal IP 500"
                // and ClaseXML "TerminalIP_500".
                foreach (int id in new[] { -500, -516 })
                {
                    dc.REC_TipoRecursos.InsertOnSubmit(new REC_TipoRecurso { ID = id, Referencia = "Terminal IP " + -id, ClaseXML = "TerminalIP_" + -id });
                    // Makes -520 a child type of each IP terminal type.
                    dc.REC_TipoRecurso_TipoRecursoPadres.InsertOnSubmit(new REC_TipoRecurso_TipoRecursoPadre { IDTipoRecurso = -520, IDTipoRecursoPadre = id });
                }
                dc.REC_TipoRecursos.InsertOnSubmit(new REC_TipoRecurso { ID = -520, Referencia = "Pulsador IP", ClaseXML = "PulsadorIP" });
                dc.PLA_Zonas.InsertOnSubmit(new PLA_Zona { ID = 1, Nombre = "Planta 1" });
                dc.SubmitChanges();
            }
            using (BDDataContext dc = new BDDataContext())
            {
                Recurso(dc, 1, -500, "IPA", new TerminalIP_500 { DireccionIP = "192.0.2.11", DireccionMAC = "MAC1" }, null);
                Recurso(dc, 2, -500, "IPB", new TerminalIP_500 { DireccionIP = "192.0.2.12", DireccionMAC = "MAC2" }, null);
                Recurso(dc, 3, -516, "IPC", new TerminalIP_516 { DireccionIP = "192.0.2.13", DireccionMAC = "MAC3" }, null);
                // Resource 4 is a call button whose parent is terminal 1.
                Recurso(dc, 4, -520, "PUL", new PulsadorIP(), 1);
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// Serializes the configuration into the resource and queues the insert, but the caller
        /// must call SubmitChanges. Every resource is in zone 1 and named "Terminal " plus its
        /// serial, e.g. "Terminal IPA".
        /// </summary>
        static void Recurso(BDDataContext dc, int id, int tipo, string nserie, ConfiguracionRecursoXML config, int? padre)
        {
            REC_Recurso r = new REC_Recurso { ID = id, Nombre = "Terminal " + nserie, NSerie = nserie, IDTipoRecurso = tipo, IDZona = 1, IDRecursoPadre = padre };
            r.EscribirConfiguracion(config);
            dc.REC_Recursos.InsertOnSubmit(r);
        }

        T Control<T>(string nombre)
        {
            return Campo<T>(_Seccion, nombre);
        }

        /// <summary>
        /// Walks from the runtime type up the BaseType chain, because GetField with Instance does
        /// not return private fields declared in a base class. Throws ArgumentException carrying
        /// the name when no level declares the field, and the cast fails if the field is not a T.
        /// </summary>
        static T Campo<T>(object o, string nombre)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(nombre, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new ArgumentException(nombre);
        }

        // An IP firmware image (layout at the top of stubs/PAComun/Utilidades.cs) for this device type and
        // version, written to a temp file with this name.
        string Firmware(string nombre, byte tipo, byte mayor, byte menor)
        {
            // Builds a 20-byte header followed by the program. With these four bytes the file is
            // 24 bytes long, with length 4 and checksum 1+2+3+4 = 10.
            byte[] programa = { 1, 2, 3, 4 };
            byte[] datos = new byte[20 + programa.Length];
            // The four ASCII bytes go at offset 0, then type, major and minor at offsets 4-6. Byte
            // 7 and bytes 12-15 stay zero.
            Encoding.ASCII.GetBytes("FBIP").CopyTo(datos, 0);
            datos[4] = tipo;
            datos[5] = mayor;
            datos[6] = menor;
            // BitConverter writes the uint in the machine's byte order.
            BitConverter.GetBytes((uint)programa.Length).CopyTo(datos, 8);
            // The checksum is the plain sum of the program bytes.
            BitConverter.GetBytes((uint)programa.Sum(b => b)).CopyTo(datos, 16);
            programa.CopyTo(datos, 20);
            string fichero = Path.Combine(_Carpeta, nombre);
            File.WriteAllBytes(fichero, datos);
            return fichero;
        }

        static void Pulsar(Control panel, string boton)
        {
            Campo<Button>(panel, boton).PerformClick();
        }

        // Chooses the item with this text (null: none).
        static void Elegir(ComboBox combo, string texto)
        {
            // FindStringExact returns -1 for unknown text, so the assertion catches a misspelt
            // item. Null clears the selection, which the refusal tests use to leave type or
            // parameter unchosen.
            combo.SelectedIndex = texto == null ? -1 : combo.FindStringExact(texto);
            Assert.True(texto == null || combo.SelectedIndex >= 0, texto);
        }

        static T Leer<T>(int idRecurso) where T : ConfiguracionRecursoXML
        {
            // A fresh context reads what the section actually submitted rather than entities
            // cached by an earlier context.
            using (BDDataContext dc = new BDDataContext())
                return (T)dc.REC_Recursos.First(x => x.ID == idRecurso).LeerConfiguracion();
        }

        // Chooses type, parameter and value in the parameter programming category and presses "Teleprogramar".
        void Teleprogramar(string tipo, string parametro, string valor)
        {
            Elegir(Control<ComboBox>("_CBTipoDisp"), tipo);
            Elegir(Control<ComboBox>("_CBParam"), parametro);
            ComboBox valores = Control<ComboBox>("_CBValor");
            // The value combo is shown only for parameters with a fixed list of values
            // (enumerations and booleans in these tests). Any other parameter takes its value in
            // the text box.
            if (valores.Visible)
                Elegir(valores, valor);
            else
                Control<TextBox>("_EValor").Text = valor;
            Control<Button>("_BTeleprogramar").PerformClick();
        }

        // Adds these resources to the terminal (or peripheral) grid through the search dialog; returns the
        // ids the dialog offered.
        List<int> Añadir(string panel, params int[] ids)
        {
            // Stays null if no search dialog was shown.
            List<int> mostrados = null;
            // The hook runs while the dialog is open, inside the button click below. It captures
            // the offered ids before selecting, so the return value reflects the dialog's filter
            // rather than the selection.
            FBuscador.AlMostrar = b =>
            {
                b.Buscar();
                mostrados = b.IDsMostrados;
                b.Seleccionar(ids);
                b.Aceptar();
            };
            Pulsar(Control<Control>(panel), "_Nuevo");
            // Cleared so a later dialog in the same test is not scripted by this lambda.
            FBuscador.AlMostrar = null;
            return mostrados;
        }

        static void SeleccionarFila(DataGridView rejilla, int fila)
        {
            // Clearing first leaves exactly one row selected.
            rejilla.ClearSelection();
            rejilla.Rows[fila].Selected = true;
        }

        [Fact]
        public void FirmwarePorTipoDeDispositivoYActualizacionDeLosTerminalesDelTipo()
        {
            ((PGVentanaCliente)_Seccion).SeleccionarCategoria(((PGVentanaCliente)_Seccion).Categorias[1]);
            DataGridView rejilla = Control<DataGridView>("_DGVFirmware");
            Control panel = Control<Control>("_PanelFirmware");
            // The grid lists the device types in id order.
            Assert.Equal(new[] { "NX0500", "NX0501", "NX0502", "NX0503", "NX0504", "NX0516", "NX0517" }, rejilla.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));

            // First load of NX0500, then a newer image replaces it after the question.
            SeleccionarFila(rejilla, 0);
            // Ficheros supplies the file chosen in the open dialog, one entry per press. Type byte
            // 5 is NX0500, and major 2 with minor 5 is shown as "2.05".
            _Entorno.Ficheros.Enqueue(Firmware("update_NX0500.bin", 5, 2, 5));
            Pulsar(panel, "_Extra1");
            // A .fw extension is accepted as well as .bin; version 2.6 replaces 2.05 after the
            // confirmation question.
            _Entorno.Ficheros.Enqueue(Firmware("update_NX0500.fw", 5, 2, 6));
            Pulsar(panel, "_Extra1");
            Assert.Contains("Preguntar: Se va a sustituir la versión 2.05 del firmware por la versión 2.06. ¿Desea continuar?", PGMessageBox.Mensajes);
            Assert.Equal("2.06", rejilla.Rows[0].Cells["Version"].Value);
            Assert.NotEqual("", rejilla.Rows[0].Cells["FechaCarga"].Value);

            // A second device type, NX0516.
            SeleccionarFila(rejilla, 5);
            _Entorno.Ficheros.Enqueue(Firmware("update_NX0516.bin", 10, 1, 0));
            Pulsar(panel, "_Extra1");
            Assert.Equal("1.00", rejilla.Rows[5].Cells["Version"].Value);
            using (BDDataContext dc = new BDDataContext())
                Assert.Equal(new[] { "5:2.06", "10:1.00" }, dc.SAT_Firmwares.ToList().OrderBy(x => x.IDTipoTerminal).Select(x => x.IDTipoTerminal + ":" + x.Version));
            // Each load raises one event; a first load has an empty old version.
            Assert.Equal(new[] { "5 NX0500 '' 2.05", "5 NX0500 '2.05' 2.06", "10 NX0516 '' 1.00" }, _Servidor.De<Eventos.PGEvento_NuevoFirmware>().Select(x => x.IDTipoDispositivo + " " + x.TipoDispositivo + " '" + x.VersionAntigua + "' " + x.VersionNueva));

            // Extra button 2 offers the IP terminals of the row's resource type (NX0516: -516).
            List<int> ofrecidos = null;
            // Only resource 3 has type -516, so the dialog offers just that terminal.
            FBuscador.AlMostrar = b =>
            {
                ofrecidos = b.IDsMostrados;
                b.Seleccionar(3);
                b.Aceptar();
            };
            Pulsar(panel, "_Extra2");
            Assert.Equal(new[] { 3 }, ofrecidos);
            // Exactly one update order is sent, addressed to the selected terminal and marked as
            // an IP device.
            ActualizarFirmware a = _Servidor.De<ActualizarFirmware>().Single();
            Assert.Equal(new[] { 3 }, a.IDTerminales);
            Assert.True(a.EsDispositivoIP);
        }

        [Theory]
        [InlineData("update_NX0501.bin", 6, "Avisar: El fichero de firmware seleccionado no se puede cargar en los dispositivos del tipo")]
        [InlineData("firmware_NX0500.bin", 5, "Avisar: El fichero de firmware seleccionado no se puede cargar en los dispositivos del tipo")]
        [InlineData("update_NX0500.bin", 0, "Avisar: El fichero seleccionado no contiene un firmware válido")]
        public void ElFirmwareSeRechazaSiElNombreNoEsElDelTipoOElContenidoNoEsUnaImagenIP(string nombre, byte tipo, string mensaje)
        {
            ((PGVentanaCliente)_Seccion).SeleccionarCategoria(((PGVentanaCliente)_Seccion).Categorias[1]);
            SeleccionarFila(Control<DataGridView>("_DGVFirmware"), 0);
            string fichero = Firmware(nombre, tipo, 2, 5);
            // The zero-type case overwrites the image with plain text, so the content check fails
            // where the other cases fail on the name. Row 0 is NX0500, which the first two cases'
            // names do not match.
            if (tipo == 0)
                File.WriteAllText(fichero, "no es una imagen");
            _Entorno.Ficheros.Enqueue(fichero);
            Pulsar(Control<Control>("_PanelFirmware"), "_Extra1");
            // A rejected file shows exactly one warning, raises no event and stores no firmware
            // row.
            Assert.StartsWith(mensaje, PGMessageBox.Mensajes.Single());
            Assert.Empty(_Servidor.De<Eventos.PGEvento_NuevoFirmware>());
            using (BDDataContext dc = new BDDataContext())
                Assert.Empty(dc.SAT_Firmwares.ToList());
        }

        [Fact]
        public void TeleprogramaUnParametroEnLosTerminalesElegidosEnTodosLosDelTipoYEnUnPeriferico()
        {
            // Chosen terminals: the search offers the -500 terminals only.
            Elegir(Control<ComboBox>("_CBTipoDisp"), "Terminal IP 500");
            // The search offers only the -500 terminals (1 and 2, not 3), and only 1 is picked.
            Assert.Equal(new[] { 1, 2 }, Añadir("_PanelTerminales", 1));
            Teleprogramar("Terminal IP 500", "(0010) Volumen", "7");
            Assert.Equal(7, Leer<TerminalIP_500>(1).Volumen);
            // Resource 2 was not chosen and keeps the volume it was created with.
            Assert.Equal(5, Leer<TerminalIP_500>(2).Volumen);
            Assert.Equal("Generando teleprogramación 0 de 1", _Entorno.Contenedor.TextoProgreso);

            // All of the type, with a value from the combo.
            Control<RadioButton>("_RBTodos").Checked = true;
            Teleprogramar("Terminal IP 500", "(0011) Manos libres", "Sí");
            Assert.True(Leer<TerminalIP_500>(1).ManosLibres);
            Assert.True(Leer<TerminalIP_500>(2).ManosLibres);

            // A chosen peripheral, by the path of its parameter; a call button with a zone and no terminal is
            // not offered.
            using (BDDataContext dc = new BDDataContext())
            {
                // Resource 5 has a zone but no parent terminal, and the next search leaves it out.
                Recurso(dc, 5, -520, "SUELTO", new PulsadorIP(), null);
                dc.SubmitChanges();
            }
            Control<RadioButton>("_RBSeleccionar").Checked = true;
            Elegir(Control<ComboBox>("_CBTipoDisp"), "Pulsador IP");
            Assert.Equal(new[] { 4 }, Añadir("_PanelPerifericos", 4));
            Teleprogramar("Pulsador IP", "Aviso - Repeticiones", "3");
            Assert.Equal(3, Leer<PulsadorIP>(4).Aviso.Repeticiones);

            // Resource 1 was written twice and resource 2 once. The call button's event carries
            // its parent 1, while terminals print an empty parent.
            Assert.Equal(new[] { "1 -500 ", "1 -500 ", "2 -500 ", "4 -520 1" }, _Servidor.De<PAEvento_RecursoModificado>().Select(x => x.IDRecurso + " " + (int)x.IDTipoRecurso + " " + x.IDRecursoPadre));
            Assert.Empty(PGMessageBox.Mensajes);
        }

        [Theory]
        [InlineData(null, "Habilitado", "No", "Debe seleccionar un tipo de dispositivo a teleprogramar")]
        [InlineData("Terminal IP 500", null, "7", "Debe seleccionar un parámetro a teleprogramar")]
        [InlineData("Terminal IP 500", "(0010) Volumen", "", "Debe introducir el valor que desea teleprogramar en el parámetro seleccionado")]
        [InlineData("Terminal IP 500", "(0010) Volumen", "7", "Debe seleccionar algún terminal para teleprogramar")]
        [InlineData("Pulsador IP", "Habilitado", "No", "Debe seleccionar algún periférico para teleprogramar")]
        public void LaTeleprogramacionSeNiegaSinTipoParametroValorOTerminalOPerifericoElegido(string tipo, string parametro, string valor, string mensaje)
        {
            // Each case stops at the first missing item in the order type, parameter, value,
            // terminal, peripheral, so no resource event is raised.
            Teleprogramar(tipo, parametro, valor);
            Assert.Equal(new[] { "Informar: " + mensaje }, PGMessageBox.Mensajes);
            Assert.Empty(_Servidor.De<PAEvento_RecursoModificado>());
        }

        [Fact]
        public void ElValorSeCompruebaConElTipoDelParametro()
        {
            Control<RadioButton>("_RBTodos").Checked = true;

            // Not an integer: refused before any resource is written.
            Teleprogramar("Terminal IP 516", "(0103) Red - Puerto", "ocho mil");
            Assert.Equal(new[] { "Avisar: No se puede asociar el valor introducido al parámetro seleccionado" }, PGMessageBox.Mensajes);
            Assert.Empty(_Servidor.De<PAEvento_RecursoModificado>());

            // An integer: written inside the network parameters (tag base 100 + offset 3).
            Teleprogramar("Terminal IP 516", "(0103) Red - Puerto", "8080");
            Assert.Equal(8080, Leer<TerminalIP_516>(3).Red.Puerto);
            // Only -516 resources are written, so terminal 1 of type -500 keeps port 5060.
            Assert.Equal(5060, Leer<TerminalIP_500>(1).Red.Puerto);

            // An integer the configuration does not take: the resource's error is listed.
            Teleprogramar("Terminal IP 516", "(0020) Brillo de pantalla", "150");
            Assert.Equal(80, Leer<TerminalIP_516>(3).Brillo);
            Assert.Equal("Error escribiendo la configuración del terminal IPC", Control<Label>("_Errores").Text);
            Assert.Equal("Avisar: Se han producido errores durante el proceso de teleprogramación. Revise la lista de errores", PGMessageBox.Mensajes.Last());
            Assert.Single(_Servidor.De<PAEvento_RecursoModificado>());

            // Inside a nested class with a tag of its own, and in a Programable class within it.
            Teleprogramar("Terminal IP 516", "(0031) Pantalla - Contraste", "4");
            Teleprogramar("Terminal IP 516", "(0032) Pantalla - Reloj - Formato 24 h", "Sí");
            Assert.Equal(4, Leer<TerminalIP_516>(3).Pantalla.Contraste);
            Assert.True(Leer<TerminalIP_516>(3).Pantalla.Reloj.Formato24);
        }

        [Fact]
        public void LosParametrosSeLeenDeLasEtiquetasDeLasClasesDeConfiguracion()
        {
            ComboBox tipos = Control<ComboBox>("_CBTipoDisp");
            ComboBox parametros = Control<ComboBox>("_CBParam");
            ComboBox valores = Control<ComboBox>("_CBValor");
            Func<ComboBox, IEnumerable<string>> textos = c => c.Items.Cast<object>().Select(c.GetItemText);
            // Only resource types with a configuration class appear: the three created in Datos.
            Assert.Equal(new[] { "Pulsador IP", "Terminal IP 500", "Terminal IP 516" }, textos(tipos));

            // TagParametro, and TagBaseParametro + TagOffsetParametro, in tag order; no untagged or hidden property.
            Elegir(tipos, "Terminal IP 500");
            // Labels are the tag padded to four digits plus the display name, sorted by tag;
            // base-plus-offset tags come out as 0101-0103.
            Assert.Equal(new[] { "(0001) Dirección IP", "(0010) Volumen", "(0011) Manos libres", "(0012) Modo de trabajo", "(0101) Red - Máscara", "(0102) Red - Puerta de enlace", "(0103) Red - Puerto" }, textos(parametros));
            Elegir(parametros, "(0012) Modo de trabajo");
            Assert.True(valores.Visible);
            // The value list follows the enumeration's order, and a boolean offers No then Sí.
            Assert.Equal(new[] { "Normal", "Noche", "Silencio" }, textos(valores));
            Elegir(parametros, "(0011) Manos libres");
            Assert.Equal(new[] { "No", "Sí" }, textos(valores));
            Elegir(parametros, "(0010) Volumen");
            // Volumen is free text, so the value combo is hidden.
            Assert.False(valores.Visible);

            Elegir(tipos, "Terminal IP 516");
            // Only the first four parameters of the -516 type are checked.
            Assert.Equal(new[] { "(0001) Dirección IP", "(0010) Volumen", "(0020) Brillo de pantalla", "(0021) Mostrar hora" }, textos(parametros).Take(4));

            // Programable: the path of display names, nested classes walked into.
            Elegir(tipos, "Pulsador IP");
            // Programable parameters have no number; the label is the path of display names joined
            // by " - ".
            Assert.Equal(new[] { "Habilitado", "Tiempo de pulsación (ms)", "Aviso - Sonido", "Aviso - Repeticiones" }, textos(parametros));
        }

        [Fact]
        public void LaListaDeTerminalesMuestraSuEstadoYElMenuEnviaCadaOrden()
        {
            // The section itself receives events, so notifications are fed to it directly.
            PGIReceptorEventos receptor = (PGIReceptorEventos)_Seccion;
            DataGridView lista = Control<DataGridView>("listaTerminales");
            // Column 3 holds the state and is left out here; it is checked with EndsWith because
            // the text ends with the state name. Unknown model, version and hardware address show
            // as question marks until a notification arrives.
            Func<IEnumerable<string>> filas = () => lista.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Where(c => c.ColumnIndex != 3).Select(c => c.Value)));
            Assert.IsType<ConsultarEstadoTeleprogramacion>(_Servidor.Eventos[0]);
            Assert.Equal(new[]
            {
                "Terminal IP 500|???????|Terminal IPA|MAC1|192.0.2.11/????????",
                "Terminal IP 500|???????|Terminal IPB|MAC2|192.0.2.12/????????",
                "Terminal IP 516|???????|Terminal IPC|MAC3|192.0.2.13/????????",
            }, filas());
            Assert.EndsWith(") EstadoReposo", (string)lista.Rows[0].Cells[3].Value);

            // Row colour by state: white for idle, red for error, grey for disabled, green for any other.
            Func<string> color = () => lista.Rows[1].DefaultCellStyle.BackColor.R + "," + lista.Rows[1].DefaultCellStyle.BackColor.G + "," + lista.Rows[1].DefaultCellStyle.BackColor.B;
            List<string> colores = new List<string> { color() };
            foreach (string estado in new[] { "EstadoError", "EstadoDeshabilitado", "EstadoConfigurando" })
            {
                // After a notification the row shows model, firmware version and name, and an
                // address of the form "database/hardware".
                receptor.ProcesarEvento(new NotificarEstadoConfiguracionTerminalIP { IdTerminal = 2, Modelo = "NX0500", VersionFirmwareHW = "2.06", Nombre = "IPB", Estado = estado, DireccionMAC = "MAC2", BDDireccionIP = "192.0.2.12", HWDireccionIP = "192.0.2.22" });
                Assert.EndsWith(estado, (string)lista.Rows[1].Cells[3].Value);
                colores.Add(color());
            }
            Assert.Equal(new[] { "255,255,255", "255,200,200", "200,200,200", "200,255,200" }, colores);
            Assert.Equal("NX0500|2.06|IPB|MAC2|192.0.2.12/192.0.2.22", filas().ElementAt(1));

            // Each command of the context menu ("Abrir web" aside: it starts a browser) for the selected rows.
            lista.ClearSelection();
            lista.Rows[0].Selected = true;
            lista.Rows[2].Selected = true;
            // Events sent before the menu clicks are skipped when the orders are collected.
            int antes = _Servidor.Eventos.Count;
            foreach (ToolStripMenuItem item in Hojas(lista.ContextMenuStrip.Items).Where(x => x.Name != "abrirWEBToolStripMenuItem"))
                item.PerformClick();
            List<EventoConfiguracionIP> ordenes = _Servidor.Eventos.Skip(antes).Cast<EventoConfiguracionIP>().ToList();
            Assert.Equal(new[]
            {
                "DeshabilitarEnMonitorizacion", "PasarAEstadoInicial", "ProgramarParamRed", "ActualizarFirmware", "ActualizarConfiguracion",
                "ActualizarListaTarjetas (todos)", "ComprobarUCR", "Reiniciar", "ReconfigurarDesdeFabrica", "ActualizarTerminalesIP (todos)", "ActualizarListaFirmware (todos)",
            }.Concat(new[] { "LogSeguimientoFichero", "SeguimientoFichero" }.SelectMany(a => new[] { 5, 10, 20, 30, 60, 0 }.Select(m => a + " " + m))), ordenes.Select(x => x.Accion + (x.IdTerminales == null ? " (todos)" : "") + (x.Accion.ToString().Contains("Seguimiento") ? " " + x.Tiempo : "")));
            // The ids are sorted before comparing, so the order of the selected rows does not
            // matter.
            Assert.All(ordenes.Where(x => x.IdTerminales != null), x => Assert.Equal(new[] { 1, 3 }, x.IdTerminales.OrderBy(id => id)));

            // Removal of one terminal, then of all (0).
            receptor.ProcesarEvento(new NotificarEliminarConfiguracionTerminalIP { idTerminal = 2 });
            Assert.Equal(new[] { "Terminal IPA", "Terminal IPC" }, lista.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
            // Id 0 clears the whole list.
            receptor.ProcesarEvento(new NotificarEliminarConfiguracionTerminalIP { idTerminal = 0 });
            Assert.Equal(0, lista.Rows.Count);
        }

        /// <summary>
        /// Yields the leaf menu items depth-first, with submenu leaves following their parent's
        /// position. OfType skips separators and other non-menu items, and an item with a drop-down
        /// is descended into but never yielded.
        /// </summary>
        static IEnumerable<ToolStripMenuItem> Hojas(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                if (item.DropDownItems.Count == 0)
                    yield return item;
                foreach (ToolStripMenuItem hoja in Hojas(item.DropDownItems))
                    yield return hoja;
            }
        }
    }
}
