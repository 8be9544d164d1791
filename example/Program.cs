// The short host: it does the host program's part and no more. It creates the client container and the
// server stand-in, points the data layer at the seed data file, and registers the module.
using System;
using System.IO;
using System.Windows.Forms;
using PGNucleo.PGFContenedorCliente;

namespace Ejemplo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            BD.BDDataContext.FicheroDatos = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datos.xml");

            FContenedorCliente contenedor = new FContenedorCliente();
            contenedor.ServidorEventos = new Servidor.ServidorTelefonia();
            contenedor.RegistrarModulo(new Modulo_Telefonia.Modulo_Telefonia());
            Application.Run(contenedor);
        }
    }
}
