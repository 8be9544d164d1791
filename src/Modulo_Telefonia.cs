/*
 * Registers the telephony module with the host framework by overriding PGModulo members, and
 * defines the module's configuration class. The overrides return constant metadata: the manual
 * file name chosen by culture, ID 9000, name, image, position and section. They also return three
 * sections that each point to a form type, and three report views. Each view pairs SQL text with
 * result columns and search fields. The configuration class holds one corridor-light settings
 * object and delegates validation to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PAComun;
using PGNucleo;
using PGNucleo.Clases.Areas.PGBuscador;

namespace Modulo_Telefonia
{
    /// <summary>
    /// Module descriptor with no fields: every property builds its value on each read, so the lists
    /// below are new objects every time they are requested.
    /// </summary>
    public class Modulo_Telefonia : PGModulo
    {
        public override string NombreFicheroManual
        {
            get
            {
                // CurrentCulture is read on each access, so the manual follows the culture of the
                // calling thread at that moment, not the culture when the module was loaded.
                string CultureName = Thread.CurrentThread.CurrentCulture.Name;
                // Assumes a culture name of at least two characters; for example "fr-CA" and
                // "fr-FR" both give "fr".
                string AbreviaturaIdioma = CultureName.Substring(0, 2);
                // Only French has its own manual; every other prefix, including "es" and "en",
                // falls through to the default file name.
                switch (AbreviaturaIdioma)
                {
                    case "fr":
                        return @"Chapitre.Téléphone.Alertes.pdf";

                    default:
                        return "Capitulo.Telefonia.y.Alarmas.pdf";
                }
            }
        }




        public override int ID
        {
            // Module ID 9000; the section and view IDs below reuse the 90xx range (9001–9003) in
            // both lists.
            get { return 9000; }
        }

       public override string Nombre
        {
            get
            {
                return Properties.Resources.Modulo_Telefonia_Nombre;
            }
        }

        public override string Descripcion
        {
            get
            {
                return Properties.Resources.Modulo_Telefonia_Descripcion;
            }
        }

        public override Image Imagen
        {
            get
            {

                return PAComun.Properties.Resources.Telefono;
            }
        }
        /// <summary>
        /// Fixed position value 2 for this module, together with section 3 below.
        /// </summary>
        public override int Posicion { get { return 2; } }

        public override int IDSeccion
        {
            get
            {
                return 3;
            }
        }

        protected override List<PGApartado> ListaApartados
        {
            get
            {
                // Builds three sections, each linking a localized name and icon to a form type.
                // Only the Type is stored, so no form is created here.
                List<PGApartado> ret = new List<PGApartado>();

                PGApartado Apartado = new PGApartado();
                Apartado.ID = 9001;
                Apartado.Imagen = PAComun.Properties.Resources.Apartado_ConfiguracionTelefonia;
                Apartado.Nombre = Properties.Resources.Modulo_Telefonia_NombreApartadoProgramacionTerminales;
                Apartado.Descripcion = Properties.Resources.Modulo_Telefonia_DescripcionApartadoProgramacionTerminales;
                // List order differs from Posicion: this first entry has 1, the alarms entry 3 and
                // the IP terminals entry 2.
                Apartado.Posicion = 1;
                Apartado.ClaseFormulario = typeof(FProgramacionTerminales);
                ret.Add(Apartado);

                Apartado = new PGApartado();
                Apartado.ID = 9002;
                Apartado.Imagen = PAComun.Properties.Resources.Apartado_ConfiguracionSistemaAlarmas;
                Apartado.Nombre = Properties.Resources.Modulo_Telefonia_NombreApartadoSistemaDeAlarmas;
                Apartado.Descripcion = Properties.Resources.Modulo_Telefonia_DescripcionApartadoSistemaDeAlarmas;
                Apartado.Posicion = 3;
                Apartado.ClaseFormulario = typeof(FConfiguracionAlarmas);
                ret.Add(Apartado);

                Apartado = new PGApartado();
                Apartado.ID = 9003;
                Apartado.Imagen = PAComun.Properties.Resources.Apartado_ConfiguracionTelefoniaIP;
                Apartado.Nombre = Properties.Resources.TerminalesIP;
                Apartado.Descripcion = Properties.Resources.ProgramacionDeTerminalesIP;
                // Posicion 2 although this entry is added last.
                Apartado.Posicion = 2;
                Apartado.ClaseFormulario = typeof(FProgramacionTerminalesIP);
                ret.Add(Apartado);

                return ret;
            }
        }

        protected override List<PGVistaInforme> ListaVistasInforme
        {
            get
            {
                // Builds three report views. Each has result columns, an ID column, a sort column,
                // search fields and the base SQL the searcher runs.
                List<PGVistaInforme> ret = new List<PGVistaInforme>();

                PGVistaInforme Vista = new PGVistaInforme();
                Vista.Nombre = Properties.Resources.ModuloTelefonia_VistaPruebas;
                Vista.Descripcion = Properties.Resources.ModuloTelefonia_VistaPruebas_Desc;
                Vista.ID = 9001;
                PGConfigBuscadorSQL Buscador = new PGConfigBuscadorSQL();
                Vista.ConfigBuscador = Buscador;

                // The field names must match column aliases produced by VistaSQL below, such as
                // NombreTerminal and IDTerminal.
                Buscador.CamposResultado.Add(new PGCampoResultado("ID", "ID", false));
                Buscador.CamposResultado.Add(new PGCampoResultado("IDTerminal", "IDTerminal", false));
                Buscador.CamposResultado.Add(new PGCampoResultado("NombreTerminal", Properties.Resources.Modulo_Telefonia_Terminal));
                Buscador.CamposResultado.Add(new PGCampoResultado("Fecha", Properties.Resources.Modulo_Telefonia_Fecha));
                Buscador.CamposResultado.Add(new PGCampoResultado("TextoPrueba", Properties.Resources.Prueba));

                Buscador.CampoID = "ID";
                Buscador.CampoOrden = "NombreTerminal";

                // Terminal filter for test results. The combo query lists both Telefono and
                // TelefonoVozIP resources, unlike the other two views, which list Telefono only.
                // The enum values enter the SQL as the integers GetHashCode returns. Display text
                // is "Descripcion (Zona)", and ISNULL turns a missing part into an empty string,
                // for example "Phone 3 ()". The filter compares with Igual against IDTerminal,
                // which VistaSQL exposes as REC_Recurso.ID.
                Buscador.CamposBusqueda.Add(new PGCampoBusqueda_ComboBox("IDTerminal", Properties.Resources.Modulo_Telefonia_Terminal, null, PGCampoBusqueda.TipoOperadorCampoBusqueda.Igual, "SELECT REC_Recurso.ID,ISNULL(REC_Recurso.Descripcion,'') + ' (' + ISNULL(PLA_Zona.Nombre,'') + ')' AS Descripcion FROM REC_Recurso LEFT OUTER JOIN PLA_Zona on REC_Recurso.IDZona=PLA_Zona.ID WHERE IDTipoRecurso=" + PAEnumTiposRecurso.Telefono.GetHashCode() + " OR IDTipoRecurso=" + PAEnumTiposRecurso.TelefonoVozIP.GetHashCode(), "ID", "Descripcion"));
                Buscador.CamposBusqueda.Add(new PGCampoBusqueda_RangoFecha("Fecha", Properties.Resources.Modulo_Telefonia_Fecha));
                // INNER JOIN to REC_Recurso, so a downloaded test whose IDRecurso has no matching
                // resource does not appear. The zone join is LEFT, so resources without a zone
                // still show.
                Buscador.VistaSQL = "SELECT SAT_PruebaDescargada.ID,ISNULL(REC_Recurso.Descripcion,' ') + ' (' + ISNULL(PLA_Zona.Nombre,'') +')' as NombreTerminal,Fecha,TextoPrueba,REC_Recurso.ID as IDTerminal FROM SAT_PruebaDescargada INNER JOIN REC_Recurso ON SAT_PruebaDescargada.IDRecurso = REC_Recurso.ID LEFT OUTER JOIN PLA_Zona ON REC_Recurso.IDZona = PLA_Zona.ID";


                ret.Add(Vista);
                Vista = new PGVistaInforme();
                Vista.Nombre = Properties.Resources.ModuloTelefonia_VistaUltimaDescarga;
                Vista.Descripcion = Properties.Resources.ModuloTelefonia_VistaUltimaDescarga_Desc;
                Vista.ID = 9002;
                Buscador = new PGConfigBuscadorSQL();
                Vista.ConfigBuscador = Buscador;

                // Keyed by IDRecurso, which the query aliases from REC_Recurso.ID, so each phone
                // gives one row keyed by its own ID.
                Buscador.CamposResultado.Add(new PGCampoResultado("IDRecurso", "IDRecurso", false));
                Buscador.CamposResultado.Add(new PGCampoResultado("NombreTerminal", Properties.Resources.Modulo_Telefonia_Terminal));
                Buscador.CamposResultado.Add(new PGCampoResultado("Habitacion", Properties.Resources.Modulo_Telefonia_Habitacion));
                Buscador.CamposResultado.Add(new PGCampoResultado("FechaUltimaDescarga", Properties.Resources.Modulo_Telefonia_Fecha));

                Buscador.CampoID = "IDRecurso";
                Buscador.CampoOrden = "NombreTerminal";

                // Same combo query as the first view but limited to Telefono resources, matching
                // the WHERE clause of this view's VistaSQL.
                Buscador.CamposBusqueda.Add(new PGCampoBusqueda_ComboBox("IDRecurso", Properties.Resources.Modulo_Telefonia_Terminal, null, PGCampoBusqueda.TipoOperadorCampoBusqueda.Igual, "SELECT REC_Recurso.ID,ISNULL(REC_Recurso.Descripcion,'') + ' (' + ISNULL(PLA_Zona.Nombre,'') + ')' AS Descripcion FROM REC_Recurso LEFT OUTER JOIN PLA_Zona on REC_Recurso.IDZona=PLA_Zona.ID WHERE IDTipoRecurso=" + PAEnumTiposRecurso.Telefono.GetHashCode(), "ID", "Descripcion"));
                // The query starts from REC_Recurso with a LEFT JOIN to the download table, so
                // phones that never downloaded still show, with their own ID and an empty
                // FechaUltimaDescarga.
                Buscador.VistaSQL = "SELECT REC_Recurso.ID AS IDRecurso,REC_Recurso.Descripcion AS NombreTerminal,PLA_Zona.Nombre as Habitacion,FechaUltimaDescarga FROM REC_Recurso LEFT OUTER JOIN PLA_Zona ON REC_Recurso.IDZona = PLA_Zona.ID LEFT OUTER JOIN SAT_TerminalUltimaDescarga ON SAT_TerminalUltimaDescarga.IDRecurso = REC_Recurso.ID WHERE REC_Recurso.IDTipoRecurso = " + PAEnumTiposRecurso.Telefono.GetHashCode();

                ret.Add(Vista);

                Vista = new PGVistaInforme();
                Vista.Nombre = Properties.Resources.ModuloTelefonia_VistaPerifericos;
                Vista.Descripcion = Properties.Resources.ModuloTelefonia_VistaPerifericos_Desc;
                Vista.ID = 9003;
                Buscador = new PGConfigBuscadorSQL();
                Vista.ConfigBuscador = Buscador;

                // Result columns map to aliases in VistaSQL; the Centro column that the query also
                // selects has no result field here.
                Buscador.CamposResultado.Add(new PGCampoResultado("ID", "ID", false));
                Buscador.CamposResultado.Add(new PGCampoResultado("Descripcion", Properties.Resources.Modulo_Telefonia_Terminal));
                Buscador.CamposResultado.Add(new PGCampoResultado("Nombre", Properties.Resources.Modulo_Telefonia_Habitacion));
                Buscador.CamposResultado.Add(new PGCampoResultado("Posicion", Properties.Resources.Modulo_Telefonia_Posicion));
                Buscador.CamposResultado.Add(new PGCampoResultado("Version", Properties.Resources.Modulo_Telefonia_Version));
                Buscador.CamposResultado.Add(new PGCampoResultado("Tipo",  Properties.Resources.Modulo_Telefonia_Tipo));

                Buscador.CamposResultado.Add(new PGCampoResultado("NumSerie",  Properties.Resources.Modulo_Telefonia_NumSerie));
                Buscador.CamposResultado.Add(new PGCampoResultado("Estado",  Properties.Resources.ApartadoTeleprogramacion_Estado));
                Buscador.CamposResultado.Add(new PGCampoResultado("Observaciones",  Properties.Resources.ApartadoSistemaAlarmas_Observaciones));

                Buscador.CampoID = "ID";
                Buscador.CampoOrden = "Descripcion";

                // Filters on REC_Recurso.ID. The serial-number filter below compares against
                // NumSerie, which the query casts to int.
                Buscador.CamposBusqueda.Add(new PGCampoBusqueda_ComboBox("ID", Properties.Resources.Modulo_Telefonia_Terminal, null, PGCampoBusqueda.TipoOperadorCampoBusqueda.Igual, "SELECT REC_Recurso.ID,ISNULL(REC_Recurso.Descripcion,'') + ' (' + ISNULL(PLA_Zona.Nombre,'') + ')' AS Descripcion FROM REC_Recurso LEFT OUTER JOIN PLA_Zona on REC_Recurso.IDZona=PLA_Zona.ID WHERE IDTipoRecurso=" + PAEnumTiposRecurso.Telefono.GetHashCode(), "ID", "Descripcion"));
                Buscador.CamposBusqueda.Add(new PGCampoBusqueda_Numero("NumSerie",   Properties.Resources.ApartadoTeleprogramacion_NSerie));
                // Shreds the resource's Configuration XML. CROSS APPLY nodes() yields one row per
                // PerifericoTerminalFenbenia element, and value('X [1]', type) reads the first
                // child of that name. The first branch reads peripherals under Perifericos and the
                // second under UCRs. UNION merges both and removes identical rows. The exist()!=0
                // tests restrict each branch to resources that contain at least one such element.
                // A phone with two peripherals under Perifericos and one under UCRs therefore
                // gives three rows.
                Buscador.VistaSQL = "SELECT REC_Recurso.ID,REC_Recurso.Descripcion,PLA_Zona.Nombre, perifericos.periferico.value('Posicion [1]','int') as Posicion, perifericos.periferico.value('Version [1]','nvarchar(max)') as Version, perifericos.periferico.value('NombreTipo [1]','nvarchar(max)') as Tipo, perifericos.periferico.value('NumSerie [1]','int') as NumSerie, perifericos.periferico.value('NombreEstado [1]','nvarchar(max)') as Estado, perifericos.periferico.value('Otros [1]','nvarchar(max)') as Observaciones, REC_Recurso.CentroId as Centro FROM REC_Recurso LEFT OUTER JOIN PLA_Zona ON REC_Recurso.IDZona = PLA_Zona.ID cross apply REC_Recurso.Configuracion.nodes('Terminal/ConfiguracionTerminal/Perifericos/PerifericoTerminalFenbenia') as perifericos(periferico) WHERE REC_Recurso.Configuracion.exist('Terminal/ConfiguracionTerminal/Perifericos/PerifericoTerminalFenbenia')!=0 AND REC_Recurso.IDTipoRecurso = " + PAEnumTiposRecurso.Telefono.GetHashCode() + " UNION SELECT REC_Recurso.ID,REC_Recurso.Descripcion,PLA_Zona.Nombre, perifericos.periferico.value('Posicion [1]','int') as Posicion, perifericos.periferico.value('Version [1]','nvarchar(max)') as Version, perifericos.periferico.value('NombreTipo [1]','nvarchar(max)') as Tipo, perifericos.periferico.value('NumSerie [1]','int') as NumSerie, perifericos.periferico.value('NombreEstado [1]','nvarchar(max)') as Estado, perifericos.periferico.value('Otros [1]','nvarchar(max)') as Observaciones, REC_Recurso.CentroId as Centro FROM REC_Recurso LEFT OUTER JOIN PLA_Zona ON REC_Recurso.IDZona = PLA_Zona.ID cross apply REC_Recurso.Configuracion.nodes('Terminal/ConfiguracionTerminal/UCRs/PerifericoTerminalFenbenia') as perifericos(periferico) WHERE REC_Recurso.Configuracion.exist('Terminal/ConfiguracionTerminal/UCRs/PerifericoTerminalFenbenia')!=0 AND REC_Recurso.IDTipoRecurso = " + PAEnumTiposRecurso.Telefono.GetHashCode();
                // Set only on this view, the only one whose SQL uses the xml methods nodes(),
                // value() and exist().
                Buscador.OpcionBD_ConcactNullYieldsNull = true;

                ret.Add(Vista);
                return ret;
            }
        }


        public override bool RequiereLicencia
        {
            // The module always reports that it requires a license.
            get { return true; }
        }
    }

    /// <summary>
    /// Telephony settings that the framework edits and validates through the PGConfiguracion base
    /// class.
    /// </summary>
    public class PGConfiguracionModuloTelefonia : PGConfiguracion
    {
        /// <summary>
        /// Starts with a new settings object, so a freshly built configuration never holds a null
        /// light setting unless the setter assigns one.
        /// </summary>
        PAComun.ConfiguracionRecursosXML.ConfiguracionAccionesLuz _LuzPasillo = new PAComun.ConfiguracionRecursosXML.ConfiguracionAccionesLuz();

        /// <summary>
        /// CategoryAttribute groups this property under "Luz de pasillo" in property-grid style
        /// editors.
        /// </summary>
        [Category("Luz de pasillo")]
        public PAComun.ConfiguracionRecursosXML.ConfiguracionAccionesLuz LuzPasillo
        {
            get { return _LuzPasillo; }
            // Stores the given reference without checks; Validar below dereferences it, so a
            // non-null value is expected.
            set { _LuzPasillo = value; }
        }

     
        /// <summary>
        /// Validation is delegated to the corridor-light settings. Any exception it raises
        /// propagates to the caller unchanged.
        /// </summary>
        public override void Validar()
        {
            _LuzPasillo.Validar();
        }
    }
}
