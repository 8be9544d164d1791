/*
 * Windows Forms client window for IP terminals, with three categories. The first is a live state
 * grid filled from server events, with a context menu that sends actions for the selected
 * terminals. The second is a firmware panel that stores a binary per device type in the database
 * and can ask the server to push it to chosen terminals. The third writes one configuration
 * parameter into the stored configuration of several resources. That parameter list is built once
 * in Shown by reflecting over each type's configuration class, and the teleprogram button walks
 * the same attributes again to find the property to set.
 */
using PAComun;
using PAComun.ServicioTelefonia;
using PGNucleo;
using PGNucleo.Clases.Areas.PGBuscador;
using PGNucleo.Controles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BD;
using System.ComponentModel;
using System.Xml.Linq;

namespace Modulo_Telefonia
{
    public class FProgramacionTerminalesIP : PGVentanaCliente, PGIFormulario, PGIReceptorEventos
    {
        /// <summary>
        /// Maps each firmware device type id (the keys match _ListaTiposAGestionar) to the resource
        /// type id that _ListaTerminalesAConfigurar filters on when the firmware grid drives the
        /// search. A new dictionary is built on every read, so callers never share or change it.
        /// </summary>
        private Dictionary<int, int> ListaRelacionesTipoTerminal
        {
            get
            {
                var lista = new Dictionary<int, int>();
                lista.Add(5, -500);
                lista.Add(6, -500);
                lista.Add(7, -500);
                lista.Add(8, -500);
                lista.Add(9, -500);
                lista.Add(10, -516);
                lista.Add(11, -516);
                return lista;
            }
        }

        #region Definicion de variables

        /// <summary>
        /// Device type ids whose firmware this window manages; they gate both the firmware combo in
        /// Shown and the rows ActualizarListaFirmware adds to _DGVFirmware.
        /// </summary>
        List<int> _ListaTiposAGestionar = new List<int>() { 5, 6, 7, 8, 9, 10, 11 };
        /// <summary>
        /// Value list offered for bool parameters. The values are the strings "False" and "True"
        /// because SetPropertyValue and the check in _BTeleprogramar_Click parse them with the bool
        /// TypeConverter.
        /// </summary>
        List<ParCombo> lBool = new List<ParCombo>() { new ParCombo(Properties.Resources.No, "False"), new ParCombo(Properties.Resources.Si, "True") };
        /// <summary>
        /// One entry per resource type that has at least one programmable parameter, filled once by
        /// IniciarInterfazProgramacionParametrosTerminalesIP and then read by the combo handlers
        /// and the teleprogram button.
        /// </summary>
        List<ConfigTipoRecurso> _ListaConfiguraciones = new List<ConfigTipoRecurso>();

        /// <summary>
        /// Every read runs a query and opens a modal search, so callers read it once into a local
        /// or iterate it once. It returns only the rows the user picked, or an empty list when
        /// nothing is chosen or no type is selected.
        /// </summary>
        List<RecursoTeleprogramar> _ListaTerminalesAConfigurar
        {
            get
            {
                PGConfigBuscadorDataTable config;
                List<RecursoTeleprogramar> lista = new List<RecursoTeleprogramar>();
                int idTipo;

                // Categorias[0] is the parameter panel (PanelCategoria3, added first in
                // InitializeComponent), where the type combo decides. Anywhere else, the selected
                // firmware row decides, through ListaRelacionesTipoTerminal.
                if (CategoriaSeleccionada == Categorias[0])
                    idTipo = GetIDTipoDispositivoSeleccionado();
                else
                    idTipo = GetIDTerminalSeleccionado();

                // -1 is returned by both helpers when nothing is selected, which means no search
                // dialog is shown at all.
                if (idTipo == -1)
                    return lista;

                using (BDDataContext dc = new BDDataContext())
                {

                    // Only IP terminal resources that are placed in a zone and have exactly the
                    // chosen type are offered. Their IP and MAC are read as named fields from the
                    // stored configuration text.
                    foreach (var r in ListaTerminales(dc))
                    {
                        if (r.PLA_Zona != null && r.IDTipoRecurso == idTipo)
                            lista.Add(new RecursoTeleprogramar(r.ID, r.NSerie, r.REC_TipoRecurso.Referencia, PAComun.Clases.Recursos.GetCampoConfig(r.Configuracion.ToString(), "DireccionIP"), PAComun.Clases.Recursos.GetCampoConfig(r.Configuracion.ToString(), "DireccionMAC"), r.PLA_Zona.Nombre, null));
                    }
                }

                // The DataTable columns come from RecursoTeleprogramar's property names, so every
                // field name used below ("ID", "NSerie", "IP", "MAC", "Zona", "Tipo") must match
                // one of those properties.
                config = new PGConfigBuscadorDataTable(BDDataContext.LINQToDataTable("Dispositivos", lista));
                config.Titulo = string.Format(Properties.Resources.SeleccioneLosTerminalesATeleprogramar);
                config.Descripcion = "";
                config.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("NSerie", Properties.Resources.ApartadoTeleprogramacion_NSerie, ""));
                config.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("IP", "IP", ""));
                config.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("MAC", "MAC", ""));
                config.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("Zona", Properties.Resources.ApartadoSistemaAlarmas_Zona, ""));
                config.CampoID = "ID";
                config.CamposResultado.Add(new PGCampoResultado("ID", "ID", false));
                config.CamposResultado.Add(new PGCampoResultado("NSerie", Properties.Resources.ApartadoTeleprogramacion_NSerie));
                config.CamposResultado.Add(new PGCampoResultado("Tipo", Properties.Resources.ApartadoTeleprogramacion_TipoTerminal));
                config.CamposResultado.Add(new PGCampoResultado("IP", "IP"));
                config.CamposResultado.Add(new PGCampoResultado("MAC", "MAC"));
                config.CamposResultado.Add(new PGCampoResultado("Zona", Properties.Resources.InstaladoEnLaZona));
                config.CampoOrden = "NSerie";
                config.BusquedaPorCamposActiva = true;
                config.BusquedaPorCamposVisible = true;
                config.BuscarAlIniciar = true;

                // The returned collection is matched against ID values (CampoID is "ID"); a null
                // or empty result yields an empty list.
                var lDispositivos = PGFContenedorCliente.IContenedorCliente.BuscarElementosModal(config);

                List<RecursoTeleprogramar> SelectedList = new List<RecursoTeleprogramar>();
                if (lDispositivos != null && lDispositivos.Count > 0)
                {
                    // The result keeps the order of lista, not the order of selection, and only
                    // contains items that were offered.
                    SelectedList.AddRange(lista.Where(x => lDispositivos.Contains(x.ID)));
                }
                return SelectedList;

            }
        }

        /// <summary>
        /// Peripheral counterpart of _ListaTerminalesAConfigurar. It always uses the type combo and
        /// shows the parent terminal's serial instead of IP and MAC. Each read opens the modal
        /// search again.
        /// </summary>
        List<RecursoTeleprogramar> _ListaPerifericosAConfigurar
        {
            get
            {
                PGConfigBuscadorDataTable config;

                List<RecursoTeleprogramar> lista = new List<RecursoTeleprogramar>();
                // With no type selected this is -1 and the query finds no resource, so the dialog
                // opens empty.
                int idTipoRecurso = GetIDTipoDispositivoSeleccionado();
                using (BDDataContext dc = new BDDataContext())
                {

                    foreach (var r in (from x in dc.REC_Recursos where x.IDTipoRecurso == idTipoRecurso select x).ToList())
                    {
                        // Needs a parent resource as well as a zone, because its serial is shown.
                        if (r.PLA_Zona != null && r.IDRecursoPadreREC_Recurso != null)

                            lista.Add(new RecursoTeleprogramar(r.ID, r.NSerie, r.REC_TipoRecurso.Referencia, null, null, r.PLA_Zona.Nombre, r.IDRecursoPadreREC_Recurso.NSerie));
                    }
                }

                // Unlike the terminal search, BuscarAlIniciar is left unset here, so the dialog
                // opens without running the search first.
                config = new PGConfigBuscadorDataTable(BDDataContext.LINQToDataTable("Dispositivos", lista));
                config.Titulo = string.Format(Properties.Resources.SeleccioneLosTerminalesATeleprogramar);
                config.Descripcion = "";
                config.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("NSerie", Properties.Resources.ApartadoTeleprogramacion_NSerie, ""));
                config.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("Zona", Properties.Resources.ApartadoSistemaAlarmas_Zona, ""));
                config.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("TerminalPadre", Properties.Resources.TerminalConectado, ""));
                config.CampoID = "ID";
                config.CamposResultado.Add(new PGCampoResultado("ID", "ID", false));
                config.CamposResultado.Add(new PGCampoResultado("NSerie", Properties.Resources.ApartadoTeleprogramacion_NSerie));
                config.CamposResultado.Add(new PGCampoResultado("Zona", Properties.Resources.InstaladoEnLaZona));
                config.CamposResultado.Add(new PGCampoResultado("TerminalPadre", Properties.Resources.ConectadoAlTerminal));
                config.CampoOrden = "NSerie";
                config.BusquedaPorCamposActiva = true;
                config.BusquedaPorCamposVisible = true;

                // Same selection rule as the terminal search: only ids found in lista come back,
                // in lista's order.
                var lDispositivos = PGFContenedorCliente.IContenedorCliente.BuscarElementosModal(config);

                List<RecursoTeleprogramar> SelectedList = new List<RecursoTeleprogramar>();
                if (lDispositivos != null && lDispositivos.Count > 0)
                {
                    SelectedList.AddRange(lista.Where(x => lDispositivos.Contains(x.ID)));
                }
                return SelectedList;

            }
        }
        #endregion

        #region Funciones PGVentana
        /// <summary>
        /// Designer setup is skipped when the base class reports InicializarComponentes as false;
        /// in that case no control fields are created.
        /// </summary>
        public FProgramacionTerminalesIP()
        {
            // Returning here leaves every designer field null, so nothing else in the class can
            // run on such an instance.
            if (!InicializarComponentes)
                return;

            InitializeComponent();
        }

        /// <summary>
        /// Asks the server for the current state, and the answers come back through
        /// ProcesarEvento.
        /// </summary>
        private void FProgramacionTerminalesIP_Load(object sender, EventArgs e)
        {
            this.ContenedorCliente.EnviarEventoAlServidor(new ConsultarEstadoTeleprogramacion());
        }

        /// <summary>
        /// Runs after Load has asked the server for state. It fills the firmware combo and grid and
        /// builds the parameter interface, all from one data context that is disposed at the end.
        /// </summary>
        private void FProgramacionTerminalesIP_Shown(object sender, EventArgs e)
        {
            PGLog.LogInfoDebug("Iniciando FProgramacionTerminales");
            using (BDDataContext dc = new BDDataContext())
            {
                var disp = (GestorClase.CampoCombo)this._GCActualizarFW["IDTipoTerminalFirmware"];
                // The firmware combo only lists the managed device types; ID is the value and
                // Nombre the text.
                disp.SetDataSource((from x in dc.SAT_TipoDispositivos where _ListaTiposAGestionar.Contains(x.ID) select x).Select(x => new { x.ID, x.Nombre }).ToList(), "Nombre", "ID");

                // The firmware grid must be filled before any handler calls
                // GetIDTerminalSeleccionado, which casts each row's Tag to int.
                ActualizarListaFirmware(dc);

                PGLog.LogInfoDebug("FProgramacionTerminales: Leida toda la información para gestionar FW");
                IniciarInterfazProgramacionParametrosTerminalesIP(dc);
            }

        }

        #region Funciones panel Firmware

        /// <summary>
        /// Adds a grid row for each managed device type that has none yet, so calling it again does
        /// not duplicate rows.
        /// </summary>
        private void ActualizarListaFirmware(BDDataContext dc)
        {
            foreach (var tipo in dc.SAT_TipoDispositivos)
            {
                if (_ListaTiposAGestionar.Contains(tipo.ID))
                {
                    // Rows are keyed by Tag, which always holds the device type id set in
                    // InsertarNuevaFilaFirmware.
                    if (BuscaFilaFirmwarePorIDTipoDispositivo(tipo.ID) == null)
                        InsertarNuevaFilaFirmware(tipo, dc);
                }
            }
        }

        /// <summary>
        /// Linear scan by Tag. It returns the first match or null, and casts every row's Tag to
        /// int, so every row must be tagged.
        /// </summary>
        private DataGridViewRow BuscaFilaFirmwarePorIDTipoDispositivo(int idTipo)
        {
            foreach (DataGridViewRow fila in _DGVFirmware.Rows)
            {
                if ((int)fila.Tag == idTipo)
                    return fila;
            }
            return null;
        }

        /// <summary>
        /// Adds one row per device type. The first stored firmware for that type supplies version
        /// and dates; with no firmware, all three cells are empty strings.
        /// </summary>
        private void InsertarNuevaFilaFirmware(SAT_TipoDispositivo tipo, BDDataContext dc)
        {

            int index = _DGVFirmware.Rows.Add(1);
            DataGridViewRow fila = _DGVFirmware.Rows[index];
            fila.Tag = tipo.ID;
            fila.Cells["Dispositivo"].Value = tipo.Nombre;
            // Projects only the columns needed, so the binary is not loaded just to fill the grid.
            var firmware = dc.SAT_Firmwares.Select(x => new { x.IDTipoTerminal, x.Version, x.FechaFichero, x.FechaCarga }).FirstOrDefault(x => x.IDTipoTerminal == tipo.ID);
            if (firmware == null)
            {
                fila.Cells["Version"].Value = "";
                fila.Cells["FechaFW"].Value = "";
                fila.Cells["FechaCarga"].Value = "";
            }
            else
            {
                // An empty stored version triggers GetVersionFirmware, which parses the binary and
                // may save the version it finds.
                if (string.IsNullOrEmpty(firmware.Version))
                    fila.Cells["Version"].Value = GetVersionFirmware(tipo.ID, dc);
                else
                    fila.Cells["Version"].Value = firmware.Version;
                fila.Cells["FechaFW"].Value = firmware.FechaFichero == null ? "" : firmware.FechaFichero.ToString();
                fila.Cells["FechaCarga"].Value = firmware.FechaCarga == null ? "" : firmware.FechaCarga.ToString();
            }
        }

        /// <summary>
        /// Returns the stored version. If none is stored, it parses it from the binary and saves
        /// it, and on a parse or save failure it returns the "unknown" resource string without
        /// saving anything.
        /// </summary>
        private string GetVersionFirmware(int idTipoTerminal, BDDataContext dc)
        {
            var firmware = dc.SAT_Firmwares.Select(x => new { x.IDTipoTerminal, x.Version, x.Firmware }).FirstOrDefault(x => x.IDTipoTerminal == idTipoTerminal);
            if (firmware == null)
                return Properties.Resources.ApartadoSistemaAlarmas_Desconocido;
            string version = firmware.Version;
            // Only the empty case touches the binary; a stored version is returned as is.
            if (string.IsNullOrEmpty(version))
            {
                try
                {
                    version = Utilidades.VersionFirmwareFenbeniaIP(firmware.Firmware.ToArray());
                    // The earlier query projected an anonymous type, which the context does not
                    // track, so the entity is fetched again to set Version before SubmitChanges.
                    dc.SAT_Firmwares.FirstOrDefault(x => x.IDTipoTerminal == idTipoTerminal).Version = version;
                    dc.SubmitChanges();
                }
                catch (Exception)
                {
                    // A failed parse or save leaves the stored version empty, so the next call
                    // tries again.
                    version = Properties.Resources.ApartadoSistemaAlarmas_Desconocido;
                }
            }
            return version;
        }

        /// <summary>
        /// Uploads a firmware file for the selected row's device type. The file name must name that
        /// type and the content must pass the firmware check. The user confirms when replacing an
        /// existing version. After saving, the server is told and the row is refreshed.
        /// </summary>
        private void _PanelFirmware_BotonExtra1Pulsado(object sender)
        {
            //Firmware
            int idTipo;
            string tipoTerminal;
            string versionAntigua;
            string versionNueva;
            var firmware = (_DGVFirmware.SelectedRows.Count > 0) ? _DGVFirmware.SelectedRows[0] : null;
            if (firmware == null)
                return;

            idTipo = (int)firmware.Tag;
            tipoTerminal = firmware.Cells[0].Value.ToString();
            versionAntigua = firmware.Cells["Version"].Value.ToString();
            versionNueva = "";

            using (OpenFileDialog ofd = new OpenFileDialog
            {
                AddExtension = true,
                Filter = Properties.Resources.FProgramacionTerminales_ArchivosDeFirmware + " (*.bin,*.fw)|*.bin;*.fw|" + Properties.Resources.FProgramacionTerminales_TodosLosArchivos + " (*.*)|*.*",
                DefaultExt = ".bin",
                Multiselect = false,
                Title = Properties.Resources.ApartadoTeleprogramacion_BuscadorFicherosFirmware,
                CheckFileExists = true
            })
            {
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // LeerTipoDispositivoFirmware returns the text after "update_" in the first
                    // dot-separated part of the name; it must equal the row's Dispositivo cell,
                    // which holds the type's Nombre. A name without the prefix gives null and is
                    // always refused.
                    if (tipoTerminal != LeerTipoDispositivoFirmware(Path.GetFileName(ofd.FileName)))
                    {
                        PGMessageBox.Avisar("El fichero de firmware seleccionado no se puede cargar en los dispositivos del tipo que ha seleccionado en la lista");
                        return;
                    }
                    using (FileStream fs = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read))
                    {
                        // The whole file is read into memory, because the binary is both validated
                        // and stored as one array.
                        byte[] firmwareBin = new byte[fs.Length];
                        fs.Read(firmwareBin, 0, (int)fs.Length);
                        fs.Close();
                        // Nothing is written to the database until the binary passes this check
                        // and its version is parsed.
                        if (!Utilidades.ValidarFirmwareFenbeniaIP(firmwareBin))
                        {
                            PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_ElFicheroSeleccionadoNoContieneUnFirmwareValidoParaUnTerminalFenbenia, Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales);
                            return;
                        }
                        versionNueva = Utilidades.VersionFirmwareFenbeniaIP(firmwareBin);
                        SAT_Firmware firm;
                        using (BDDataContext dc = new BDDataContext())
                        {
                            // At most one firmware row per type is kept: an existing one is
                            // overwritten, otherwise a new one is inserted.
                            firm = dc.SAT_Firmwares.FirstOrDefault(x => x.IDTipoTerminal == idTipo);
                            if (firm == null)
                            {
                                firm = new SAT_Firmware();
                                dc.SAT_Firmwares.InsertOnSubmit(firm);
                                firm.IDTipoTerminal = idTipo;
                                PGMessageBox.Informar(string.Format(Properties.Resources.FProgramacionTerminales_ElFicheroSeleccionadoContieneLaVersion0DeFirmware, versionNueva), Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales);
                            }
                            else
                            {
                                // Declining leaves the stored firmware and the grid untouched, and
                                // no server event is sent.
                                if (!PGMessageBox.Preguntar(string.Format(Properties.Resources.FProgramacionTerminales_SeVaASustituirLaVersion0DelFirmwarePorLaVersion1DeseaContinuar, versionAntigua, versionNueva), Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales))
                                    return;
                            }
                            firm.Firmware = firmwareBin;
                            // The stored file date is the file's creation time on disk
                            // (LeerFechaFirmware), not a date read from the binary.
                            firm.FechaFichero = LeerFechaFirmware(ofd.FileName);
                            firm.Version = versionNueva;
                            firm.FechaCarga = DateTime.Now;
                            dc.SubmitChanges();
                        }
                        PGMessageBox.Informar(Properties.Resources.ApartadoTeleprogramacion_CargarFirmware_OK, Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales);
                        // The server is told the old and new versions only after SubmitChanges has
                        // succeeded; an exception there skips this event.
                        Eventos.PGEvento_NuevoFirmware p = new Eventos.PGEvento_NuevoFirmware();
                        p.VersionAntigua = versionAntigua;
                        p.VersionNueva = versionNueva;
                        p.IDTipoDispositivo = idTipo;
                        p.TipoDispositivo = tipoTerminal;
                        base.ContenedorCliente.EnviarEventoAlServidor(p);
                        // The grid row is updated in place, so no database reload is needed.
                        var fila = BuscaFilaFirmwarePorIDTipoDispositivo(idTipo);
                        if (fila != null)
                        {
                            fila.Cells["Version"].Value = versionNueva;
                            fila.Cells["FechaFW"].Value = firm.FechaFichero;
                            fila.Cells["FechaCarga"].Value = firm.FechaCarga;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the server to push the stored firmware to terminals the user picks. The search
        /// opens for the resource type mapped from the selected firmware row.
        /// </summary>
        private void _PanelFirmware_BotonExtra2Pulsado(object sender)
        {
            // Read once: each access to this property opens a modal search.
            var lterminales = _ListaTerminalesAConfigurar;
            if (lterminales.Count == 0)
            {
                PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_NoHaSeleccionadoNingunTerminal, Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwarePerifericos);
                return;
            }
            var p = new PAComun.ServicioTelefonia.ActualizarFirmware();
            // Only ids go to the server; EsDispositivoIP is set to true for this window's devices.
            p.IDTerminales = lterminales.Select(x => x.ID).ToList();
            p.EsDispositivoIP = true;
            this.ContenedorCliente.EnviarEventoAlServidor(p);
            PGMessageBox.Informar(Properties.Resources.SeVaARealizarLaActualizacionDelFirmwareParaLosTerminalesSeleccionados, Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwarePerifericos);
        }

        /// <summary>
        /// Uses the file system's creation time, which can differ from when the firmware was built.
        /// </summary>
        private DateTime LeerFechaFirmware(string fichero)
        {
            return File.GetCreationTime(fichero);
        }

        /// <summary>
        /// Takes the first part before a dot and, if it starts with "update_", returns what follows
        /// the first underscore. For "update_ABC_X.v2.bin", the first part "update_ABC_X" gives
        /// "ABC_X"; for "firmware.bin" it returns null.
        /// </summary>
        private string LeerTipoDispositivoFirmware(string fichero)
        {
            var ficheroNombre = fichero.Split('.');
            if (!ficheroNombre[0].StartsWith("update_"))
                return null;
            int pos = ficheroNombre[0].IndexOf('_');
            if (pos == -1)
                return null;
            return ficheroNombre[0].Substring(pos + 1);
        }
        #endregion

        #region Funciones panel Programacion parámetros de Alto Nivel
        /// <summary>
        /// Builds _ListaConfiguraciones from the IP terminal types and every type that can hang
        /// under one, then binds the type combo. Binding it raises
        /// _CBTipoDisp_SelectedValueChanged, which fills the parameter combo and picks which grid
        /// panel shows.
        /// </summary>
        private void IniciarInterfazProgramacionParametrosTerminalesIP(BDDataContext dc)
        {
            // The value combo is laid exactly over the text box so only one of them is visible at
            // a time; _CBParam_SelectedValueChanged switches between them.
            _CBValor.Location = _EValor.Location;
            _CBValor.Size = _EValor.Size;
            _CBValor.Visible = false;
            _PanelTerminales.Visible = true;
            _PanelPerifericos.Visible = false;
            // Both panels share one place; _CBTipoDisp_SelectedValueChanged shows one of them
            // depending on whether the type is an IP terminal.
            _PanelPerifericos.Location = _PanelTerminales.Location;
            _PanelPerifericos.Size = _PanelTerminales.Size;
            PGLog.LogInfoDebug("FProgramacionTerminales: Leyendo tipos de dispositivos");
            // Child types are gathered with Distinct, and the IP terminal types themselves are
            // appended after, so the list covers every resource that can be teleprogrammed from
            // here.
            var tipos = (from x in dc.REC_TipoRecurso_TipoRecursoPadres where PAComun.Clases.Recursos.ListaTiposRecursoTerminalIPNew.Contains(x.IDTipoRecursoPadre) select x.REC_TipoRecurso).Distinct().ToList();
            tipos.AddRange((from x in dc.REC_TipoRecursos where PAComun.Clases.Recursos.ListaTiposRecursoTerminalIPNew.Contains(x.ID) select x).ToList());

            foreach (var tipo in tipos)
            {
                PGLog.LogInfoDebug("FProgramacionTerminales: Leyendo info del tipo " + tipo.Referencia);
                // Types without a configuration class name have nothing to reflect over and are
                // left out.
                if (!string.IsNullOrEmpty(tipo.ClaseXML))
                {
                    ConfigTipoRecurso ctr = new ConfigTipoRecurso();
                    ctr.IDTipoRecurso = tipo.ID;
                    ctr.ClaseConfig = tipo.ClaseXML;
                    ctr.Nombre = tipo.Referencia;
                    ctr.ListaParametros = new List<ConfigTipoRecurso.Parametro>();
                    _ListaConfiguraciones.Add(ctr);
                    // The class name is resolved to a Type, and its parameters are listed
                    // recursively into ctr.ListaParametros.
                    Type t = PGObjetoSerializableXML.BuscarTipoPorNombre(tipo.ClaseXML);
                    LeerParametrosConfiguracionDispositivo(t, ctr, "", null);
                }
            }
            PGLog.LogInfoDebug("FProgramacionTerminales: Fin de la lectura");
            // Types whose class exposed no programmable property are dropped, so the combo only
            // offers types with something to set.
            _ListaConfiguraciones.RemoveAll(x => x.ListaParametros.Count == 0);

            _CBTipoDisp.DataSource = (from x in _ListaConfiguraciones select new ParCombo(x.Nombre, x.IDTipoRecurso)).OrderBy(x => x.Texto).ToList();
            _CBTipoDisp.DisplayMember = "Texto";
            _CBTipoDisp.ValueMember = "Valor";
            // Selects the first configuration in list order, not the first in the name-sorted
            // combo; setting SelectedValue also raises the value-changed handler.
            _CBTipoDisp.SelectedValue = _ListaConfiguraciones.First().IDTipoRecurso;
            PGLog.LogInfoDebug("FProgramacionTerminales: Apartado iniciado");

        }

        /// <summary>
        /// Adds one resource as a row in the terminal grid, with Tag set to the resource id that
        /// _BTeleprogramar_Click later reloads. A resource already in the grid is skipped.
        /// </summary>
        void InsertarTerminalEnLista(RecursoTeleprogramar dispositivo)
        {
            if (dispositivo == null)
                return;
            // Duplicates are detected by Tag, so picking the same terminal in two searches leaves
            // one row.
            foreach (DataGridViewRow fila in _DGVTerminales.Rows)
            {
                if ((int)fila.Tag == dispositivo.ID)
                    return;
            }
            int index = _DGVTerminales.Rows.Add(1);
            DataGridViewRow fila2 = _DGVTerminales.Rows[index];
            fila2.Tag = dispositivo.ID;
            fila2.Cells[Col_NSerie.Name].Value = dispositivo.NSerie;
            fila2.Cells[Col_IP.Name].Value = dispositivo.IP;
            fila2.Cells[Col_MAC.Name].Value = dispositivo.MAC;
            fila2.Cells[Col_Zona.Name].Value = dispositivo.Zona;
        }

        /// <summary>
        /// Clears both grids, not just the terminal one.
        /// </summary>
        private void _PanelTerminales_BotonExtra1Pulsado(object sender)
        {
            //borrar todos los terminales
            _DGVTerminales.Rows.Clear();
            _DGVPerifericos.Rows.Clear();
        }

        /// <summary>
        /// Each pick from the modal search is added without duplicates.
        /// </summary>
        private void _PanelTerminales_BotonNuevoPulsado(object sender)
        {
            foreach (var dispositivo in _ListaTerminalesAConfigurar)
            {
                InsertarTerminalEnLista(dispositivo);
            }
        }

        /// <summary>
        /// MultiSelect is off for this grid, so at most one row is removed per press.
        /// </summary>
        private void _PanelTerminales_BotonEliminarPulsado(object sender)
        {
            //Elimina los terminales seleccionados
            foreach (DataGridViewRow fila in _DGVTerminales.SelectedRows)
            {
                _DGVTerminales.Rows.Remove(fila);
            }
        }

        /// <summary>
        /// Turning on manual selection enables both grid panels; turning it off disables them and
        /// checks _RBTodos, so teleprogramming then uses every resource of the type.
        /// </summary>
        private void _RBSeleccionar_CheckedChanged(object sender, EventArgs e)
        {
            _PanelTerminales.Enabled = _PanelPerifericos.Enabled = _RBSeleccionar.Checked;
            // Keeps the two options opposite even though only this handler reacts to the change.
            _RBTodos.Checked = !_RBSeleccionar.Checked;
        }

        /// <summary>
        /// Empty: _RBSeleccionar_CheckedChanged fires on the same toggle and handles both states.
        /// </summary>
        private void _RBTodos_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Peripheral version of InsertarTerminalEnLista: the row is tagged with the resource id,
        /// duplicates are skipped, and the parent terminal's serial fills the third column.
        /// </summary>
        void InsertarPerifericoEnLista(RecursoTeleprogramar dispositivo)
        {
            if (dispositivo == null)
                return;
            foreach (DataGridViewRow fila in _DGVPerifericos.Rows)
            {
                if ((int)fila.Tag == dispositivo.ID)
                    return;
            }
            int index = _DGVPerifericos.Rows.Add(1);
            DataGridViewRow fila2 = _DGVPerifericos.Rows[index];
            fila2.Tag = dispositivo.ID;
            fila2.Cells[_CNSerie.Name].Value = dispositivo.NSerie;
            fila2.Cells[_CZona.Name].Value = dispositivo.Zona;
            fila2.Cells[_CTerminalPadre.Name].Value = dispositivo.TerminalPadre;
        }

        /// <summary>
        /// Same as the terminal panel's clear: both grids are emptied.
        /// </summary>
        private void _PanelPerifericos_BotonExtra1Pulsado(object sender)
        {
            //borrar todos los terminales
            _DGVTerminales.Rows.Clear();
            _DGVPerifericos.Rows.Clear();
        }

        /// <summary>
        /// Each peripheral picked in the modal search is added once.
        /// </summary>
        private void _PanelPerifericos_BotonNuevoPulsado(object sender)
        {
            foreach (var dispositivo in _ListaPerifericosAConfigurar)
            {
                InsertarPerifericoEnLista(dispositivo);
            }

        }

        /// <summary>
        /// MultiSelect is off for this grid, so at most one row is removed per press.
        /// </summary>
        private void _PanelPerifericos_BotonEliminarPulsado(object sender)
        {
            //Elimina los dispositivos seleccionados
            foreach (DataGridViewRow fila in _DGVPerifericos.SelectedRows)
            {
                _DGVPerifericos.Rows.Remove(fila);
            }
        }

        /// <summary>
        /// Runs on every type change, including while the combo is being bound. It reloads the
        /// parameter list, clears both selection grids and shows the grid that fits the type.
        /// </summary>
        private void _CBTipoDisp_SelectedValueChanged(object sender, EventArgs e)
        {
            // During binding, SelectedValue can be the ParCombo item itself before ValueMember is
            // set; GetIDTipoDispositivoSeleccionado handles both forms.
            int idTipoRecurso = GetIDTipoDispositivoSeleccionado();
            if (idTipoRecurso == -1)
                return;
            // A type missing from the list, or one with no parameters, empties the parameter combo
            // and the value fields.
            var config = _ListaConfiguraciones.FirstOrDefault(x => x.IDTipoRecurso == idTipoRecurso);
            if (config == null || config.ListaParametros.Count == 0)
            {
                _CBParam.DataSource = null;
                _CBValor.Visible = false;
                _EValor.Text = "";
            }
            else
            {
                _CBParam.DataSource = config.ListaParametros.Select(x => new ParCombo(x.NombreParametro, x.Tag)).ToList();
                _CBParam.DisplayMember = "Texto";
                _CBParam.ValueMember = "Valor";
                _CBParam.SelectedIndex = 0;
            }
            // Selections made for the previous type do not apply to the new one, so both grids are
            // emptied.
            _DGVPerifericos.Rows.Clear();
            _DGVTerminales.Rows.Clear();
            // IP terminal types use the terminal grid; any other type uses the peripheral grid.
            _PanelTerminales.Visible = TerminalSeleccionado(idTipoRecurso);
            _PanelPerifericos.Visible = !TerminalSeleccionado(idTipoRecurso);
        }

        /// <summary>
        /// Chooses how the value is entered: the value combo when the parameter has a fixed list
        /// (Combo attribute or bool), otherwise the free text box, which is cleared.
        /// </summary>
        private void _CBParam_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_CBParam.SelectedValue == null)
                return;
            var config = _ListaConfiguraciones.FirstOrDefault(x => x.IDTipoRecurso == GetIDTipoDispositivoSeleccionado());
            if (config == null)
                return;
            // Tags are objects and == compares references here, so the match relies on the combo
            // handing back the same Tag object it was given.
            var param = config.ListaParametros.FirstOrDefault(x => x.Tag == _CBParam.SelectedValue);
            if (param == null)
            {
                _CBValor.Visible = false;
                _EValor.Visible = true;
                _EValor.Text = "";
            }
            else
            {
                // A parameter with an empty value list is treated like one with no list and uses
                // the text box.
                if (param.Valores != null && param.Valores.Count > 0)
                {
                    _CBValor.Visible = true;
                    _EValor.Visible = false;
                    _CBValor.DataSource = param.Valores.ToList();
                    _CBValor.DisplayMember = "Texto";
                    _CBValor.ValueMember = "Valor";
                }
                else
                {
                    _CBValor.Visible = false;
                    _EValor.Visible = true;
                    _EValor.Text = "";
                }
            }
        }

        /// <summary>
        /// Validates type, parameter and value, checks that the value converts to the parameter's
        /// type, and collects the target resources. It then writes the value into each resource's
        /// stored configuration, saving and announcing each one on its own. One resource failing
        /// does not stop the others.
        /// </summary>
        private void _BTeleprogramar_Click(object sender, EventArgs e)
        {
            this.OcultarErrores();
            string valor;
            if (String.IsNullOrEmpty(_CBTipoDisp.Text))
            {
                PGMessageBox.Informar(Properties.Resources.DebeSeleccionarUnTipoDeDispositivoATeleprogramar);
                return;
            }
            if (String.IsNullOrEmpty(_CBParam.Text))
            {
                PGMessageBox.Informar(Properties.Resources.DebeSeleccionarUnParametroATeleprogramar);
                return;
            }
            int idTipoRec = GetIDTipoDispositivoSeleccionado();
            object param = _CBParam.SelectedValue;

            // The visible control says which input is used: the combo gives its SelectedValue
            // (e.g. "True" from lBool), the text box gives its raw text.
            if (_CBValor.Visible)
            {
                if (String.IsNullOrEmpty(_CBValor.Text))
                {
                    PGMessageBox.Informar(Properties.Resources.DebeIntroducirElValorQueDeseaTeleprogramarEnElParametroSeleccionado);
                    return;
                }
                valor = _CBValor.SelectedValue.ToString();
            }
            else
            {
                if (String.IsNullOrEmpty(_EValor.Text))
                {
                    PGMessageBox.Informar(Properties.Resources.DebeIntroducirElValorQueDeseaTeleprogramarEnElParametroSeleccionado);
                    return;
                }
                else
                    valor = _EValor.Text;
            }
            #region Comprobar el valor de configuración para el parámetro.
            try
            {
                // The conversion runs only to catch bad input early; its result is discarded, and
                // SetPropertyValue converts again for each resource.
                var t = _ListaConfiguraciones.FirstOrDefault(x => x.IDTipoRecurso == idTipoRec);
                if (t != null)
                {
                    var par = t.ListaParametros.FirstOrDefault(x => x.Tag == param);
                    if (par != null)
                        TypeDescriptor.GetConverter(par.Tipo).ConvertFromString(valor);
                }
            }
            catch (Exception)
            {
                PGMessageBox.Avisar(Properties.Resources.NoSePuedeAsociarElValorIntroducidoAlParametroSeleccionado);
                return;
            }
            #endregion
            #region Teleprogramar
            // One context serves the whole run; each changed resource is saved with its own
            // SubmitChanges inside the loop.
            using (BDDataContext dc = new BDDataContext())
            {
                List<REC_Recurso> lRecursos = new List<REC_Recurso>();
                // With "select" on, only the grid rows are used: the terminal grid for IP terminal
                // types, the peripheral grid otherwise. With it off, every resource of the type is
                // taken from the database.
                if (_RBSeleccionar.Checked)
                {
                    // Only the grid that matches the kind of type is read; rows in the other grid
                    // are ignored.
                    if (PAComun.Clases.Recursos.ListaTiposRecursoTerminalIPNew.Contains(idTipoRec))
                    {
                        if (_DGVTerminales.Rows.Count == 0)
                        {
                            PGMessageBox.Informar(Properties.Resources.DebeSeleccionarAlgunTerminalParaTeleprogramar);
                            return;
                        }

                        foreach (DataGridViewRow fila in _DGVTerminales.Rows)
                        {
                            lRecursos.Add(dc.REC_Recursos.FirstOrDefault(x => x.ID == (int)fila.Tag));
                        }
                    }
                    else
                    {
                        if (_DGVPerifericos.Rows.Count == 0)
                        {
                            PGMessageBox.Informar(Properties.Resources.DebeSeleccionarAlgunPerifericoParaTeleprogramar);
                            return;
                        }

                        foreach (DataGridViewRow fila in _DGVPerifericos.Rows)
                        {
                            lRecursos.Add(dc.REC_Recursos.FirstOrDefault(x => x.ID == (int)fila.Tag));
                        }
                    }

                }
                else
                    lRecursos = (from x in dc.REC_Recursos where x.IDTipoRecurso == idTipoRec select x).ToList();

                // error stays true once any resource fails, and the summary warning is shown after
                // the loop.
                bool error = false;
                int cont = 0;
                base.ContenedorCliente.ComenzarProgresoAccion(Properties.Resources.GenerandoTeleprogramaciones);
                foreach (var r in lRecursos)
                {
                    // Progress is reported before cont grows, so with 4 resources it shows 0, 25,
                    // 50 and 75 percent and the bar is closed by FinalizarProgresoAccion.
                    base.ContenedorCliente.ActualizarProgresoAccion((cont * 100) / lRecursos.Count, String.Format(Properties.Resources.GenerandoTeleprogramacion0De1, cont, lRecursos.Count));
                    cont++;
                    try
                    {
                        var config = r.LeerConfiguracion();
                        // Returns false when no property of this configuration matches the
                        // parameter; that resource is then neither saved nor announced.
                        if (EscribirParamEnConfig(config, param, valor, null))
                        {
                            // The modified object is written back and saved, then the server is
                            // told this resource's configuration changed.
                            r.EscribirConfiguracion(config);
                            dc.SubmitChanges();
                            PAComun.Clases.PAEvento_RecursoModificado eRecModificado = new PAComun.Clases.PAEvento_RecursoModificado();
                            eRecModificado.AccionRealizada = PAComun.Clases.PAEvento_RecursoModificado.TipoAccion.Modificado;
                            eRecModificado.ConfiguracionModificada = true;
                            eRecModificado.IDRecurso = r.ID;
                            eRecModificado.IDRecursoPadre = r.IDRecursoPadre;
                            eRecModificado.IDTipoRecurso = (REC_TipoRecurso.EnumTipoSistema)r.IDTipoRecurso;
                            base.ContenedorCliente.EnviarEventoAlServidor(eRecModificado);
                        }
                    }
                    catch (Exception)
                    {
                        // The error text names the terminal for IP terminal types, and for others
                        // names the device and the parent resource it hangs from.
                        if (PAComun.Clases.Recursos.ListaTiposRecursoTerminalIPNew.Contains(r.IDTipoRecurso))
                        {
                            base.MostrarErrorGeneral(String.Format(Properties.Resources.ErrorEscribiendoLaConfiguracionDelTerminal0, r.NSerie));
                        }
                        else
                        {
                            base.MostrarErrorGeneral(String.Format(Properties.Resources.ErrorEscribiendoLaConfiguracionDelDispositivo01AsociadoAlTerminal2, r.NSerie, r.REC_TipoRecurso.Referencia, r.IDRecursoPadreREC_Recurso.Nombre));
                        }
                        error = true;
                    }
                }
                // Progress is closed once every resource has been tried, before the summary
                // warning.
                base.ContenedorCliente.FinalizarProgresoAccion();
                if (error)
                {
                    PGMessageBox.Avisar(Properties.Resources.SeHanProducidoErroresDuranteElProcesoDeTeleprogramacionReviseLaListaDeErrores);
                }
            }
            #endregion
        }

        /// <summary>
        /// Returns the selected type id, or -1 when nothing is selected. It accepts either the raw
        /// int or the ParCombo item, since the combo yields the item during binding.
        /// </summary>
        int GetIDTipoDispositivoSeleccionado()
        {
            if (_CBTipoDisp.SelectedValue == null)
                return -1;
            else
                if (_CBTipoDisp.SelectedValue is PGNucleo.ParCombo)
                return (int)((PGNucleo.ParCombo)_CBTipoDisp.SelectedValue).Valor;
            else
                return ((int)_CBTipoDisp.SelectedValue);
        }

        /// <summary>
        /// Returns the resource type mapped from the selected firmware row, or -1 with no
        /// selection. Rows are only tagged with managed type ids, all of which are keys in
        /// ListaRelacionesTipoTerminal.
        /// </summary>
        int GetIDTerminalSeleccionado()
        {
            if (_DGVFirmware.SelectedRows.Count == 0)
                return -1;
            if (_DGVFirmware.SelectedRows[0].Index < 0)
                return -1;
            int idTipoTerminal = (int)_DGVFirmware.SelectedRows[0].Tag;
            // The mapping is looked up in a new dictionary on each call.
            return ListaRelacionesTipoTerminal[idTipoTerminal];
        }

        /// <summary>
        /// Looks for a display name in three places: a public static property "Clase_Propiedad" on
        /// a class named RecursosGestorClase in the property's own assembly, then one named just
        /// "Propiedad", then a DisplayName attribute. Otherwise it returns null.
        /// </summary>
        string DarAtributoNombre(PropertyInfo propiedad)
        {
            // GetTypes runs on every call, once per property walked, since nothing is cached.
            Type type = propiedad.DeclaringType.Assembly.GetTypes().FirstOrDefault(x => x.Name == "RecursosGestorClase");
            if (type != null)
            {
                // The class-qualified key wins, so two classes with a property of the same name
                // can show different texts.
                PropertyInfo p = type.GetProperties(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(x => x.Name == propiedad.DeclaringType.Name + "_" + propiedad.Name);
                if (p != null)
                    return (string)p.GetValue(null, null);
                p = type.GetProperties(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(x => x.Name == propiedad.Name);
                if (p != null)
                    return (string)p.GetValue(null, null);
            }


            // Reached when no resource class exists or neither key matched.
            if (PGUtilidades.DarAtributo(propiedad, "DisplayName") is DisplayNameAttribute a)
                return a.DisplayName;

            return null;
        }

        /// <summary>
        /// Falls back to the property's own name when no display name is found, so a name is never
        /// null or empty.
        /// </summary>
        string GetNombrePropiedad(PropertyInfo p)
        {
            string nombre = DarAtributoNombre(p);
            if (String.IsNullOrEmpty(nombre))
                nombre = p.Name;
            return nombre;
        }

        /// <summary>
        /// Recursively adds the leaf parameters of a configuration class to ctr.ListaParametros.
        /// The display path grows as "Parent - Child". The numeric tag is inherited through
        /// Programable classes, replaced by TagParametro and summed through TagBaseParametro and
        /// TagOffsetParametro. A leaf with a tag is shown as "(tag:D4) path"; one without uses the
        /// path as its tag.
        /// </summary>
        void LeerParametrosConfiguracionDispositivo(Type tipo, ConfigTipoRecurso ctr, string nombreParametro, object tagPrecedente)
        {
            // An instance is needed so a Combo attribute can read its value list from another
            // property of the same object; the type must therefore have a public parameterless
            // constructor.
            object obj = Activator.CreateInstance(tipo);
            // Only public instance getters are walked, the same filter EscribirParamEnConfig uses,
            // so both sides see the same properties.
            foreach (var p in obj.GetType().GetProperties().Where(prop => (!prop.GetGetMethod().IsStatic) && prop.GetGetMethod().IsPublic))
            {
                // Copies are taken per property so one sibling's path or tag never carries over to
                // the next.
                var nombreDepPrev = nombreParametro;
                var tagDepPrev = tagPrecedente;
                bool añadirPar = false;

                // Browsable(false) properties are neither listed nor written.
                var atr = (BrowsableAttribute)PGUtilidades.DarAtributo(p, "Browsable");
                if (atr != null && !atr.Browsable)
                    continue;
                // Trim keeps path segments consistent with the name path built in
                // EscribirParamEnConfig, which also trims.
                string nombreProp = GetNombrePropiedad(p).Trim();

                // Builds the path: with parent "Red" and property "Puerto" this gives "Red -
                // Puerto"; at the top level just "Puerto".
                if (!String.IsNullOrEmpty(nombreDepPrev))
                    nombreDepPrev += " - ";
                nombreDepPrev += nombreProp;

                // TagParametro sets an absolute tag: a class under it is walked with that tag, and
                // any other type becomes a leaf with it.
                GestorClase.TagParametroAttribute fAtrParam = (GestorClase.TagParametroAttribute)PGUtilidades.DarAtributo(p, "TagParametro");
                if (fAtrParam != null)
                {
                    // Classes outside the System namespace are treated as nested configuration
                    // groups; string and other System classes are leaves.
                    if (p.PropertyType.IsClass && !p.PropertyType.FullName.StartsWith("System."))
                    {
                        tagDepPrev = fAtrParam.Tag;
                        LeerParametrosConfiguracionDispositivo(p.PropertyType, ctr, nombreDepPrev, tagDepPrev);
                        continue;
                    }
                    else
                        tagDepPrev = fAtrParam.Tag;
                    añadirPar = true;
                }
                else if (PGUtilidades.DarAtributo(p, "Programable") is GestorClase.ProgramableAttribute)
                {
                    // A Programable class keeps the inherited tag, or none, and only adds its name
                    // to the path.
                    if (p.PropertyType.IsClass && !p.PropertyType.FullName.StartsWith("System."))
                    {
                        LeerParametrosConfiguracionDispositivo(p.PropertyType, ctr, nombreDepPrev, tagDepPrev);
                        continue;
                    }
                    else
                    {
                        añadirPar = true;
                    }
                }
                else
                {
                    // Neither TagParametro nor Programable: only base and offset attributes can
                    // still make this a parameter.
                    GestorClase.TagBaseParametroAttribute fAtrBaseParam = (GestorClase.TagBaseParametroAttribute)PGUtilidades.DarAtributo(p, "TagBaseParametro");
                    GestorClase.TagOffsetParametroAttribute fAtrOffsetParam = (GestorClase.TagOffsetParametroAttribute)PGUtilidades.DarAtributo(p, "TagOffsetParametro");
                    if ((fAtrBaseParam != null) || (fAtrOffsetParam != null))
                    {
                        if (fAtrBaseParam != null)
                        {
                            // A missing tag starts from 0 before summing.
                            if (tagDepPrev == null)
                                tagDepPrev = 0;
                            // Base is added to the inherited tag: inherited 2000 with base 100
                            // gives 2100, which a nested class passes down to its own properties.
                            tagDepPrev = (int)tagDepPrev + (int)fAtrBaseParam.TagBase;
                            if (p.PropertyType.IsClass && !p.PropertyType.FullName.StartsWith("System."))
                            {
                                LeerParametrosConfiguracionDispositivo(p.PropertyType, ctr, nombreDepPrev, tagDepPrev);
                                continue;
                            }
                            else
                            {
                                añadirPar = true;
                            }
                        }
                        // The offset is added after any base on the same property: with inherited
                        // 2100 and offset 5, the leaf's tag is 2105.
                        if (fAtrOffsetParam != null)
                        {
                            if (tagDepPrev == null)
                                tagDepPrev = 0;
                            tagDepPrev = (int)tagDepPrev + (int)fAtrOffsetParam.TagOffset;
                            añadirPar = true;
                        }
                    }
                }

                // Any reflection or cast failure drops only this property; the walk goes on with
                // the next one.
                try
                {
                    if (añadirPar)
                    {
                        ConfigTipoRecurso.Parametro parametro = new ConfigTipoRecurso.Parametro();
                        parametro.Tipo = p.PropertyType;
                        // Numeric tags get a zero-padded prefix so entries sort and read by tag:
                        // tag 12 on "Red - Puerto" shows "(0012) Red - Puerto".
                        if (tagDepPrev != null)
                        {
                            parametro.Tag = tagDepPrev;
                            // Tag is stored as the boxed int and is later compared against the
                            // combo's SelectedValue.
                            parametro.NombreParametro = String.Format("({0:D4}) {1}", tagDepPrev, nombreDepPrev);
                        }
                        else
                        {
                            parametro.NombreParametro = nombreDepPrev;
                            parametro.Tag = nombreDepPrev;
                        }

                        // With a Combo attribute the parameter is only listed if the named list
                        // property exists; otherwise it is skipped.
                        GestorClase.ComboAttribute fAtrCombo = (GestorClase.ComboAttribute)PGUtilidades.DarAtributo(p, "Combo");
                        if (fAtrCombo != null)
                        {
                            // The value list is read from the throwaway instance created above, so
                            // it reflects that property's default contents.
                            var pi = obj.GetType().GetProperty(fAtrCombo.PropiedadListaValores);
                            if (pi != null)
                            {
                                parametro.Valores = pi.GetValue(obj, null) as List<PGNucleo.ParCombo>;
                                ctr.ListaParametros.Add(parametro);
                            }
                        }
                        else if (p.PropertyType == typeof(bool))
                        {
                            // Each bool parameter gets its own copy of lBool.
                            parametro.Valores = lBool.ToList();
                            ctr.ListaParametros.Add(parametro);
                        }
                        else
                            ctr.ListaParametros.Add(parametro);
                    }
                }
                catch
                {
                }
            }

            // For IP terminal types the shared list is sorted by tag, casting every Tag to int.
            // This runs at the end of each recursive call, on the whole list.
            if (PAComun.Clases.Recursos.ListaTiposRecursoTerminalIPNew.Contains(ctr.IDTipoRecurso))
            {
                /*Ordeno según el tag*/
                ctr.ListaParametros = ctr.ListaParametros.OrderBy(x => (int)x.Tag).ToList();
            }
        }

        /// <summary>
        /// Converts the text with the property type's TypeConverter (e.g. "True" to bool, "15" to
        /// int) and sets it; conversion errors reach the caller.
        /// </summary>
        void SetPropertyValue(object config, PropertyInfo p, string valor)
        {
            object value = TypeDescriptor.GetConverter(p.PropertyType).ConvertFromString(valor);
            p.SetValue(config, value, null);
        }

        /// <summary>
        /// Looks for the property that matches param and sets it, following the same attribute
        /// rules used for listing, and returns true on the first write. An integer param is matched
        /// by summed tags; any other param is matched as a "Parent - Child" name path. It returns
        /// false when nothing matches.
        /// </summary>
        bool EscribirParamEnConfig(object config, object param, string valor, object tagPrecedente)
        {
            // Same property filter as LeerParametrosConfiguracionDispositivo, so a listed
            // parameter can be found again here.
            foreach (var p in config.GetType().GetProperties().Where(prop => (!prop.GetGetMethod().IsStatic) && (prop.GetGetMethod().IsPublic)))
            {
                var atr = (BrowsableAttribute)PGUtilidades.DarAtributo(p, "Browsable");
                if (atr != null && !atr.Browsable)
                    continue;
                // Numeric tags and name paths are matched by separate branches; the kind of param
                // decides which one runs.
                if (PGUtilidades.IsIntegerType(param))
                {
                    var fAtrParam = (GestorClase.TagParametroAttribute)PGUtilidades.DarAtributo(p, "TagParametro");
                    if (fAtrParam != null)
                    {
                        // A nested class with its own tag is walked into with that tag, as it is
                        // listed.
                        if (p.PropertyType.IsClass && !p.PropertyType.FullName.StartsWith("System."))
                        {
                            if (EscribirParamEnConfig(p.GetValue(config, null), param, valor, fAtrParam.Tag))
                                return true;
                            continue;
                        }
                        // A leaf with TagParametro matches only when its tag equals param exactly.
                        if ((int)param != (int)fAtrParam.Tag)
                            continue;

                        SetPropertyValue(config, p, valor);
                        return true;
                    }
                    else if (PGUtilidades.DarAtributo(p, "Programable") is GestorClase.ProgramableAttribute
                        && p.PropertyType.IsClass && !p.PropertyType.FullName.StartsWith("System."))
                    {
                        // A Programable nested class keeps the tag it is in.
                        if (EscribirParamEnConfig(p.GetValue(config, null), param, valor, tagPrecedente))
                            return true;
                    }
                    else
                    {
                        // Base and offset are each added to tagPrecedente here: inherited 2000
                        // with base 100 matches param 2100, and a miss recurses into the
                        // property's value with 2100 as its tag.
                        GestorClase.TagBaseParametroAttribute fAtrBaseParam = (GestorClase.TagBaseParametroAttribute)PGUtilidades.DarAtributo(p, "TagBaseParametro");
                        GestorClase.TagOffsetParametroAttribute fAtrOffsetParam = (GestorClase.TagOffsetParametroAttribute)PGUtilidades.DarAtributo(p, "TagOffsetParametro");
                        // When the base does not match, the property's value is searched with the
                        // summed tag, so nested leaves with offsets can match.
                        if (fAtrBaseParam != null)
                        {
                            int tag = 0;
                            // A missing inherited tag counts as 0, as it does when listing.
                            if (tagPrecedente != null)
                                tag = (int)tagPrecedente;
                            tag = tag + (int)fAtrBaseParam.TagBase;
                            if ((int)param == tag)
                            {
                                SetPropertyValue(config, p, valor);
                                return true;
                            }
                            else
                            {
                                object obj = p.GetValue(config, null);
                                if (EscribirParamEnConfig(obj, param, valor, tag))
                                    return true;
                            }
                        }
                        // With inherited 2100 and offset 5, the property matches param 2105.
                        if (fAtrOffsetParam != null)
                        {
                            int tag = 0;
                            if (tagPrecedente != null)
                                tag = (int)tagPrecedente;
                            tag = tag + (int)fAtrOffsetParam.TagOffset;
                            if ((int)param == tag)
                            {
                                SetPropertyValue(config, p, valor);
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    // Only Programable properties can take part in name-path matching; any other
                    // property is skipped on this path.
                    if (PGUtilidades.DarAtributo(p, "Programable") is GestorClase.ProgramableAttribute)
                    {
                        // On the name path tagPrecedente holds the parent path string, not a
                        // number.
                        string nombreDepPrev = tagPrecedente == null ? "" : tagPrecedente.ToString();
                        string nombreProp = GetNombrePropiedad(p).Trim();

                        if (!String.IsNullOrEmpty(nombreDepPrev))
                            nombreDepPrev += " - ";
                        nombreDepPrev += nombreProp;
                        // A prefix test prunes branches: for param "Red - Puerto", only properties
                        // whose path starts that way are walked or set.
                        if (param.ToString().StartsWith(nombreDepPrev))
                        {
                            if (p.PropertyType.IsClass && !p.PropertyType.FullName.StartsWith("System."))
                            {
                                object obj = p.GetValue(config, null);
                                if (EscribirParamEnConfig(obj, param, valor, nombreDepPrev))
                                    return true;
                                continue;
                            }
                            else
                            {
                                // A leaf is set only on an exact path match, so "Red - Puerto"
                                // does not set "Red - PuertoB".
                                if (nombreDepPrev == param.ToString())
                                {
                                    SetPropertyValue(config, p, valor);
                                    return true;
                                }
                            }
                        }
                    }
                    else
                        continue;
                }
            }
            // No property matched; the caller then neither saves nor announces this resource.
            return false;
        }
        #endregion

        #endregion

        #region Funciones IReceptorEventos
        /// <summary>
        /// The two server event types this window handles in ProcesarEvento.
        /// </summary>
        public List<Type> ClasesEventoRecepcion
        {
            get
            {
                List<Type> lista = new List<Type>();

                lista.Add(typeof(NotificarEstadoConfiguracionTerminalIP));
                lista.Add(typeof(NotificarEliminarConfiguracionTerminalIP));

                return lista;
            }
        }

        /// <summary>
        /// Keeps listaTerminales in step with the server. A removal event deletes one row, or all
        /// rows when its id is 0. A state event updates or adds the terminal's row. Rows are
        /// identified by Cells[0].Tag, which holds the terminal id.
        /// </summary>
        public void ProcesarEvento(PGEvento evento)
        {
            if (evento is NotificarEliminarConfiguracionTerminalIP)
            {
                // An id of 0 means every row is cleared.
                if (((NotificarEliminarConfiguracionTerminalIP)evento).idTerminal != 0)
                {

                    DataGridViewRow Fila = null;
                    foreach (DataGridViewRow r in listaTerminales.Rows)
                        if ((r.Cells[0].Tag != null) && ((int)r.Cells[0].Tag == ((NotificarEliminarConfiguracionTerminalIP)evento).idTerminal))
                        {
                            Fila = r;
                            break;
                        }
                    if (Fila != null)
                    {
                        listaTerminales.Rows.Remove(Fila);
                    }
                }
                else
                {
                    // Clears the whole state grid; later state events add rows back one by one.
                    listaTerminales.Rows.Clear();
                }
            }
            else
                if (evento is NotificarEstadoConfiguracionTerminalIP)
            {
                // Finds the terminal's row by the id kept in the first cell's Tag, and adds a
                // tagged row if none exists.
                DataGridViewRow Fila = null;
                var evInfoTerm = (NotificarEstadoConfiguracionTerminalIP)evento;
                foreach (DataGridViewRow r in listaTerminales.Rows)
                    if ((r.Cells[0].Tag != null) && ((int)r.Cells[0].Tag == evInfoTerm.IdTerminal))
                    {
                        Fila = r;
                        break;
                    }
                // A new row is tagged before its cells are filled, so the next event for this
                // terminal finds it.
                if (Fila == null)
                {
                    int indx = listaTerminales.Rows.Add();
                    Fila = listaTerminales.Rows[indx];
                    Fila.Cells[0].Tag = evInfoTerm.IdTerminal;
                }
                // Missing text is shown as question marks so empty cells are not mistaken for real
                // values.
                Fila.Cells[0].Value = (String.IsNullOrEmpty(evInfoTerm.Modelo) ? "???????" : evInfoTerm.Modelo);
                Fila.Cells[1].Value = (String.IsNullOrEmpty(evInfoTerm.VersionFirmwareHW) ? "???????" : evInfoTerm.VersionFirmwareHW);
                Fila.Cells[2].Value = (String.IsNullOrEmpty(evInfoTerm.Nombre) ? "???????" : evInfoTerm.Nombre);
                Fila.Cells[3].Value = string.Format("({0}) {1}", evInfoTerm.FechaEstado, evInfoTerm.Estado);
                // States are compared upper-cased, so the server's letter case does not matter:
                // rest is white, error light red, disabled grey, and any other state light green.
                if (evInfoTerm.Estado.ToUpper() == "ESTADOREPOSO")
                    Fila.DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                else
                    if (evInfoTerm.Estado.ToUpper() == "ESTADOERROR")
                    Fila.DefaultCellStyle.BackColor = Color.FromArgb(255, 200, 200);
                else
                        if (evInfoTerm.Estado.ToUpper() == "ESTADODESHABILITADO")
                    Fila.DefaultCellStyle.BackColor = Color.FromArgb(200, 200, 200);
                else
                    Fila.DefaultCellStyle.BackColor = Color.FromArgb(200, 255, 200);
                Fila.Cells[4].Value = evInfoTerm.DireccionMAC;
                // The address cell is "database IP/device IP"; OnAbrirWeb cuts at the "/" to open
                // the database address.
                Fila.Cells[5].Value = evInfoTerm.BDDireccionIP + "/" + (String.IsNullOrEmpty(evInfoTerm.HWDireccionIP) ? "????????" : evInfoTerm.HWDireccionIP);
            }
        }

        /// <summary>
        /// Always true: the window depends on server events for its state grid.
        /// </summary>
        public bool RequiereConexionConServidor
        {
            get { return true; }
        }
        #endregion

        #region Disabled Funciones IFormulario

        /// <summary>
        /// All toolbar buttons are reported inactive; the window works through its own panels and
        /// context menu, so the On… handlers below are empty.
        /// </summary>
        public bool BotonNuevoActivo//Gestionamos eventos diferente
        {
            get { return false; }
        }
        public bool BotonBuscarActivo//Gestionamos eventos diferente
        {
            get { return false; }
        }
        public bool BotonGuardarActivo//Gestionamos eventos diferente
        {
            get { return false; }
        }
        public bool BotonEliminarActivo//Gestionamos eventos diferente
        {
            get { return false; }
        }
        public bool BotonActualizarActivo//Gestionamos eventos diferente
        {
            get { return false; }
        }
        public bool BotonImprimirActivo//Gestionamos eventos diferente
        {
            get { return false; }
        }
        public bool BotonDeshacerActivo//Gestionamos eventos diferente
        {
            get { return false; }
        }
        public bool PermitirMultiplesInstancias//Gestionamos eventos diferente
        {
            get { return false; }
        }
        /// <summary>
        /// Never reached while the matching Boton…Activo returns false.
        /// </summary>
        public void OnBotonNuevo()
        {
        }
        public void OnBotonBuscar()
        {
        }
        public void OnBotonGuardar()
        {
        }
        public void OnBotonEliminar()
        {
        }
        public void OnBotonActualizar()
        {
        }
        public void OnBotonImprimir()
        {
        }
        public void OnBotonDeshacer()
        {
        }
        #endregion

        /// <summary>
        /// Holds a device type's firmware version and dates.
        /// </summary>
        internal class InfoFirmware
        {
            public int TipoDispositivo { get; internal set; }
            public string Version { get; internal set; }
            public DateTime? FechaCarga { get; internal set; }
            public DateTime? FechaFichero { get; internal set; }
            public InfoFirmware(int idTipo, string version, DateTime? fechaCarga, DateTime? fechaFichero)
            {
                TipoDispositivo = idTipo;
                Version = version;
                FechaCarga = fechaCarga;
                FechaFichero = fechaFichero;
            }
        }

        /// <summary>
        /// Row shape for the modal searches: its property names become DataTable columns, so they
        /// must match the field names given to PGConfigBuscadorDataTable. IP and MAC are null for
        /// peripherals, and TerminalPadre is null for terminals.
        /// </summary>
        internal class RecursoTeleprogramar
        {
            public int ID { get; internal set; }
            public string NSerie { get; internal set; }
            public string IP { get; internal set; }
            public string MAC { get; internal set; }
            public string Zona { get; internal set; }
            public string Tipo { get; internal set; }
            public string TerminalPadre { get; internal set; }
            /// <summary>
            /// The nombre argument is stored as NSerie; callers pass the resource's serial.
            /// </summary>
            public RecursoTeleprogramar(int id, string nombre, string tipo, string ip, string mac, string zona, string terminalPadre)
            {
                ID = id;
                NSerie = nombre;
                Tipo = tipo;
                IP = ip;
                MAC = mac;
                Zona = zona;
                TerminalPadre = terminalPadre;
            }
        }

        #region Funciones terminales
        /// <summary>
        /// Every resource whose type is an IP terminal type, loaded into memory;
        /// _ListaTerminalesAConfigurar filters it further by zone and type.
        /// </summary>
        private List<REC_Recurso> ListaTerminales(BDDataContext dc)
        {
            return (from x in dc.REC_Recursos
                    where (PAComun.Clases.Recursos.ListaTiposRecursoTerminalIPNew.Contains(x.IDTipoRecurso))
                    select x).ToList();
        }
        #endregion

        /// <summary>
        /// Decides which grid the type uses: true for IP terminal types (terminal grid), false for
        /// every other type (peripheral grid).
        /// </summary>
        private bool TerminalSeleccionado(int idTipoRecursoSeleccionado)
        {
            return PAComun.Clases.Recursos.ListaTiposRecursoTerminalIPNew.Contains(idTipoRecursoSeleccionado);
        }
        #region Funciones eventos menu contextual

        /// <summary>
        /// Sends a logging-follow request for the selected state rows, with the duration taken from
        /// the clicked menu item's Tag. Those Tags are "5", "10", "20", "30", "60" or "0", set in
        /// InitializeComponent.
        /// </summary>
        void OnSeguimientoTerminalFichero(object sender, EventArgs e)
        {
            var ev = new PAComun.Clases.EventoConfiguracionIP();
            ev.Accion = PAComun.Clases.EventoConfiguracionIP.TipoAccion.LogSeguimientoFichero;
            ev.IdTerminales = new List<int>();
            for (int i = 0; i < listaTerminales.SelectedRows.Count; i++)
            {
                int Id = (int)listaTerminales.SelectedRows[i].Cells[0].Tag;
                ev.IdTerminales.Add(Id);
            }
            ToolStripMenuItem opcionClicada = (sender as ToolStripMenuItem);
            // int.Parse requires every item wired to this handler to carry a numeric Tag.
            ev.Tiempo = int.Parse(opcionClicada.Tag.ToString());
            if (ev.IdTerminales.Count > 0)
                base.ContenedorCliente.EnviarEventoAlServidor(ev);
        }

        /// <summary>
        /// Same as OnSeguimientoTerminalFichero with the SeguimientoFichero action; the durations
        /// come from the "durante…" items' Tags.
        /// </summary>
        void OnSeguimientoFichero(object sender, EventArgs e)
        {
            var ev = new PAComun.Clases.EventoConfiguracionIP();
            ev.Accion = PAComun.Clases.EventoConfiguracionIP.TipoAccion.SeguimientoFichero;
            ev.IdTerminales = new List<int>();
            for (int i = 0; i < listaTerminales.SelectedRows.Count; i++)
            {
                int Id = (int)listaTerminales.SelectedRows[i].Cells[0].Tag;
                ev.IdTerminales.Add(Id);
            }
            ToolStripMenuItem opcionClicada = (sender as ToolStripMenuItem);
            ev.Tiempo = int.Parse(opcionClicada.Tag.ToString());
            if (ev.IdTerminales.Count > 0)
                base.ContenedorCliente.EnviarEventoAlServidor(ev);
        }
        /// <summary>
        /// Like the other menu actions, it collects the terminal ids stored in Cells[0].Tag of the
        /// selected rows and sends the event only if there is at least one.
        /// </summary>
        void OnDeshabilitar(object sender, EventArgs e)
        {
            var ev = new PAComun.Clases.EventoConfiguracionIP();
            ev.Accion = PAComun.Clases.EventoConfiguracionIP.TipoAccion.DeshabilitarEnMonitorizacion;
            ev.IdTerminales = new List<int>();
            for (int i = 0; i < listaTerminales.SelectedRows.Count; i++)
            {
                int Id = (int)listaTerminales.SelectedRows[i].Cells[0].Tag;
                ev.IdTerminales.Add(Id);
            }
            if (ev.IdTerminales.Count > 0)
                base.ContenedorCliente.EnviarEventoAlServidor(ev);
        }

        /// <summary>
        /// Requests the initial state for the selected terminals; nothing is sent when no row is
        /// selected.
        /// </summary>
        void OnPasarEstadoInicial(object sender, EventArgs e)
        {
            var ev = new PAComun.Clases.EventoConfiguracionIP();
            ev.Accion = PAComun.Clases.EventoConfiguracionIP.TipoAccion.PasarAEstadoInicial;
            ev.IdTerminales = new List<int>();
            for (int i = 0; i < listaTerminales.SelectedRows.Count; i++)
            {
                int Id = (int)listaTerminales.SelectedRows[i].Cells[0].Tag;
                ev.IdTerminales.Add(Id);
            }
            if (ev.IdTerminales.Count > 0)
                base.ContenedorCliente.EnviarEventoAlServidor(ev);
        }
        void OnProgramarParametrosRed(object sender, EventArgs e)
        {
            var ev = new PAComun.Clases.EventoConfiguracionIP();
            ev.Accion = PAComun.Clases.EventoConfiguracionIP.TipoAccion.ProgramarParamRed;
            ev.IdTerminales = new List<int>();
            for (int i = 0; i < listaTerminales.SelectedRows.Count; i++)
            {
                int Id = (int)listaTerminales.SelectedRows[i].Cells[0].Tag;
                ev.IdTerminales.Add(Id);
            }
            if (ev.IdTerminales.Count > 0)
                base.ContenedorCliente.EnviarEventoAlServidor(ev);
        }

        void OnActualizarFirmware(object sender, EventArgs e)
        {
            var ev = new PAComun.Clases.EventoConfiguracionIP();
            ev.Accion = PAComun.Clases.EventoConfiguracionIP.TipoAccion.ActualizarFirmware;
            ev.IdTerminales = new List<int>();
            for (int i = 0; i < listaTerminales.SelectedRows.Count; i++)
            {
                int Id = (int)listaTerminales.SelectedRows[i].Cells[0].Tag;
                ev.IdTerminales.Add(Id);
            }
            if (ev.IdTerminales.Count > 0)
                base.ContenedorCliente.EnviarEventoAlServidor(ev);
        }

        void OnActualizarConfiguracion(object sender, EventArgs e)
        {
            var ev = new PAComun.Clases.EventoConfiguracionIP();
            ev.Accion = PAComun.Clases.EventoConfiguracionIP.TipoAccion.ActualizarConfiguracion;
            ev.IdTerminales = new List<int>();
            for (int i = 0; i < listaTerminales.SelectedRows.Count; i++)
            {
                int Id = (int)listaTerminales.SelectedRows[i].Cells[0].Tag;
                ev.IdTerminales.Add(Id);
            }
            if (ev.IdTerminales.Count > 0)
                base.ContenedorCliente.EnviarEventoAlServidor(ev);
        }

        /// <summary>
        /// Reload actions carry no terminal list and are sent even with no selection.
        /// </summary>
        void OnRecargarTerminalesIP(object sender, EventArgs e)
        {
            var ev = new PAComun.Clases.EventoConfiguracionIP();
            ev.Accion = PAComun.Clases.EventoConfiguracionIP.TipoAccion.ActualizarTerminalesIP;
            base.ContenedorCliente.EnviarEventoAlServidor(ev);
        }

        void OnRecargarTarjetas(object sender, EventArgs e)
        {
            var ev = new PAComun.Clases.EventoConfiguracionIP();
            ev.Accion = PAComun.Clases.EventoConfiguracionIP.TipoAccion.ActualizarListaTarjetas;
            base.ContenedorCliente.EnviarEventoAlServidor(ev);
        }
        void OnRecargarFirmware(object sender, EventArgs e)
        {
            var ev = new PAComun.Clases.EventoConfiguracionIP();
            ev.Accion = PAComun.Clases.EventoConfiguracionIP.TipoAccion.ActualizarListaFirmware;
            base.ContenedorCliente.EnviarEventoAlServidor(ev);
        }

        void OnReiniciar(object sender, EventArgs e)
        {
            var ev = new PAComun.Clases.EventoConfiguracionIP();
            ev.Accion = PAComun.Clases.EventoConfiguracionIP.TipoAccion.Reiniciar;
            ev.IdTerminales = new List<int>();
            for (int i = 0; i < listaTerminales.SelectedRows.Count; i++)
            {
                int Id = (int)listaTerminales.SelectedRows[i].Cells[0].Tag;
                ev.IdTerminales.Add(Id);
            }
            if (ev.IdTerminales.Count > 0)
                base.ContenedorCliente.EnviarEventoAlServidor(ev);
        }

        void OnReconfigurarDesdeFabrica(object sender, EventArgs e)
        {
            var ev = new PAComun.Clases.EventoConfiguracionIP();
            ev.Accion = PAComun.Clases.EventoConfiguracionIP.TipoAccion.ReconfigurarDesdeFabrica;
            ev.IdTerminales = new List<int>();
            for (int i = 0; i < listaTerminales.SelectedRows.Count; i++)
            {
                int Id = (int)listaTerminales.SelectedRows[i].Cells[0].Tag;
                ev.IdTerminales.Add(Id);
            }
            if (ev.IdTerminales.Count > 0)
                base.ContenedorCliente.EnviarEventoAlServidor(ev);
        }

        /// <summary>
        /// Opens each selected terminal's database IP with the shell; the cell must hold the
        /// "IP/IP" text written by ProcesarEvento.
        /// </summary>
        void OnAbrirWeb(object sender, EventArgs e)
        {
            for (int i = 0; i < listaTerminales.SelectedRows.Count; i++)
            {
                string ip = (string)listaTerminales.SelectedRows[i].Cells[5].Value;
                //quitar el /........
                int pos = ip.IndexOf('/');
                // Keeps the text before the first "/": "A/B" becomes "A".
                ip = ip.Substring(0, pos);
                // The built string is handed to Process.Start, so the system's registered handler
                // opens it.
                System.Diagnostics.Process.Start(String.Format("http:\\\\{0}", ip));
            }
        }

        /// <summary>
        /// Sends the UCR check action for the selected terminals, only when at least one is
        /// selected.
        /// </summary>
        void OnComprobarUCR(object sender, EventArgs e)
        {
            var ev = new PAComun.Clases.EventoConfiguracionIP();
            ev.Accion = PAComun.Clases.EventoConfiguracionIP.TipoAccion.ComprobarUCR;
            ev.IdTerminales = new List<int>();
            for (int i = 0; i < listaTerminales.SelectedRows.Count; i++)
            {
                int Id = (int)listaTerminales.SelectedRows[i].Cells[0].Tag;
                ev.IdTerminales.Add(Id);
            }
            if (ev.IdTerminales.Count > 0)
                base.ContenedorCliente.EnviarEventoAlServidor(ev);
        }

        /// <summary>
        /// One resource type's programmable parameters, built by
        /// LeerParametrosConfiguracionDispositivo and read by the combos and the teleprogram
        /// button.
        /// </summary>
        internal class ConfigTipoRecurso
        {
            internal int IDTipoRecurso { get; set; }
            internal string Nombre { get; set; }
            internal string ClaseConfig { get; set; }
            internal List<Parametro> ListaParametros { get; set; }

            /// <summary>
            /// A listed parameter: Tag is a boxed int tag or the name path string, and it is what
            /// EscribirParamEnConfig receives. Tipo drives the value conversion, and Valores, when
            /// set, fills the value combo.
            /// </summary>
            internal class Parametro
            {
                /// <summary>
                /// Its runtime type selects the matching branch in EscribirParamEnConfig: integer
                /// tags are matched numerically, anything else as a name path.
                /// </summary>
                internal object Tag { get; set; }
                internal string NombreParametro { get; set; }
                internal Type Tipo { get; set; }
                internal List<ParCombo> Valores { get; set; }
            }
        }
        #endregion

        #region Diseño

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Firmware grid: one row per managed device type, with Tag set to the type id.
        /// </summary>
        private PGNucleo.Controles.PGDataGridEnPanel _DGVFirmware;
        private PGNucleo.PGControlPanelGestion _PanelFirmware;
        private PGNucleo.GestorClase _GCActualizarFW;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton _RBTodos;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton _RBSeleccionar;
        private PGNucleo.Controles.PGDataGridEnPanel _DGVTerminales;
        private PGNucleo.PGControlPanelGestion _PanelTerminales;
        private ComponentFactory.Krypton.Toolkit.KryptonButton _BTeleprog;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dispositivo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Version;
        private System.Windows.Forms.DataGridViewTextBoxColumn FechaFw;
        private System.Windows.Forms.DataGridViewTextBoxColumn FechaCarga;
        /// <summary>
        /// State grid driven by ProcesarEvento. Its column order (model, firmware version, name,
        /// state, MAC, addresses) is relied on by index there and in OnAbrirWeb.
        /// </summary>
        public ComponentFactory.Krypton.Toolkit.KryptonDataGridView listaTerminales;
        private System.Windows.Forms.ContextMenuStrip MenuContextual;
        private System.Windows.Forms.ToolStripMenuItem deshabilitarToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem programarParamétrosDeRedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actualizarFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actualizarConfiguraciónToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem programarTarjetasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comprobarUCRToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem reiniciarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem volverAConfiguracionDeFábricaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem abrirWEBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem seguimientoFichero;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem durante5MinutosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem durante10MinutosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem durante20MinutosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem durante30MinutosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem durante60MinutosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem siempreToolStripMenuItem;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox _CBParam;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel _LParam;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox _EValor;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel _LValor;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox _CBValor;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox kryptonComboBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonButton kryptonButton1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox kryptonTextBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox kryptonComboBox2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox _EValorPerif;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox _CBValorPerif;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox _CBParamPerif;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup1;
        private PGNucleo.PGFlowLayoutPanel pgFlowLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup2;
        private PGNucleo.PGFlowLayoutPanel pgFlowLayoutPanel2;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup4;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup5;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton _RBPerifTodos;
        private PGNucleo.PGControlPanelGestion _PanelPerif;
        private PGNucleo.Controles.PGDataGridEnPanel _DGVPerifericos1;
        private ComponentFactory.Krypton.Toolkit.KryptonRadioButton _RBPerifSeleccionar;
        private System.Windows.Forms.DataGridViewTextBoxColumn _CPerifNSerie;
        private System.Windows.Forms.DataGridViewTextBoxColumn _CPerfiTerminal;
        private System.Windows.Forms.DataGridViewTextBoxColumn _CPerifZona;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup6;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox _CBTipoDisp;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup kryptonHeaderGroup3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox _CBTipoPerif1;
        private PGNucleo.PGControlPanelGestion _PanelPerifericos;
        private PGNucleo.Controles.PGDataGridEnPanel _DGVPerifericos;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_NSerie;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_IP;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_MAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Zona;
        private System.Windows.Forms.DataGridViewTextBoxColumn _CNSerie;
        private System.Windows.Forms.DataGridViewTextBoxColumn _CTerminalPadre;
        private System.Windows.Forms.DataGridViewTextBoxColumn _CZona;
        private ComponentFactory.Krypton.Toolkit.KryptonButton _BTeleprogramar;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nombre;
        private System.Windows.Forms.DataGridViewTextBoxColumn Estado;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;

        /// <summary>
        /// Disposes the designer container's components before the base window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers. Categories are added in the order parameters
        /// (PanelCategoria3), firmware (PanelCategoria2), state (PanelCategoria1); that makes the
        /// parameter panel Categorias[0], which _ListaTerminalesAConfigurar tests. Load and Shown
        /// are hooked at the end, so data loading starts only after every control exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PGNucleo.GestorClase.CampoCombo campoCombo1 = new PGNucleo.GestorClase.CampoCombo();
            PGNucleo.GestorClase.CampoBoton campoBoton1 = new PGNucleo.GestorClase.CampoBoton();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FProgramacionTerminalesIP));
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana1 = new PGNucleo.PGVentana.PGCategoriaVentana();
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana2 = new PGNucleo.PGVentana.PGCategoriaVentana();
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana3 = new PGNucleo.PGVentana.PGCategoriaVentana();
            this._DGVFirmware = new PGNucleo.Controles.PGDataGridEnPanel();
            this.Dispositivo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Version = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FechaFw = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FechaCarga = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._PanelFirmware = new PGNucleo.PGControlPanelGestion();
            this._GCActualizarFW = new PGNucleo.GestorClase();
            this._RBTodos = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this._RBSeleccionar = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this._DGVTerminales = new PGNucleo.Controles.PGDataGridEnPanel();
            this.Col_NSerie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_IP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_MAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Zona = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._BTeleprog = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this._PanelTerminales = new PGNucleo.PGControlPanelGestion();
            this.listaTerminales = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.MenuContextual = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deshabilitarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.programarParamétrosDeRedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actualizarFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actualizarConfiguraciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.programarTarjetasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comprobarUCRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.reiniciarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.volverAConfiguracionDeFábricaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.seguimientoFichero = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.durante5MinutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.durante10MinutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.durante20MinutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.durante30MinutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.durante60MinutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.siempreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.abrirWEBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._CBParam = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this._LParam = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this._LValor = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this._EValor = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this._CBValor = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonComboBox1 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonButton1 = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonTextBox1 = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonComboBox2 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this._CBParamPerif = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this._CBValorPerif = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this._EValorPerif = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.kryptonHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.kryptonHeaderGroup2 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this._BTeleprogramar = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this._PanelPerifericos = new PGNucleo.PGControlPanelGestion();
            this._DGVPerifericos = new PGNucleo.Controles.PGDataGridEnPanel();
            this._CNSerie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._CTerminalPadre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._CZona = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pgFlowLayoutPanel1 = new PGNucleo.PGFlowLayoutPanel();
            this.kryptonHeaderGroup6 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this._CBTipoDisp = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.pgFlowLayoutPanel2 = new PGNucleo.PGFlowLayoutPanel();
            this.kryptonHeaderGroup3 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this._CBTipoPerif1 = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonHeaderGroup4 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.kryptonHeaderGroup5 = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this._RBPerifTodos = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this._PanelPerif = new PGNucleo.PGControlPanelGestion();
            this._DGVPerifericos1 = new PGNucleo.Controles.PGDataGridEnPanel();
            this._CPerifNSerie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._CPerfiTerminal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._CPerifZona = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._RBPerifSeleccionar = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
            this.Tipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Estado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria1)).BeginInit();
            this.PanelCategoria1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria2)).BeginInit();
            this.PanelCategoria2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria3)).BeginInit();
            this.PanelCategoria3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._PanelFondo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._DGVFirmware)).BeginInit();
            this._PanelFirmware.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GCActualizarFW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._DGVTerminales)).BeginInit();
            this._PanelTerminales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listaTerminales)).BeginInit();
            this.MenuContextual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._CBParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._CBValor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._CBParamPerif)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._CBValorPerif)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1.Panel)).BeginInit();
            this.kryptonHeaderGroup1.Panel.SuspendLayout();
            this.kryptonHeaderGroup1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup2.Panel)).BeginInit();
            this.kryptonHeaderGroup2.Panel.SuspendLayout();
            this.kryptonHeaderGroup2.SuspendLayout();
            this._PanelPerifericos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._DGVPerifericos)).BeginInit();
            this.pgFlowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup6.Panel)).BeginInit();
            this.kryptonHeaderGroup6.Panel.SuspendLayout();
            this.kryptonHeaderGroup6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._CBTipoDisp)).BeginInit();
            this.pgFlowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup3.Panel)).BeginInit();
            this.kryptonHeaderGroup3.Panel.SuspendLayout();
            this.kryptonHeaderGroup3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._CBTipoPerif1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup4.Panel)).BeginInit();
            this.kryptonHeaderGroup4.Panel.SuspendLayout();
            this.kryptonHeaderGroup4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup5.Panel)).BeginInit();
            this.kryptonHeaderGroup5.Panel.SuspendLayout();
            this.kryptonHeaderGroup5.SuspendLayout();
            this._PanelPerif.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._DGVPerifericos1)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelCategoria1
            // 
            this.PanelCategoria1.Controls.Add(this.listaTerminales);
            // 
            // PanelCategoria2
            // 
            this.PanelCategoria2.Controls.Add(this._PanelFirmware);
            // 
            // PanelCategoria3
            // 
            this.PanelCategoria3.Controls.Add(this.pgFlowLayoutPanel1);
            // 
            // _DGVFirmware
            // 
            this._DGVFirmware.AllowUserToAddRows = false;
            this._DGVFirmware.AllowUserToDeleteRows = false;
            this._DGVFirmware.AllowUserToResizeRows = false;
            this._DGVFirmware.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._DGVFirmware.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Dispositivo,
            this.Version,
            this.FechaFw,
            this.FechaCarga});
            resources.ApplyResources(this._DGVFirmware, "_DGVFirmware");
            this._DGVFirmware.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._DGVFirmware.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this._DGVFirmware.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVFirmware.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVFirmware.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVFirmware.MultiSelect = false;
            this._DGVFirmware.Name = "_DGVFirmware";
            this._DGVFirmware.ReadOnly = true;
            this._DGVFirmware.RowHeadersVisible = false;
            this._DGVFirmware.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._DGVFirmware.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._DGVFirmware.SuspenderRepintado = false;
            // 
            // Dispositivo
            // 
            resources.ApplyResources(this.Dispositivo, "Dispositivo");
            this.Dispositivo.Name = "Dispositivo";
            this.Dispositivo.ReadOnly = true;
            // 
            // Version
            // 
            resources.ApplyResources(this.Version, "Version");
            this.Version.Name = "Version";
            this.Version.ReadOnly = true;
            // 
            // FechaFw
            // 
            resources.ApplyResources(this.FechaFw, "FechaFw");
            this.FechaFw.Name = "FechaFw";
            this.FechaFw.ReadOnly = true;
            // 
            // FechaCarga
            // 
            this.FechaCarga.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.FechaCarga, "FechaCarga");
            this.FechaCarga.Name = "FechaCarga";
            this.FechaCarga.ReadOnly = true;
            // 
            // _PanelFirmware
            // 
            this._PanelFirmware.BackColor = System.Drawing.Color.Transparent;
            this._PanelFirmware.BotonBajarEnabled = true;
            resources.ApplyResources(this._PanelFirmware, "_PanelFirmware");
            this._PanelFirmware.BotonBajarVisible = false;
            this._PanelFirmware.BotonEditarEnabled = true;
            this._PanelFirmware.BotonEditarVisible = false;
            this._PanelFirmware.BotonEliminarEnabled = true;
            this._PanelFirmware.BotonEliminarVisible = false;
            this._PanelFirmware.BotonExtra1Enabled = true;
            this._PanelFirmware.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelFirmware.BotonExtra1Imagen")));
            this._PanelFirmware.BotonExtra1Visible = true;
            this._PanelFirmware.BotonExtra2Enabled = true;
            this._PanelFirmware.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelFirmware.BotonExtra2Imagen")));
            this._PanelFirmware.BotonExtra2Visible = true;
            this._PanelFirmware.BotonNuevoEnabled = true;
            this._PanelFirmware.BotonNuevoVisible = false;
            this._PanelFirmware.BotonSubirEnabled = true;
            this._PanelFirmware.BotonSubirVisible = false;
            this._PanelFirmware.Controls.Add(this._DGVFirmware);
            this._PanelFirmware.Imagen = null;
            this._PanelFirmware.Name = "_PanelFirmware";
            this._PanelFirmware.SoloLectura = false;
            this._PanelFirmware.BotonExtra1Pulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelFirmware_BotonExtra1Pulsado);
            this._PanelFirmware.BotonExtra2Pulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelFirmware_BotonExtra2Pulsado);
            // 
            // _GCActualizarFW
            // 
            this._GCActualizarFW.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCActualizarFW.BackColor = System.Drawing.Color.Transparent;
            campoCombo1.DisplayMember = "";
            resources.ApplyResources(campoCombo1, "campoCombo1");
            campoCombo1.Nombre = "IDTipoTerminalFirmware";
            campoCombo1.SeparacionVertical = 3;
            campoCombo1.Tag = null;
            campoCombo1.ValueMember = "";
            campoBoton1.CentrarTexto = false;
            resources.ApplyResources(campoBoton1, "campoBoton1");
            campoBoton1.Nombre = "ActualizarFirmware";
            campoBoton1.SeparacionVertical = 3;
            campoBoton1.Tag = null;
            this._GCActualizarFW.Configuracion.Add(campoCombo1);
            this._GCActualizarFW.Configuracion.Add(campoBoton1);
            this._GCActualizarFW.ImagenCabecera = null;
            resources.ApplyResources(this._GCActualizarFW, "_GCActualizarFW");
            this._GCActualizarFW.MostrarCabecera = true;
            this._GCActualizarFW.MostrarColumnaChecks = false;
            this._GCActualizarFW.Name = "_GCActualizarFW";
            this._GCActualizarFW.OrigenDatos = null;
            this._GCActualizarFW.SeparacionCabecera = 13;
            this._GCActualizarFW.SeparacionVertical = 3;
            this._GCActualizarFW.SoloLectura = false;
            // 
            // _RBTodos
            // 
            resources.ApplyResources(this._RBTodos, "_RBTodos");
            this._RBTodos.Name = "_RBTodos";
            this._RBTodos.Values.Text = resources.GetString("_RBTodos.Values.Text");
            this._RBTodos.CheckedChanged += new System.EventHandler(this._RBTodos_CheckedChanged);
            // 
            // _RBSeleccionar
            // 
            resources.ApplyResources(this._RBSeleccionar, "_RBSeleccionar");
            this._RBSeleccionar.Checked = true;
            this._RBSeleccionar.Name = "_RBSeleccionar";
            this._RBSeleccionar.Values.Text = resources.GetString("_RBSeleccionar.Values.Text");
            this._RBSeleccionar.CheckedChanged += new System.EventHandler(this._RBSeleccionar_CheckedChanged);
            // 
            // _DGVTerminales
            // 
            this._DGVTerminales.AllowUserToAddRows = false;
            this._DGVTerminales.AllowUserToDeleteRows = false;
            this._DGVTerminales.AllowUserToResizeRows = false;
            this._DGVTerminales.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._DGVTerminales.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_NSerie,
            this.Col_IP,
            this.Col_MAC,
            this.Col_Zona});
            resources.ApplyResources(this._DGVTerminales, "_DGVTerminales");
            this._DGVTerminales.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._DGVTerminales.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this._DGVTerminales.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVTerminales.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVTerminales.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVTerminales.MultiSelect = false;
            this._DGVTerminales.Name = "_DGVTerminales";
            this._DGVTerminales.ReadOnly = true;
            this._DGVTerminales.RowHeadersVisible = false;
            this._DGVTerminales.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._DGVTerminales.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._DGVTerminales.SuspenderRepintado = false;
            // 
            // Col_NSerie
            // 
            resources.ApplyResources(this.Col_NSerie, "Col_NSerie");
            this.Col_NSerie.Name = "Col_NSerie";
            this.Col_NSerie.ReadOnly = true;
            // 
            // Col_IP
            // 
            resources.ApplyResources(this.Col_IP, "Col_IP");
            this.Col_IP.Name = "Col_IP";
            this.Col_IP.ReadOnly = true;
            // 
            // Col_MAC
            // 
            resources.ApplyResources(this.Col_MAC, "Col_MAC");
            this.Col_MAC.Name = "Col_MAC";
            this.Col_MAC.ReadOnly = true;
            // 
            // Col_Zona
            // 
            this.Col_Zona.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Col_Zona, "Col_Zona");
            this.Col_Zona.Name = "Col_Zona";
            this.Col_Zona.ReadOnly = true;
            // 
            // _BTeleprog
            // 
            resources.ApplyResources(this._BTeleprog, "_BTeleprog");
            this._BTeleprog.Name = "_BTeleprog";
            this._BTeleprog.Values.Text = resources.GetString("_BTeleprog.Values.Text");
            // 
            // _PanelTerminales
            // 
            this._PanelTerminales.BackColor = System.Drawing.Color.Transparent;
            this._PanelTerminales.BotonBajarEnabled = false;
            resources.ApplyResources(this._PanelTerminales, "_PanelTerminales");
            this._PanelTerminales.BotonBajarVisible = false;
            this._PanelTerminales.BotonEditarEnabled = false;
            this._PanelTerminales.BotonEditarVisible = false;
            this._PanelTerminales.BotonEliminarEnabled = false;
            this._PanelTerminales.BotonEliminarVisible = true;
            this._PanelTerminales.BotonExtra1Enabled = true;
            this._PanelTerminales.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelTerminales.BotonExtra1Imagen")));
            this._PanelTerminales.BotonExtra1Visible = true;
            this._PanelTerminales.BotonExtra2Enabled = true;
            this._PanelTerminales.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelTerminales.BotonExtra2Imagen")));
            this._PanelTerminales.BotonExtra2Visible = false;
            this._PanelTerminales.BotonNuevoEnabled = true;
            this._PanelTerminales.BotonNuevoVisible = true;
            this._PanelTerminales.BotonSubirEnabled = false;
            this._PanelTerminales.BotonSubirVisible = false;
            this._PanelTerminales.Controls.Add(this._DGVTerminales);
            this._PanelTerminales.Imagen = null;
            this._PanelTerminales.Name = "_PanelTerminales";
            this._PanelTerminales.SoloLectura = false;
            this._PanelTerminales.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelTerminales_BotonNuevoPulsado);
            this._PanelTerminales.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelTerminales_BotonEliminarPulsado);
            this._PanelTerminales.BotonExtra1Pulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelTerminales_BotonExtra1Pulsado);
            // 
            // listaTerminales
            // 
            this.listaTerminales.AllowUserToAddRows = false;
            this.listaTerminales.AllowUserToDeleteRows = false;
            this.listaTerminales.AllowUserToOrderColumns = true;
            this.listaTerminales.AllowUserToResizeRows = false;
            this.listaTerminales.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Tipo,
            this.dataGridViewTextBoxColumn1,
            this.Nombre,
            this.Estado,
            this.Column1,
            this.Column5});
            this.listaTerminales.ContextMenuStrip = this.MenuContextual;
            resources.ApplyResources(this.listaTerminales, "listaTerminales");
            this.listaTerminales.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.listaTerminales.Name = "listaTerminales";
            this.listaTerminales.ReadOnly = true;
            this.listaTerminales.RowHeadersVisible = false;
            this.listaTerminales.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // MenuContextual
            // 
            resources.ApplyResources(this.MenuContextual, "MenuContextual");
            this.MenuContextual.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deshabilitarToolStripMenuItem,
            this.toolStripSeparator2,
            this.toolStripMenuItem5,
            this.programarParamétrosDeRedToolStripMenuItem,
            this.actualizarFirmwareToolStripMenuItem,
            this.actualizarConfiguraciónToolStripMenuItem,
            this.programarTarjetasToolStripMenuItem,
            this.comprobarUCRToolStripMenuItem,
            this.toolStripSeparator3,
            this.reiniciarToolStripMenuItem,
            this.volverAConfiguracionDeFábricaToolStripMenuItem,
            this.toolStripSeparator5,
            this.toolStripMenuItem2,
            this.toolStripMenuItem4,
            this.toolStripSeparator4,
            this.seguimientoFichero,
            this.toolStripMenuItem12,
            this.toolStripSeparator6,
            this.abrirWEBToolStripMenuItem});
            this.MenuContextual.Name = "MenuContextual";
            // 
            // deshabilitarToolStripMenuItem
            // 
            this.deshabilitarToolStripMenuItem.Name = "deshabilitarToolStripMenuItem";
            resources.ApplyResources(this.deshabilitarToolStripMenuItem, "deshabilitarToolStripMenuItem");
            this.deshabilitarToolStripMenuItem.Click += new System.EventHandler(this.OnDeshabilitar);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Click += new System.EventHandler(this.OnPasarEstadoInicial);
            // 
            // programarParamétrosDeRedToolStripMenuItem
            // 
            this.programarParamétrosDeRedToolStripMenuItem.Name = "programarParamétrosDeRedToolStripMenuItem";
            resources.ApplyResources(this.programarParamétrosDeRedToolStripMenuItem, "programarParamétrosDeRedToolStripMenuItem");
            this.programarParamétrosDeRedToolStripMenuItem.Click += new System.EventHandler(this.OnProgramarParametrosRed);
            // 
            // actualizarFirmwareToolStripMenuItem
            // 
            this.actualizarFirmwareToolStripMenuItem.Name = "actualizarFirmwareToolStripMenuItem";
            resources.ApplyResources(this.actualizarFirmwareToolStripMenuItem, "actualizarFirmwareToolStripMenuItem");
            this.actualizarFirmwareToolStripMenuItem.Click += new System.EventHandler(this.OnActualizarFirmware);
            // 
            // actualizarConfiguraciónToolStripMenuItem
            // 
            this.actualizarConfiguraciónToolStripMenuItem.Name = "actualizarConfiguraciónToolStripMenuItem";
            resources.ApplyResources(this.actualizarConfiguraciónToolStripMenuItem, "actualizarConfiguraciónToolStripMenuItem");
            this.actualizarConfiguraciónToolStripMenuItem.Click += new System.EventHandler(this.OnActualizarConfiguracion);
            // 
            // programarTarjetasToolStripMenuItem
            // 
            this.programarTarjetasToolStripMenuItem.Name = "programarTarjetasToolStripMenuItem";
            resources.ApplyResources(this.programarTarjetasToolStripMenuItem, "programarTarjetasToolStripMenuItem");
            this.programarTarjetasToolStripMenuItem.Click += new System.EventHandler(this.OnRecargarTarjetas);
            // 
            // comprobarUCRToolStripMenuItem
            // 
            this.comprobarUCRToolStripMenuItem.Name = "comprobarUCRToolStripMenuItem";
            resources.ApplyResources(this.comprobarUCRToolStripMenuItem, "comprobarUCRToolStripMenuItem");
            this.comprobarUCRToolStripMenuItem.Click += new System.EventHandler(this.OnComprobarUCR);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // reiniciarToolStripMenuItem
            // 
            this.reiniciarToolStripMenuItem.Name = "reiniciarToolStripMenuItem";
            resources.ApplyResources(this.reiniciarToolStripMenuItem, "reiniciarToolStripMenuItem");
            this.reiniciarToolStripMenuItem.Click += new System.EventHandler(this.OnReiniciar);
            // 
            // volverAConfiguracionDeFábricaToolStripMenuItem
            // 
            this.volverAConfiguracionDeFábricaToolStripMenuItem.Name = "volverAConfiguracionDeFábricaToolStripMenuItem";
            resources.ApplyResources(this.volverAConfiguracionDeFábricaToolStripMenuItem, "volverAConfiguracionDeFábricaToolStripMenuItem");
            this.volverAConfiguracionDeFábricaToolStripMenuItem.Click += new System.EventHandler(this.OnReconfigurarDesdeFabrica);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.OnRecargarTerminalesIP);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Click += new System.EventHandler(this.OnRecargarFirmware);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // seguimientoFichero
            // 
            this.seguimientoFichero.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripMenuItem10,
            this.toolStripMenuItem11});
            this.seguimientoFichero.Name = "seguimientoFichero";
            resources.ApplyResources(this.seguimientoFichero, "seguimientoFichero");
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Tag = "5";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.OnSeguimientoTerminalFichero);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Tag = "10";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.OnSeguimientoTerminalFichero);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Tag = "20";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.OnSeguimientoTerminalFichero);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            this.toolStripMenuItem9.Tag = "30";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.OnSeguimientoTerminalFichero);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            this.toolStripMenuItem10.Tag = "60";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.OnSeguimientoTerminalFichero);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            this.toolStripMenuItem11.Tag = "0";
            this.toolStripMenuItem11.Click += new System.EventHandler(this.OnSeguimientoTerminalFichero);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.durante5MinutosToolStripMenuItem,
            this.durante10MinutosToolStripMenuItem,
            this.durante20MinutosToolStripMenuItem,
            this.durante30MinutosToolStripMenuItem,
            this.durante60MinutosToolStripMenuItem,
            this.siempreToolStripMenuItem});
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
            // 
            // durante5MinutosToolStripMenuItem
            // 
            this.durante5MinutosToolStripMenuItem.Name = "durante5MinutosToolStripMenuItem";
            resources.ApplyResources(this.durante5MinutosToolStripMenuItem, "durante5MinutosToolStripMenuItem");
            this.durante5MinutosToolStripMenuItem.Tag = "5";
            this.durante5MinutosToolStripMenuItem.Click += new System.EventHandler(this.OnSeguimientoFichero);
            // 
            // durante10MinutosToolStripMenuItem
            // 
            this.durante10MinutosToolStripMenuItem.Name = "durante10MinutosToolStripMenuItem";
            resources.ApplyResources(this.durante10MinutosToolStripMenuItem, "durante10MinutosToolStripMenuItem");
            this.durante10MinutosToolStripMenuItem.Tag = "10";
            this.durante10MinutosToolStripMenuItem.Click += new System.EventHandler(this.OnSeguimientoFichero);
            // 
            // durante20MinutosToolStripMenuItem
            // 
            this.durante20MinutosToolStripMenuItem.Name = "durante20MinutosToolStripMenuItem";
            resources.ApplyResources(this.durante20MinutosToolStripMenuItem, "durante20MinutosToolStripMenuItem");
            this.durante20MinutosToolStripMenuItem.Tag = "20";
            this.durante20MinutosToolStripMenuItem.Click += new System.EventHandler(this.OnSeguimientoFichero);
            // 
            // durante30MinutosToolStripMenuItem
            // 
            this.durante30MinutosToolStripMenuItem.Name = "durante30MinutosToolStripMenuItem";
            resources.ApplyResources(this.durante30MinutosToolStripMenuItem, "durante30MinutosToolStripMenuItem");
            this.durante30MinutosToolStripMenuItem.Tag = "30";
            this.durante30MinutosToolStripMenuItem.Click += new System.EventHandler(this.OnSeguimientoFichero);
            // 
            // durante60MinutosToolStripMenuItem
            // 
            this.durante60MinutosToolStripMenuItem.Name = "durante60MinutosToolStripMenuItem";
            resources.ApplyResources(this.durante60MinutosToolStripMenuItem, "durante60MinutosToolStripMenuItem");
            this.durante60MinutosToolStripMenuItem.Tag = "60";
            this.durante60MinutosToolStripMenuItem.Click += new System.EventHandler(this.OnSeguimientoFichero);
            // 
            // siempreToolStripMenuItem
            // 
            this.siempreToolStripMenuItem.Name = "siempreToolStripMenuItem";
            resources.ApplyResources(this.siempreToolStripMenuItem, "siempreToolStripMenuItem");
            this.siempreToolStripMenuItem.Tag = "0";
            this.siempreToolStripMenuItem.Click += new System.EventHandler(this.OnSeguimientoFichero);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // abrirWEBToolStripMenuItem
            // 
            this.abrirWEBToolStripMenuItem.Name = "abrirWEBToolStripMenuItem";
            resources.ApplyResources(this.abrirWEBToolStripMenuItem, "abrirWEBToolStripMenuItem");
            this.abrirWEBToolStripMenuItem.Click += new System.EventHandler(this.OnAbrirWeb);
            // 
            // _CBParam
            // 
            this._CBParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CBParam.DropDownWidth = 459;
            resources.ApplyResources(this._CBParam, "_CBParam");
            this._CBParam.Name = "_CBParam";
            this._CBParam.SelectedValueChanged += new System.EventHandler(this._CBParam_SelectedValueChanged);
            // 
            // _LParam
            // 
            resources.ApplyResources(this._LParam, "_LParam");
            this._LParam.Name = "_LParam";
            this.ToolTipVentana.SetTexto(this._LParam, resources.GetString("_LParam.Texto"));
            this.ToolTipVentana.SetTitulo(this._LParam, resources.GetString("_LParam.Titulo"));
            this._LParam.Values.Text = resources.GetString("_LParam.Values.Text");
            // 
            // _LValor
            // 
            resources.ApplyResources(this._LValor, "_LValor");
            this._LValor.Name = "_LValor";
            this.ToolTipVentana.SetTexto(this._LValor, resources.GetString("_LValor.Texto"));
            this.ToolTipVentana.SetTitulo(this._LValor, resources.GetString("_LValor.Titulo"));
            this._LValor.Values.Text = resources.GetString("_LValor.Values.Text");
            // 
            // _EValor
            // 
            resources.ApplyResources(this._EValor, "_EValor");
            this._EValor.Name = "_EValor";
            // 
            // _CBValor
            // 
            this._CBValor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CBValor.DropDownWidth = 423;
            resources.ApplyResources(this._CBValor, "_CBValor");
            this._CBValor.Name = "_CBValor";
            // 
            // kryptonComboBox1
            // 
            this.kryptonComboBox1.DropDownWidth = 459;
            resources.ApplyResources(this.kryptonComboBox1, "kryptonComboBox1");
            this.kryptonComboBox1.Name = "kryptonComboBox1";
            // 
            // kryptonButton1
            // 
            resources.ApplyResources(this.kryptonButton1, "kryptonButton1");
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Values.Text = resources.GetString("kryptonButton1.Values.Text");
            // 
            // kryptonLabel3
            // 
            resources.ApplyResources(this.kryptonLabel3, "kryptonLabel3");
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.ToolTipVentana.SetTexto(this.kryptonLabel3, resources.GetString("kryptonLabel3.Texto"));
            this.ToolTipVentana.SetTitulo(this.kryptonLabel3, resources.GetString("kryptonLabel3.Titulo"));
            this.kryptonLabel3.Values.Text = resources.GetString("kryptonLabel3.Values.Text");
            // 
            // kryptonTextBox1
            // 
            resources.ApplyResources(this.kryptonTextBox1, "kryptonTextBox1");
            this.kryptonTextBox1.Name = "kryptonTextBox1";
            // 
            // kryptonComboBox2
            // 
            this.kryptonComboBox2.DropDownWidth = 423;
            resources.ApplyResources(this.kryptonComboBox2, "kryptonComboBox2");
            this.kryptonComboBox2.Name = "kryptonComboBox2";
            // 
            // kryptonLabel4
            // 
            resources.ApplyResources(this.kryptonLabel4, "kryptonLabel4");
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.ToolTipVentana.SetTexto(this.kryptonLabel4, resources.GetString("kryptonLabel4.Texto"));
            this.ToolTipVentana.SetTitulo(this.kryptonLabel4, resources.GetString("kryptonLabel4.Titulo"));
            this.kryptonLabel4.Values.Text = resources.GetString("kryptonLabel4.Values.Text");
            // 
            // kryptonLabel2
            // 
            resources.ApplyResources(this.kryptonLabel2, "kryptonLabel2");
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Values.Text = resources.GetString("kryptonLabel2.Values.Text");
            // 
            // kryptonLabel5
            // 
            resources.ApplyResources(this.kryptonLabel5, "kryptonLabel5");
            this.kryptonLabel5.Name = "kryptonLabel5";
            this.kryptonLabel5.Values.Text = resources.GetString("kryptonLabel5.Values.Text");
            // 
            // _CBParamPerif
            // 
            this._CBParamPerif.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CBParamPerif.DropDownWidth = 400;
            resources.ApplyResources(this._CBParamPerif, "_CBParamPerif");
            this._CBParamPerif.Name = "_CBParamPerif";
            // 
            // _CBValorPerif
            // 
            this._CBValorPerif.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CBValorPerif.DropDownWidth = 400;
            resources.ApplyResources(this._CBValorPerif, "_CBValorPerif");
            this._CBValorPerif.Name = "_CBValorPerif";
            // 
            // _EValorPerif
            // 
            resources.ApplyResources(this._EValorPerif, "_EValorPerif");
            this._EValorPerif.Name = "_EValorPerif";
            // 
            // kryptonHeaderGroup1
            // 
            this.kryptonHeaderGroup1.GroupBorderStyle = (ComponentFactory.Krypton.Toolkit.PaletteBorderStyle)2;
            this.kryptonHeaderGroup1.HeaderStylePrimary = (ComponentFactory.Krypton.Toolkit.HeaderStyle)7;
            this.kryptonHeaderGroup1.HeaderStyleSecondary = (ComponentFactory.Krypton.Toolkit.HeaderStyle)7;
            this.kryptonHeaderGroup1.HeaderVisibleSecondary = false;
            resources.ApplyResources(this.kryptonHeaderGroup1, "kryptonHeaderGroup1");
            this.kryptonHeaderGroup1.Name = "kryptonHeaderGroup1";
            this.kryptonHeaderGroup1.Panel.Controls.Add(this._EValor);
            this.kryptonHeaderGroup1.Panel.Controls.Add(this._LValor);
            this.kryptonHeaderGroup1.Panel.Controls.Add(this._LParam);
            this.kryptonHeaderGroup1.Panel.Controls.Add(this._CBValor);
            this.kryptonHeaderGroup1.Panel.Controls.Add(this._CBParam);
            this.kryptonHeaderGroup1.ValuesPrimary.Heading = resources.GetString("kryptonHeaderGroup1.ValuesPrimary.Heading");
            this.kryptonHeaderGroup1.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeaderGroup1.ValuesPrimary.Image")));
            // 
            // kryptonHeaderGroup2
            // 
            this.kryptonHeaderGroup2.GroupBorderStyle = (ComponentFactory.Krypton.Toolkit.PaletteBorderStyle)2;
            this.kryptonHeaderGroup2.HeaderStylePrimary = (ComponentFactory.Krypton.Toolkit.HeaderStyle)7;
            this.kryptonHeaderGroup2.HeaderStyleSecondary = (ComponentFactory.Krypton.Toolkit.HeaderStyle)7;
            this.kryptonHeaderGroup2.HeaderVisibleSecondary = false;
            resources.ApplyResources(this.kryptonHeaderGroup2, "kryptonHeaderGroup2");
            this.kryptonHeaderGroup2.Name = "kryptonHeaderGroup2";
            this.kryptonHeaderGroup2.Panel.Controls.Add(this._BTeleprogramar);
            this.kryptonHeaderGroup2.Panel.Controls.Add(this._PanelTerminales);
            this.kryptonHeaderGroup2.Panel.Controls.Add(this._PanelPerifericos);
            this.kryptonHeaderGroup2.Panel.Controls.Add(this._RBTodos);
            this.kryptonHeaderGroup2.Panel.Controls.Add(this._RBSeleccionar);
            this.kryptonHeaderGroup2.ValuesPrimary.Heading = resources.GetString("kryptonHeaderGroup2.ValuesPrimary.Heading");
            this.kryptonHeaderGroup2.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeaderGroup2.ValuesPrimary.Image")));
            // 
            // _BTeleprogramar
            // 
            resources.ApplyResources(this._BTeleprogramar, "_BTeleprogramar");
            this._BTeleprogramar.Name = "_BTeleprogramar";
            this._BTeleprogramar.Values.Text = resources.GetString("_BTeleprogramar.Values.Text");
            this._BTeleprogramar.Click += new System.EventHandler(this._BTeleprogramar_Click);
            // 
            // _PanelPerifericos
            // 
            this._PanelPerifericos.BackColor = System.Drawing.Color.Transparent;
            this._PanelPerifericos.BotonBajarEnabled = false;
            resources.ApplyResources(this._PanelPerifericos, "_PanelPerifericos");
            this._PanelPerifericos.BotonBajarVisible = false;
            this._PanelPerifericos.BotonEditarEnabled = false;
            this._PanelPerifericos.BotonEditarVisible = false;
            this._PanelPerifericos.BotonEliminarEnabled = false;
            this._PanelPerifericos.BotonEliminarVisible = true;
            this._PanelPerifericos.BotonExtra1Enabled = true;
            this._PanelPerifericos.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelPerifericos.BotonExtra1Imagen")));
            this._PanelPerifericos.BotonExtra1Visible = true;
            this._PanelPerifericos.BotonExtra2Enabled = true;
            this._PanelPerifericos.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelPerifericos.BotonExtra2Imagen")));
            this._PanelPerifericos.BotonExtra2Visible = false;
            this._PanelPerifericos.BotonNuevoEnabled = true;
            this._PanelPerifericos.BotonNuevoVisible = true;
            this._PanelPerifericos.BotonSubirEnabled = false;
            this._PanelPerifericos.BotonSubirVisible = false;
            this._PanelPerifericos.Controls.Add(this._DGVPerifericos);
            this._PanelPerifericos.Imagen = null;
            this._PanelPerifericos.Name = "_PanelPerifericos";
            this._PanelPerifericos.SoloLectura = false;
            this._PanelPerifericos.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelPerifericos_BotonNuevoPulsado);
            this._PanelPerifericos.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelPerifericos_BotonEliminarPulsado);
            this._PanelPerifericos.BotonExtra1Pulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelPerifericos_BotonExtra1Pulsado);
            // 
            // _DGVPerifericos
            // 
            this._DGVPerifericos.AllowUserToAddRows = false;
            this._DGVPerifericos.AllowUserToDeleteRows = false;
            this._DGVPerifericos.AllowUserToResizeRows = false;
            this._DGVPerifericos.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._DGVPerifericos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._CNSerie,
            this._CTerminalPadre,
            this._CZona});
            resources.ApplyResources(this._DGVPerifericos, "_DGVPerifericos");
            this._DGVPerifericos.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._DGVPerifericos.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this._DGVPerifericos.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVPerifericos.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVPerifericos.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVPerifericos.MultiSelect = false;
            this._DGVPerifericos.Name = "_DGVPerifericos";
            this._DGVPerifericos.ReadOnly = true;
            this._DGVPerifericos.RowHeadersVisible = false;
            this._DGVPerifericos.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._DGVPerifericos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._DGVPerifericos.SuspenderRepintado = false;
            // 
            // _CNSerie
            // 
            resources.ApplyResources(this._CNSerie, "_CNSerie");
            this._CNSerie.Name = "_CNSerie";
            this._CNSerie.ReadOnly = true;
            // 
            // _CTerminalPadre
            // 
            resources.ApplyResources(this._CTerminalPadre, "_CTerminalPadre");
            this._CTerminalPadre.Name = "_CTerminalPadre";
            this._CTerminalPadre.ReadOnly = true;
            // 
            // _CZona
            // 
            this._CZona.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this._CZona, "_CZona");
            this._CZona.Name = "_CZona";
            this._CZona.ReadOnly = true;
            // 
            // pgFlowLayoutPanel1
            // 
            this.pgFlowLayoutPanel1.Controls.Add(this.kryptonHeaderGroup6);
            this.pgFlowLayoutPanel1.Controls.Add(this.kryptonHeaderGroup1);
            this.pgFlowLayoutPanel1.Controls.Add(this.kryptonHeaderGroup2);
            this.pgFlowLayoutPanel1.Controls.Add(this._BTeleprog);
            resources.ApplyResources(this.pgFlowLayoutPanel1, "pgFlowLayoutPanel1");
            this.pgFlowLayoutPanel1.Name = "pgFlowLayoutPanel1";
            // 
            // kryptonHeaderGroup6
            // 
            this.kryptonHeaderGroup6.GroupBorderStyle = (ComponentFactory.Krypton.Toolkit.PaletteBorderStyle)2;
            this.kryptonHeaderGroup6.HeaderStylePrimary = (ComponentFactory.Krypton.Toolkit.HeaderStyle)7;
            this.kryptonHeaderGroup6.HeaderVisibleSecondary = false;
            resources.ApplyResources(this.kryptonHeaderGroup6, "kryptonHeaderGroup6");
            this.kryptonHeaderGroup6.Name = "kryptonHeaderGroup6";
            this.kryptonHeaderGroup6.Panel.Controls.Add(this.kryptonLabel6);
            this.kryptonHeaderGroup6.Panel.Controls.Add(this._CBTipoDisp);
            this.kryptonHeaderGroup6.ValuesPrimary.Heading = resources.GetString("kryptonHeaderGroup6.ValuesPrimary.Heading");
            this.kryptonHeaderGroup6.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeaderGroup6.ValuesPrimary.Image")));
            // 
            // kryptonLabel6
            // 
            resources.ApplyResources(this.kryptonLabel6, "kryptonLabel6");
            this.kryptonLabel6.Name = "kryptonLabel6";
            this.kryptonLabel6.Values.Text = resources.GetString("kryptonLabel6.Values.Text");
            // 
            // _CBTipoDisp
            // 
            this._CBTipoDisp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CBTipoDisp.DropDownWidth = 400;
            resources.ApplyResources(this._CBTipoDisp, "_CBTipoDisp");
            this._CBTipoDisp.Name = "_CBTipoDisp";
            this._CBTipoDisp.SelectedValueChanged += new System.EventHandler(this._CBTipoDisp_SelectedValueChanged);
            // 
            // pgFlowLayoutPanel2
            // 
            this.pgFlowLayoutPanel2.Controls.Add(this.kryptonHeaderGroup3);
            this.pgFlowLayoutPanel2.Controls.Add(this.kryptonHeaderGroup4);
            this.pgFlowLayoutPanel2.Controls.Add(this.kryptonHeaderGroup5);
            resources.ApplyResources(this.pgFlowLayoutPanel2, "pgFlowLayoutPanel2");
            this.pgFlowLayoutPanel2.Name = "pgFlowLayoutPanel2";
            // 
            // kryptonHeaderGroup3
            // 
            this.kryptonHeaderGroup3.GroupBorderStyle = (ComponentFactory.Krypton.Toolkit.PaletteBorderStyle)2;
            this.kryptonHeaderGroup3.HeaderStylePrimary = (ComponentFactory.Krypton.Toolkit.HeaderStyle)7;
            this.kryptonHeaderGroup3.HeaderVisibleSecondary = false;
            resources.ApplyResources(this.kryptonHeaderGroup3, "kryptonHeaderGroup3");
            this.kryptonHeaderGroup3.Name = "kryptonHeaderGroup3";
            this.kryptonHeaderGroup3.Panel.Controls.Add(this.kryptonLabel1);
            this.kryptonHeaderGroup3.Panel.Controls.Add(this._CBTipoPerif1);
            this.kryptonHeaderGroup3.ValuesPrimary.Heading = resources.GetString("kryptonHeaderGroup3.ValuesPrimary.Heading");
            this.kryptonHeaderGroup3.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeaderGroup3.ValuesPrimary.Image")));
            // 
            // kryptonLabel1
            // 
            resources.ApplyResources(this.kryptonLabel1, "kryptonLabel1");
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Values.Text = resources.GetString("kryptonLabel1.Values.Text");
            // 
            // _CBTipoPerif1
            // 
            this._CBTipoPerif1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CBTipoPerif1.DropDownWidth = 400;
            resources.ApplyResources(this._CBTipoPerif1, "_CBTipoPerif1");
            this._CBTipoPerif1.Name = "_CBTipoPerif1";
            // 
            // kryptonHeaderGroup4
            // 
            this.kryptonHeaderGroup4.GroupBorderStyle = (ComponentFactory.Krypton.Toolkit.PaletteBorderStyle)2;
            this.kryptonHeaderGroup4.HeaderStylePrimary = (ComponentFactory.Krypton.Toolkit.HeaderStyle)7;
            this.kryptonHeaderGroup4.HeaderVisibleSecondary = false;
            resources.ApplyResources(this.kryptonHeaderGroup4, "kryptonHeaderGroup4");
            this.kryptonHeaderGroup4.Name = "kryptonHeaderGroup4";
            this.kryptonHeaderGroup4.Panel.Controls.Add(this._EValorPerif);
            this.kryptonHeaderGroup4.Panel.Controls.Add(this.kryptonLabel2);
            this.kryptonHeaderGroup4.Panel.Controls.Add(this._CBValorPerif);
            this.kryptonHeaderGroup4.Panel.Controls.Add(this.kryptonLabel5);
            this.kryptonHeaderGroup4.Panel.Controls.Add(this._CBParamPerif);
            this.kryptonHeaderGroup4.ValuesPrimary.Heading = resources.GetString("kryptonHeaderGroup4.ValuesPrimary.Heading");
            this.kryptonHeaderGroup4.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeaderGroup4.ValuesPrimary.Image")));
            // 
            // kryptonHeaderGroup5
            // 
            this.kryptonHeaderGroup5.GroupBorderStyle = (ComponentFactory.Krypton.Toolkit.PaletteBorderStyle)2;
            this.kryptonHeaderGroup5.HeaderStylePrimary = (ComponentFactory.Krypton.Toolkit.HeaderStyle)7;
            this.kryptonHeaderGroup5.HeaderStyleSecondary = (ComponentFactory.Krypton.Toolkit.HeaderStyle)7;
            this.kryptonHeaderGroup5.HeaderVisibleSecondary = false;
            resources.ApplyResources(this.kryptonHeaderGroup5, "kryptonHeaderGroup5");
            this.kryptonHeaderGroup5.Name = "kryptonHeaderGroup5";
            this.kryptonHeaderGroup5.Panel.Controls.Add(this._RBPerifTodos);
            this.kryptonHeaderGroup5.Panel.Controls.Add(this._PanelPerif);
            this.kryptonHeaderGroup5.Panel.Controls.Add(this._RBPerifSeleccionar);
            this.kryptonHeaderGroup5.ValuesPrimary.Heading = resources.GetString("kryptonHeaderGroup5.ValuesPrimary.Heading");
            this.kryptonHeaderGroup5.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeaderGroup5.ValuesPrimary.Image")));
            // 
            // _RBPerifTodos
            // 
            resources.ApplyResources(this._RBPerifTodos, "_RBPerifTodos");
            this._RBPerifTodos.Name = "_RBPerifTodos";
            this._RBPerifTodos.Values.Text = resources.GetString("_RBPerifTodos.Values.Text");
            // 
            // _PanelPerif
            // 
            this._PanelPerif.BackColor = System.Drawing.Color.Transparent;
            this._PanelPerif.BotonBajarEnabled = true;
            resources.ApplyResources(this._PanelPerif, "_PanelPerif");
            this._PanelPerif.BotonBajarVisible = false;
            this._PanelPerif.BotonEditarEnabled = true;
            this._PanelPerif.BotonEditarVisible = false;
            this._PanelPerif.BotonEliminarEnabled = true;
            this._PanelPerif.BotonEliminarVisible = true;
            this._PanelPerif.BotonExtra1Enabled = true;
            this._PanelPerif.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelPerif.BotonExtra1Imagen")));
            this._PanelPerif.BotonExtra1Visible = true;
            this._PanelPerif.BotonExtra2Enabled = true;
            this._PanelPerif.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelPerif.BotonExtra2Imagen")));
            this._PanelPerif.BotonExtra2Visible = false;
            this._PanelPerif.BotonNuevoEnabled = true;
            this._PanelPerif.BotonNuevoVisible = true;
            this._PanelPerif.BotonSubirEnabled = true;
            this._PanelPerif.BotonSubirVisible = false;
            this._PanelPerif.Controls.Add(this._DGVPerifericos1);
            this._PanelPerif.Imagen = null;
            this._PanelPerif.Name = "_PanelPerif";
            this._PanelPerif.SoloLectura = false;
            // 
            // _DGVPerifericos1
            // 
            this._DGVPerifericos1.AllowUserToAddRows = false;
            this._DGVPerifericos1.AllowUserToDeleteRows = false;
            this._DGVPerifericos1.AllowUserToResizeRows = false;
            this._DGVPerifericos1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._DGVPerifericos1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._CPerifNSerie,
            this._CPerfiTerminal,
            this._CPerifZona});
            resources.ApplyResources(this._DGVPerifericos1, "_DGVPerifericos1");
            this._DGVPerifericos1.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._DGVPerifericos1.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundCustom1;
            this._DGVPerifericos1.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVPerifericos1.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVPerifericos1.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVPerifericos1.MultiSelect = false;
            this._DGVPerifericos1.Name = "_DGVPerifericos1";
            this._DGVPerifericos1.ReadOnly = true;
            this._DGVPerifericos1.RowHeadersVisible = false;
            this._DGVPerifericos1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._DGVPerifericos1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._DGVPerifericos1.SuspenderRepintado = false;
            // 
            // _CPerifNSerie
            // 
            resources.ApplyResources(this._CPerifNSerie, "_CPerifNSerie");
            this._CPerifNSerie.Name = "_CPerifNSerie";
            this._CPerifNSerie.ReadOnly = true;
            // 
            // _CPerfiTerminal
            // 
            resources.ApplyResources(this._CPerfiTerminal, "_CPerfiTerminal");
            this._CPerfiTerminal.Name = "_CPerfiTerminal";
            this._CPerfiTerminal.ReadOnly = true;
            // 
            // _CPerifZona
            // 
            this._CPerifZona.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this._CPerifZona, "_CPerifZona");
            this._CPerifZona.Name = "_CPerifZona";
            this._CPerifZona.ReadOnly = true;
            // 
            // _RBPerifSeleccionar
            // 
            resources.ApplyResources(this._RBPerifSeleccionar, "_RBPerifSeleccionar");
            this._RBPerifSeleccionar.Checked = true;
            this._RBPerifSeleccionar.Name = "_RBPerifSeleccionar";
            this._RBPerifSeleccionar.Values.Text = resources.GetString("_RBPerifSeleccionar.Values.Text");
            // 
            // Tipo
            // 
            resources.ApplyResources(this.Tipo, "Tipo");
            this.Tipo.Name = "Tipo";
            this.Tipo.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // Nombre
            // 
            this.Nombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Nombre, "Nombre");
            this.Nombre.Name = "Nombre";
            this.Nombre.ReadOnly = true;
            // 
            // Estado
            // 
            resources.ApplyResources(this.Estado, "Estado");
            this.Estado.Name = "Estado";
            this.Estado.ReadOnly = true;
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column5
            // 
            resources.ApplyResources(this.Column5, "Column5");
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // FProgramacionTerminalesIP
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(pgCategoriaVentana1, "pgCategoriaVentana1");
            pgCategoriaVentana1.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana1.NumPanel = 2;
            pgCategoriaVentana1.Panel = this.PanelCategoria3;
            pgCategoriaVentana1.SoloLectura = false;
            pgCategoriaVentana1.Visible = true;
            resources.ApplyResources(pgCategoriaVentana2, "pgCategoriaVentana2");
            pgCategoriaVentana2.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana2.NumPanel = 1;
            pgCategoriaVentana2.Panel = this.PanelCategoria2;
            pgCategoriaVentana2.SoloLectura = false;
            pgCategoriaVentana2.Visible = true;
            resources.ApplyResources(pgCategoriaVentana3, "pgCategoriaVentana3");
            pgCategoriaVentana3.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana3.NumPanel = 0;
            pgCategoriaVentana3.Panel = this.PanelCategoria1;
            pgCategoriaVentana3.SoloLectura = false;
            pgCategoriaVentana3.Visible = true;
            this.Categorias.Add(pgCategoriaVentana1);
            this.Categorias.Add(pgCategoriaVentana2);
            this.Categorias.Add(pgCategoriaVentana3);
            this.Name = "FProgramacionTerminalesIP";
            this.Load += new System.EventHandler(this.FProgramacionTerminalesIP_Load);
            this.Shown += new System.EventHandler(this.FProgramacionTerminalesIP_Shown);
            this.Controls.SetChildIndex(this._PanelFondo, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria1)).EndInit();
            this.PanelCategoria1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria2)).EndInit();
            this.PanelCategoria2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria3)).EndInit();
            this.PanelCategoria3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._PanelFondo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._DGVFirmware)).EndInit();
            this._PanelFirmware.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GCActualizarFW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._DGVTerminales)).EndInit();
            this._PanelTerminales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listaTerminales)).EndInit();
            this.MenuContextual.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._CBParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._CBValor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._CBParamPerif)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._CBValorPerif)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1.Panel)).EndInit();
            this.kryptonHeaderGroup1.Panel.ResumeLayout(false);
            this.kryptonHeaderGroup1.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1)).EndInit();
            this.kryptonHeaderGroup1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup2.Panel)).EndInit();
            this.kryptonHeaderGroup2.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup2)).EndInit();
            this.kryptonHeaderGroup2.ResumeLayout(false);
            this._PanelPerifericos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._DGVPerifericos)).EndInit();
            this.pgFlowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup6.Panel)).EndInit();
            this.kryptonHeaderGroup6.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup6)).EndInit();
            this.kryptonHeaderGroup6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._CBTipoDisp)).EndInit();
            this.pgFlowLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup3.Panel)).EndInit();
            this.kryptonHeaderGroup3.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup3)).EndInit();
            this.kryptonHeaderGroup3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._CBTipoPerif1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup4.Panel)).EndInit();
            this.kryptonHeaderGroup4.Panel.ResumeLayout(false);
            this.kryptonHeaderGroup4.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup4)).EndInit();
            this.kryptonHeaderGroup4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup5.Panel)).EndInit();
            this.kryptonHeaderGroup5.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup5)).EndInit();
            this.kryptonHeaderGroup5.ResumeLayout(false);
            this._PanelPerif.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._DGVPerifericos1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }

}
