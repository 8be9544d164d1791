using System;
using System.Globalization;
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
            Contenedor.Show();
        }

        public void Dispose()
        {
            Contenedor.Close();
            Contenedor.Dispose();
            PGMessageBox.Respuesta = null;
            PGDialogoModal.AlMostrar = null;
            FBuscador.AlMostrar = null;
        }
    }
}
