using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PGNucleo;
using PGNucleo.PGFContenedorCliente;
using Xunit;

// The container, the dialogs and the data store are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// What the host does at start, for a test: an empty data store, the container with the server stand-in,
    /// the module registered (refused by the licence check) and then shown through the container's methods
    /// that run once a licence has granted it. Message boxes answer "yes" unless a test says otherwise.
    /// </summary>
    public class Entorno : IDisposable
    {
        public readonly FContenedorCliente Contenedor;
        public readonly Modulo_Telefonia.Modulo_Telefonia Modulo = new Modulo_Telefonia.Modulo_Telefonia();
        /// <summary>Files the next file dialogs the sections open are answered with (cancelled when none).</summary>
        public readonly Queue<string> Ficheros = new Queue<string>();
        readonly System.Windows.Forms.Timer _Dialogos = new System.Windows.Forms.Timer { Interval = 50 };

        public Entorno()
        {
            // The host runs with a named culture (the module reads its first two letters).
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            BD.BDDataContext.Reiniciar(null);
            PGMessageBox.Mensajes.Clear();
            PGMessageBox.Respuesta = (tipo, texto) => true;
            PGDialogoModal.AlMostrar = null;
            FBuscador.AlMostrar = null;
            Contenedor = new FContenedorCliente();
            Contenedor.ServidorEventos = new Servidor.ServidorTelefonia();
            Contenedor.RegistrarModulo(Modulo);
            // The sections open OpenFileDialog themselves: a timer ticking inside its modal loop finds Mono's
            // dialog form, goes into the file's folder (the one it starts in may not exist), writes the name and
            // presses Open.
            _Dialogos.Tick += (s, a) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    FileDialog fd = Privado<FileDialog>(f, "owner");
                    if (fd == null || !f.Visible)
                        continue;
                    if (Ficheros.Count == 0)
                    {
                        Privado<Button>(fd, "cancelButton", typeof(FileDialog)).PerformClick();
                        continue;
                    }
                    string ruta = Ficheros.Dequeue();
                    object vista = Privado<object>(fd, "mwfFileView", typeof(FileDialog));
                    vista.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(vista, new object[] { null, Path.GetDirectoryName(ruta) });
                    Privado<ComboBox>(fd, "fileNameComboBox", typeof(FileDialog)).Text = ruta;
                    Privado<Button>(fd, "openSaveButton", typeof(FileDialog)).PerformClick();
                }
            };
            _Dialogos.Start();
            Contenedor.Show();
        }

        public static T Privado<T>(object objeto, string nombre, Type tipo = null) where T : class
        {
            FieldInfo f = (tipo ?? objeto.GetType()).GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance);
            return f == null ? null : f.GetValue(objeto) as T;
        }

        public void Dispose()
        {
            _Dialogos.Dispose();
            Contenedor.Close();
            Contenedor.Dispose();
            PGMessageBox.Respuesta = null;
            PGDialogoModal.AlMostrar = null;
            FBuscador.AlMostrar = null;
        }
    }

    // Keeps every event the section sends and passes it on to the server stand-in.
    public class Grabador : IServidorEventos
    {
        public readonly List<PGEvento> Eventos = new List<PGEvento>();
        public Action<PGEvento> AlRecibir = evento => { };
        readonly Servidor.ServidorTelefonia _Servidor = new Servidor.ServidorTelefonia();

        public void EventoRecibido(PGEvento evento, Action<PGEvento> responder)
        {
            Eventos.Add(evento);
            AlRecibir(evento);
            _Servidor.EventoRecibido(evento, responder);
        }

        public List<T> De<T>()
        {
            return Eventos.OfType<T>().ToList();
        }
    }
}
