/*
 * Checks how the telephony module presents itself through the container, using a shared Entorno
 * that is disposed after each test. The first test shows that the module needs a licence that is
 * not granted, and lists its sections, report views and description. The second test checks that
 * the manual file name follows the current thread's culture.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using PGNucleo.Clases.Areas.PGBuscador;
using PGNucleo.PGFContenedorCliente;
using Xunit;

namespace Tests
{
    public class ModuloTests
    {
        [Fact]
        public void ElModuloSeMuestraTrasLaLicenciaConSusApartadosYVistas()
        {
            // The Entorno supplies both the module and the container, and disposing it at the end
            // of the block releases them.
            using (Entorno e = new Entorno())
            {
                Assert.True(e.Modulo.RequiereLicencia);
                Assert.False(Licencia.Concede(e.Modulo));
                Assert.Contains("requiere una licencia", e.Contenedor.TextoInformacion);

                // The section order asserted next (9001, 9003, 9002) differs from the numeric
                // order that the report views use.
                e.Contenedor.MostrarModulo(e.Modulo);
                Assert.Equal(new[] { 9001, 9003, 9002 }, e.Contenedor.Apartados(e.Modulo).Select(a => a.ID));
                Assert.All(e.Contenedor.Apartados(e.Modulo), a => Assert.False(string.IsNullOrEmpty(a.Nombre)));

                var vistas = e.Contenedor.VistasInforme(e.Modulo);
                Assert.Equal(new[] { 9001, 9002, 9003 }, vistas.Select(v => v.ID));
                Assert.Equal(new[] { "ID", "IDTerminal", "NombreTerminal", "Fecha", "TextoPrueba" }, vistas[0].ConfigBuscador.CamposResultado.Select(c => c.Campo));
                Assert.Equal(new[] { "IDRecurso", "NombreTerminal", "Habitacion", "FechaUltimaDescarga" }, vistas[1].ConfigBuscador.CamposResultado.Select(c => c.Campo));
                Assert.Equal(9, vistas[2].ConfigBuscador.CamposResultado.Count);
                Assert.Contains("Telefonía", e.Contenedor.DescripcionModulo(e.Modulo));
            }
        }

        [Theory]
        [InlineData("fr-BE", "Chapitre.Téléphone.Alertes.pdf")]
        [InlineData("es-ES", "Capitulo.Telefonia.y.Alarmas.pdf")]
        public void ElManualDependeDelIdioma(string cultura, string fichero)
        {
            // The culture belongs to the thread, so the old one is saved here and restored in
            // finally; otherwise a failing assertion would leave the other culture for later tests
            // on the same thread.
            CultureInfo antes = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(cultura);
            try
            {
                Assert.Equal(fichero, new Modulo_Telefonia.Modulo_Telefonia().NombreFicheroManual);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = antes;
            }
        }
    }
}
