using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BD;
using PAComun;
using PAComun.ConfiguracionRecursosXML;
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
        readonly string _Carpeta = Path.Combine(Path.GetTempPath(), "TerminalesIPTests_" + Guid.NewGuid().ToString("N"));

        public TerminalesIPTests()
        {
            Directory.CreateDirectory(_Carpeta);
        }

        public void Dispose()
        {
            Directory.Delete(_Carpeta, true);
        }

        // Keeps every event the section sends and passes it on to the server stand-in.
        class Grabador : IServidorEventos
        {
            public readonly List<PGEvento> Eventos = new List<PGEvento>();
            readonly Servidor.ServidorTelefonia _Servidor = new Servidor.ServidorTelefonia();

            public void EventoRecibido(PGEvento evento, Action<PGEvento> responder)
            {
                Eventos.Add(evento);
                _Servidor.EventoRecibido(evento, responder);
            }

            public List<T> De<T>()
            {
                return Eventos.OfType<T>().ToList();
            }
        }

        // Device types 5-11, IP terminal types -500 and -516 with the call button -520 under both, and the
        // "Done when" resources: two terminals of -500 (the first with a call button) and one of -516.
        static void Datos()
        {
            using (BDDataContext dc = new BDDataContext())
            {
                string[] nombres = { "NX0500", "NX0501", "NX0502", "NX0503", "NX0504", "NX0516", "NX0517" };
                for (int i = 0; i < nombres.Length; i++)
                    dc.SAT_TipoDispositivos.InsertOnSubmit(new SAT_TipoDispositivo { ID = 5 + i, Nombre = nombres[i] });
                dc.REC_TipoRecursos.InsertOnSubmit(new REC_TipoRecurso { ID = -500, Referencia = "Terminal IP 500", ClaseXML = "TerminalIP_500" });
                dc.REC_TipoRecursos.InsertOnSubmit(new REC_TipoRecurso { ID = -516, Referencia = "Terminal IP 516", ClaseXML = "TerminalIP_516" });
                dc.REC_TipoRecursos.InsertOnSubmit(new REC_TipoRecurso { ID = -520, Referencia = "Pulsador IP", ClaseXML = "PulsadorIP" });
                dc.REC_TipoRecurso_TipoRecursoPadres.InsertOnSubmit(new REC_TipoRecurso_TipoRecursoPadre { IDTipoRecurso = -520, IDTipoRecursoPadre = -500 });
                dc.REC_TipoRecurso_TipoRecursoPadres.InsertOnSubmit(new REC_TipoRecurso_TipoRecursoPadre { IDTipoRecurso = -520, IDTipoRecursoPadre = -516 });
                dc.PLA_Zonas.InsertOnSubmit(new PLA_Zona { ID = 1, Nombre = "Planta 1" });
                dc.SubmitChanges();
            }
            using (BDDataContext dc = new BDDataContext())
            {
                Recurso(dc, 1, -500, "IPA", new TerminalIP_500 { DireccionIP = "192.0.2.11", DireccionMAC = "00:00:5E:00:53:01" }, null);
                Recurso(dc, 2, -500, "IPB", new TerminalIP_500 { DireccionIP = "192.0.2.12", DireccionMAC = "00:00:5E:00:53:02" }, null);
                Recurso(dc, 3, -516, "IPC", new TerminalIP_516 { DireccionIP = "192.0.2.13", DireccionMAC = "00:00:5E:00:53:03" }, null);
                Recurso(dc, 4, -520, "PUL", new PulsadorIP(), 1);
                dc.SubmitChanges();
            }
        }

        static void Recurso(BDDataContext dc, int id, int tipo, string nserie, ConfiguracionRecursoXML config, int? padre)
        {
            REC_Recurso r = new REC_Recurso { ID = id, Nombre = "Terminal " + nserie, NSerie = nserie, IDTipoRecurso = tipo, IDZona = 1, IDRecursoPadre = padre };
            r.EscribirConfiguracion(config);
            dc.REC_Recursos.InsertOnSubmit(r);
        }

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


        // Answers the next file dialog the section opens with this file: a timer ticks inside the dialog's
        // modal loop, finds Mono's dialog form, writes the name and presses its Open button.
        static void ElegirFichero(string fichero)
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, a) =>
            {
                Form dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "DialogForm");
                if (dialogo == null)
                    return;
                t.Stop();
                t.Dispose();
                FileDialog fd = Campo<FileDialog>(dialogo, "owner");
                Campo<ComboBox>(fd, "fileNameComboBox").Text = fichero;
                Campo<Button>(fd, "openSaveButton").PerformClick();
            };
            t.Start();
        }

        // An IP firmware image (layout at the top of stubs/PAComun/Utilidades.cs) for this device type and
        // version, written to a temp file with this name.
        static string Firmware(string carpeta, string nombre, byte tipo, byte mayor, byte menor)
        {
            byte[] programa = { 1, 2, 3, 4 };
            byte[] datos = new byte[20 + programa.Length];
            Encoding.ASCII.GetBytes("FBIP").CopyTo(datos, 0);
            datos[4] = tipo;
            datos[5] = mayor;
            datos[6] = menor;
            BitConverter.GetBytes((uint)programa.Length).CopyTo(datos, 8);
            BitConverter.GetBytes((uint)programa.Sum(b => b)).CopyTo(datos, 16);
            programa.CopyTo(datos, 20);
            string fichero = Path.Combine(carpeta, nombre);
            File.WriteAllBytes(fichero, datos);
            return fichero;
        }

        static void Pulsar(Control panel, string boton)
        {
            Campo<Button>(panel, boton).PerformClick();
        }

        static Form Abrir(Entorno e, Grabador servidor)
        {
            Datos();
            e.Contenedor.ServidorEventos = servidor;
            e.Contenedor.MostrarModulo(e.Modulo);
            Form f = e.Contenedor.AbrirApartado(e.Modulo, 9003);
            Application.DoEvents();
            return f;
        }

        static void Elegir(ComboBox combo, string texto)
        {
            combo.SelectedIndex = combo.FindStringExact(texto);
            Assert.NotEqual(-1, combo.SelectedIndex);
        }

        static T Leer<T>(int idRecurso) where T : ConfiguracionRecursoXML
        {
            using (BDDataContext dc = new BDDataContext())
                return (T)dc.REC_Recursos.First(x => x.ID == idRecurso).LeerConfiguracion();
        }

        // Chooses type, parameter and value in the parameter programming category and presses "Teleprogramar".
        static void Teleprogramar(Form f, string tipo, string parametro, string valor)
        {
            Elegir(Campo<ComboBox>(f, "_CBTipoDisp"), tipo);
            if (parametro != null)
                Elegir(Campo<ComboBox>(f, "_CBParam"), parametro);
            ComboBox valores = Campo<ComboBox>(f, "_CBValor");
            if (valores.Visible)
                Elegir(valores, valor);
            else
                Campo<TextBox>(f, "_EValor").Text = valor;
            Campo<Button>(f, "_BTeleprogramar").PerformClick();
        }

        // Adds these resources to the terminal (or peripheral) grid through the search dialog; returns the
        // ids the dialog offered.
        static List<int> Añadir(Form f, string panel, params int[] ids)
        {
            List<int> mostrados = null;
            FBuscador.AlMostrar = b =>
            {
                b.Buscar();
                mostrados = b.IDsMostrados;
                b.Seleccionar(ids);
                b.Aceptar();
            };
            Pulsar(Campo<Control>(f, panel), "_Nuevo");
            FBuscador.AlMostrar = null;
            return mostrados;
        }

        static void SeleccionarFila(DataGridView rejilla, int fila)
        {
            rejilla.ClearSelection();
            rejilla.Rows[fila].Selected = true;
        }

        [Fact]
        public void FirmwarePorTipoDeDispositivoYActualizacionDeLosTerminalesDelTipo()
        {
            using (Entorno e = new Entorno())
            {
                Grabador s = new Grabador();
                Form f = Abrir(e, s);
                PGVentanaCliente v = (PGVentanaCliente)f;
                v.SeleccionarCategoria(v.Categorias[1]);
                DataGridView rejilla = Campo<DataGridView>(f, "_DGVFirmware");
                Control panel = Campo<Control>(f, "_PanelFirmware");
                Assert.Equal(new[] { "NX0500", "NX0501", "NX0502", "NX0503", "NX0504", "NX0516", "NX0517" }, rejilla.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.All(rejilla.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("", r.Cells["Version"].Value));

                // First load of NX0500, then a newer image replaces it after the question.
                SeleccionarFila(rejilla, 0);
                ElegirFichero(Firmware(_Carpeta, "update_NX0500.bin", 5, 2, 5));
                Pulsar(panel, "_Extra1");
                ElegirFichero(Firmware(_Carpeta, "update_NX0500.fw", 5, 2, 6));
                Pulsar(panel, "_Extra1");
                Assert.Contains("Preguntar: Se va a sustituir la versión 2.05 del firmware por la versión 2.06. ¿Desea continuar?", PGMessageBox.Mensajes);
                Assert.Equal("2.06", rejilla.Rows[0].Cells["Version"].Value);
                Assert.NotEqual("", rejilla.Rows[0].Cells["FechaCarga"].Value);

                // A second device type, NX0516.
                SeleccionarFila(rejilla, 5);
                ElegirFichero(Firmware(_Carpeta, "update_NX0516.bin", 10, 1, 0));
                Pulsar(panel, "_Extra1");
                Assert.Equal("1.00", rejilla.Rows[5].Cells["Version"].Value);
                using (BDDataContext dc = new BDDataContext())
                {
                    Assert.Equal(new[] { "5:2.06", "10:1.00" }, dc.SAT_Firmwares.ToList().OrderBy(x => x.IDTipoTerminal).Select(x => x.IDTipoTerminal + ":" + x.Version));
                    Assert.Equal(24, dc.SAT_Firmwares.First(x => x.IDTipoTerminal == 5).Firmware.Length);
                }
                Assert.Equal(new[] { "5 NX0500 '' 2.05", "5 NX0500 '2.05' 2.06", "10 NX0516 '' 1.00" }, s.De<Eventos.PGEvento_NuevoFirmware>().Select(x => x.IDTipoDispositivo + " " + x.TipoDispositivo + " '" + x.VersionAntigua + "' " + x.VersionNueva));

                // Extra button 2 offers the IP terminals of the row's resource type (NX0516: -516).
                List<int> ofrecidos = null;
                FBuscador.AlMostrar = b =>
                {
                    ofrecidos = b.IDsMostrados;
                    b.Seleccionar(3);
                    b.Aceptar();
                };
                Pulsar(panel, "_Extra2");
                Assert.Equal(new[] { 3 }, ofrecidos);
                PAComun.ServicioTelefonia.ActualizarFirmware a = s.De<PAComun.ServicioTelefonia.ActualizarFirmware>().Single();
                Assert.Equal(new[] { 3 }, a.IDTerminales);
                Assert.True(a.EsDispositivoIP);

                // Nothing chosen: nothing is sent.
                SeleccionarFila(rejilla, 0);
                FBuscador.AlMostrar = b =>
                {
                    Assert.Equal(new[] { 1, 2 }, b.IDsMostrados);
                    b.Cancelar();
                };
                Pulsar(panel, "_Extra2");
                Assert.Equal("Avisar: No ha seleccionado ningún terminal", PGMessageBox.Mensajes.Last());
                Assert.Single(s.De<PAComun.ServicioTelefonia.ActualizarFirmware>());
            }
        }

        [Theory]
        [InlineData("update_NX0501.bin", 6, "Avisar: El fichero de firmware seleccionado no se puede cargar en los dispositivos del tipo que ha seleccionado en la lista")]
        [InlineData("firmware_NX0500.bin", 5, "Avisar: El fichero de firmware seleccionado no se puede cargar en los dispositivos del tipo que ha seleccionado en la lista")]
        [InlineData("update_NX0500.bin", 0, "Avisar: El fichero seleccionado no contiene un firmware válido para un terminal Fenbenia")]
        public void ElFirmwareSeRechazaSiElNombreNoEsElDelTipoOElContenidoNoEsUnaImagenIP(string nombre, byte tipo, string mensaje)
        {
            using (Entorno e = new Entorno())
            {
                Grabador s = new Grabador();
                Form f = Abrir(e, s);
                PGVentanaCliente v = (PGVentanaCliente)f;
                v.SeleccionarCategoria(v.Categorias[1]);
                SeleccionarFila(Campo<DataGridView>(f, "_DGVFirmware"), 0);
                string fichero = Firmware(_Carpeta, nombre, tipo, 2, 5);
                if (tipo == 0)
                    File.WriteAllText(fichero, "no es una imagen");
                ElegirFichero(fichero);
                Pulsar(Campo<Control>(f, "_PanelFirmware"), "_Extra1");
                Assert.Equal(new[] { mensaje }, PGMessageBox.Mensajes);
                Assert.Empty(s.De<Eventos.PGEvento_NuevoFirmware>());
                using (BDDataContext dc = new BDDataContext())
                    Assert.Empty(dc.SAT_Firmwares.ToList());
            }
        }

        [Fact]
        public void TeleprogramaUnParametroEnLosTerminalesElegidosEnTodosLosDelTipoYEnUnPeriferico()
        {
            using (Entorno e = new Entorno())
            {
                Grabador s = new Grabador();
                Form f = Abrir(e, s);

                // Chosen terminals: the search offers the -500 terminals only.
                Elegir(Campo<ComboBox>(f, "_CBTipoDisp"), "Terminal IP 500");
                Assert.Equal(new[] { 1, 2 }, Añadir(f, "_PanelTerminales", 1));
                Teleprogramar(f, "Terminal IP 500", "(0010) Volumen", "7");
                Assert.Equal(7, Leer<TerminalIP_500>(1).Volumen);
                Assert.Equal(5, Leer<TerminalIP_500>(2).Volumen);
                Assert.Equal("Generando teleprogramación 0 de 1", e.Contenedor.TextoProgreso);

                // All of the type, with a value from the combo.
                Campo<RadioButton>(f, "_RBTodos").Checked = true;
                Teleprogramar(f, "Terminal IP 500", "(0011) Manos libres", "Sí");
                Assert.True(Leer<TerminalIP_500>(1).ManosLibres);
                Assert.True(Leer<TerminalIP_500>(2).ManosLibres);

                // A chosen peripheral, by the path of its parameter.
                Campo<RadioButton>(f, "_RBSeleccionar").Checked = true;
                Elegir(Campo<ComboBox>(f, "_CBTipoDisp"), "Pulsador IP");
                Assert.Equal(new[] { 4 }, Añadir(f, "_PanelPerifericos", 4));
                Teleprogramar(f, "Pulsador IP", "Aviso - Repeticiones", "3");
                Assert.Equal(3, Leer<PulsadorIP>(4).Aviso.Repeticiones);

                Assert.Equal(new[] { "1 -500 ", "1 -500 ", "2 -500 ", "4 -520 1" }, s.De<PAComun.Clases.PAEvento_RecursoModificado>().Select(x => x.IDRecurso + " " + (int)x.IDTipoRecurso + " " + x.IDRecursoPadre));
                Assert.Empty(PGMessageBox.Mensajes);
            }
        }
    }
}
