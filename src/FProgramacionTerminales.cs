/*
 * Runs a configuration window for terminal programming. The window has three category panels:
 * global parameters and teleprogramming, firmware and data-flash uploads, and a status grid.
 * Cargar builds a data context and the enum-based combo lists, and the Load handler calls it
 * before it binds the combos. Upload buttons store firmware, data flash or peripheral images in
 * the database through short-lived contexts of their own. Update, teleprogramming and
 * synchronisation buttons either send events to the server for the terminals picked in a dialog or
 * queue SAT_ProgramacionPendiente rows. Status replies come back through ProcesarEvento, which
 * creates or rewrites grid rows keyed by the row Tag; the delete button sends removal requests,
 * and rows disappear only when the matching removal reply arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data.Linq;

using PGNucleo;
using BD;
using PAComun;
using PAComun.Clases;
using PAComun.ConfiguracionRecursosXML;
using PAComun.ServicioTelefonia;
using Protocolo;
using System.Xml.Linq;
using TipoModeloTerminal = PAComun.ConfiguracionRecursosXML.Terminal.TipoModeloTerminal;
using TipoPerifericoTerminalFenbenia = PAComun.ConfiguracionRecursosXML.ConfiguracionTerminalFenbenia.PerifericoTerminalFenbenia.TipoPerifericoTerminalFenbenia;
using CampoBoton = PGNucleo.GestorClase.CampoBoton;
using CampoCombo = PGNucleo.GestorClase.CampoCombo;
using CampoSaltoColumna = PGNucleo.GestorClase.CampoSaltoColumna;


namespace Modulo_Telefonia
{
    public partial class FProgramacionTerminales : PGVentanaConfiguracion, PGIFormularioConfiguracion, PGIReceptorEventos
    {
        /// <summary>
        /// Context created by Cargar and replaced on every call. It is used to look up REC_Recursos
        /// when status rows are filled, and it is the only context that HayDatosModificados and
        /// Guardar inspect. The button handlers open their own contexts and submit them directly,
        /// so their writes never appear here.
        /// </summary>
        private BDDataContext _DC;
        /// <summary>
        /// One text/value pair for every TipoModeloTerminal value, built in Cargar. Filtered copies
        /// feed three combos, and the list is also searched to turn a type number back into display
        /// text for dialogs and log messages.
        /// </summary>
        private List<ParCombo> _ParesTipoTerminal;
        /// <summary>
        /// One text/value pair for every peripheral type value, built in Cargar and bound
        /// unfiltered to the TipoPeriferico combo.
        /// </summary>
        private List<ParCombo> _ParesTipoPerifericos;
        /// <summary>
        /// Eliminar permission of the session for section 9001, read in the Load handler. It stays
        /// false when that section is not in the session, and then a selection change can never
        /// enable the delete button.
        /// </summary>
        private bool _PermisoEliminar;

        /// <summary>
        /// 
        /// </summary>
        public FProgramacionTerminales()
        {
            // When the static flag is off the constructor returns early, so InitializeComponent
            // never runs and every designer field, including the Load handler wiring, stays unset.
            if (!PGVentana.InicializarComponentes)
                return;

            // Creates the controls, applies resources and subscribes every event handler,
            // including Load, which does the rest of the setup.
            InitializeComponent();
        }

        #region IFormularioConfiguracion
        /// <summary>
        /// Explicit interface member with an empty body; discarding or refreshing changes reloads
        /// nothing in this window.
        /// </summary>
        void PGIFormularioConfiguracion.CargarTrasDescartarCambiosOActualizar()
        {
            ;
        }
        #endregion

        #region IConfiguracionForm

        /// <summary>
        /// Leemos los datos del recurso en los campos de la ventana
        /// </summary>
        public void EscribirDatosEnControles()
        {
            // Presets all three terminal-type combos to NX0020. That value is present in all three
            // filtered lists: the first combo drops only NX0015 and the other two drop only NX0010
            // and NX0010IP.
            _GCTipoTerminal["TipoTerminal"].Valor = (int)TipoModeloTerminal.NX0020;
            _GCFirmware["IDTipoTerminalFirmware"].Valor = (int)TipoModeloTerminal.NX0020;
            _GCDataFlash["IDTipoTerminalDataFlash"].Valor = (int)TipoModeloTerminal.NX0020;

            //Pedimos los estados de las programaciones
            ConsultarEstadoTeleprogramacion ev = new ConsultarEstadoTeleprogramacion();
            // The request is sent with a null terminal list. This method fills no rows itself; the
            // grid changes only in ProcesarEvento, from the reply types listed in
            // ClasesEventoRecepcion.
            ev.Terminales = null;
            ContenedorCliente.EnviarEventoAlServidor(ev);

            // Same pattern for terminal firmware status, again with a null list of terminal IDs.
            ConsultarEstadoFirmware CEF = new ConsultarEstadoFirmware();
            CEF.IDTerminales = null;
            ContenedorCliente.EnviarEventoAlServidor(CEF);

            // Same pattern for peripheral firmware status.
            ConsultarEstadoFirmwarePeriferico CEFD = new ConsultarEstadoFirmwarePeriferico();
            CEFD.IDTerminales = null;
            ContenedorCliente.EnviarEventoAlServidor(CEFD);

            // Same pattern for data-flash status; all four requests go out one after another
            // without waiting for replies.
            ConsultarEstadoDataFlash CEDF = new ConsultarEstadoDataFlash();
            CEDF.IDTerminales = null;
            ContenedorCliente.EnviarEventoAlServidor(CEDF);
        }
        /// <summary>
        /// Escribimos el recurso con los datos de la ventana
        /// </summary>
        public void LeerDatosDeControles()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool ValidarControles()
        {
            // Performs no checks and always reports the controls as valid.
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        public void Guardar()
        {
            // Commits only when _DC has pending changes; writes from the button handlers were
            // already submitted through their own contexts and do not count here.
            if (HayDatosModificados())
            {
                // Writes every pending insert, update and delete tracked by _DC in one call.
                _DC.SubmitChanges();

                //Generamos notificacion de cambio para que el resto de clientes puedan actualizarse
                PAEvento_NotificacionCambio notificacion = new PAEvento_NotificacionCambio();
                // The change notification is sent only after a commit and only when something
                // changed; an unchanged window sends nothing.
                notificacion.Tipo = PAEvento_NotificacionCambio.TipoNotificacion.ConfigRecursosXML;
                ContenedorCliente.EnviarEventoAlServidor(notificacion);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public void Validar()
        { }
        #endregion

        /// <summary>
        /// 
        /// </summary>
        public void Cargar()
        {
            // A fresh context on each call drops the previous one together with any changes it
            // still tracked, so Guardar after a reload sees a clean change set.
            _DC = new BDDataContext();

            //Cargamos la lista de tipos de terminal
            this._ParesTipoTerminal = new List<ParCombo>();
            // Enum.GetValues returns the values sorted by their numeric value. Each becomes a
            // ParCombo of translated text and the value cast to int, which assumes the enum's
            // underlying type converts to int.
            var lista_valores = Enum.GetValues(typeof(TipoModeloTerminal));
            // Walks the array by index because GetValues returns a plain Array, so each element
            // goes through GetValue and a cast to Enum for the translation call.
            for (int i = 0; i < lista_valores.Length; i++)
                this._ParesTipoTerminal.Add(new ParCombo(((Enum)lista_valores.GetValue(i)).ToStringTrans(), (int)lista_valores.GetValue(i)));

            //Cargamos la lista de tipos de perifericos
            this._ParesTipoPerifericos = new List<ParCombo>();
            // Same construction for the peripheral type enum, in the same numeric order.
            var lista_valores2 = Enum.GetValues(typeof(TipoPerifericoTerminalFenbenia));
            // Each peripheral pair stores the translated name as text and the int value, which the
            // TipoPeriferico combo later binds as its value member.
            for (int i = 0; i < lista_valores2.Length; i++)
                this._ParesTipoPerifericos.Add(new ParCombo(((Enum)lista_valores2.GetValue(i)).ToStringTrans(), (int)lista_valores2.GetValue(i)));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool HayDatosModificados()
        {
            // True when the change set of _DC has at least one delete, insert or update; for
            // example, one modified entity and nothing else gives Updates.Count 1 and the result
            // true. The change set is rebuilt for each of the three checks.
            return _DC.GetChangeSet().Deletes.Count > 0 || _DC.GetChangeSet().Inserts.Count > 0 || _DC.GetChangeSet().Updates.Count > 0;
        }

        #region Evento

        /// <summary>
        /// Reply types this window asks to receive; ProcesarEvento has a branch for each of the
        /// eight.
        /// </summary>
        public List<Type> ClasesEventoRecepcion
        {
            get
            {
                // A new list is built on every read, so a caller that changes it cannot alter what
                // later reads return.
                return new List<Type>() {  typeof(RespuestaEstadoProgramacion),
                                           typeof(RespuestaEstadoFirmware),
                                           typeof(RespuestaEstadoFirmwarePeriferico),
                                           typeof(RespuestaEstadoDataFlash),
                                           typeof(RespuestaEliminarTeleprogramacion),
                                           typeof(RespuestaEliminarActualizacionFirmware),
                                           typeof(RespuestaEliminarActualizacionFirmwarePeriferico),
                                           typeof(RespuestaEliminarActualizacionDataFlash),
                                        };
            }
        }

        // Eventos procedentes del servidor
        public void ProcesarEvento(PGEvento evento)
        {
            // Each of the four status branches uses the same upsert. For each entry it scans the
            // grid for a row whose Tag has the same type and key, rewrites that row in place if
            // one is found, and appends a new row otherwise. The keys differ: teleprogramming uses
            // terminal, parameter and value; firmware and data flash use terminal; peripheral
            // firmware uses terminal and peripheral type.
            if (evento is RespuestaEstadoProgramacion)
            {
                // Each reply can carry many entries, one per terminal and parameter.
                foreach (RespuestaEstadoProgramacion.EstadoTeleprogramacionTerminal ev in (evento as RespuestaEstadoProgramacion).EstadoTeleprogramaciones)
                {
                    // Set once an existing row has been rewritten, so a new row is added only when
                    // the scan finds no match.
                    bool generarLinea = false;
                    //Mirar si existe el registro
                    foreach (DataGridViewRow row in _DGVEstado.Rows)
                    {
                        // The `as` cast yields null for rows that hold another kind of status, and
                        // those rows are skipped.
                        RespuestaEstadoProgramacion.EstadoTeleprogramacionTerminal ev2 = row.Tag as RespuestaEstadoProgramacion.EstadoTeleprogramacionTerminal;
                        if (ev2 == null) continue;
                        // Value is part of the key, so two entries for the same terminal and
                        // parameter with different values occupy two rows. An entry with the same
                        // three fields replaces the row's contents.
                        if (ev2.IDTerminal == ev.IDTerminal
                            && ev2.IDParametro == ev.IDParametro
                            && ev2.Valor == ev.Valor
                            )
                        {
                            //Escribir linea
                            InsertarEstadoTeleprogramacion(row.Index, ev);
                            // Marks the entry as handled so the append step is skipped.
                            generarLinea = true;
                            // Stops at the first matching row; any later duplicates are left as
                            // they are.
                            break;
                        }
                    }

                    // No row matched, so an empty row is appended and then filled.
                    if (!generarLinea)
                    {
                        //Crear registro y escribir
                        int fila_insertada = _DGVEstado.Rows.Add(1);
                        // Rows.Add(1) returns the index of the new row, and the fill method writes
                        // into that index.
                        InsertarEstadoTeleprogramacion(fila_insertada, ev);
                    }
                }
                // Only the teleprogramming branch processes pending window messages after the
                // loop, which lets the grid repaint before the handler returns.
                Application.DoEvents();
            }
            else if (evento is RespuestaEstadoFirmware)
            {
                // Firmware entries follow the same upsert, keyed on terminal alone.
                foreach (RespuestaEstadoFirmware.EstadoFirmware ev in (evento as RespuestaEstadoFirmware).ListaEstadoFirmware)
                {
                    // Set once an existing firmware row for the terminal has been rewritten.
                    bool generarLinea = false;
                    //Mirar si existe el registro
                    foreach (DataGridViewRow row in _DGVEstado.Rows)
                    {
                        // Rows holding other status kinds fail this cast and are skipped.
                        RespuestaEstadoFirmware.EstadoFirmware ev2 = row.Tag as RespuestaEstadoFirmware.EstadoFirmware;
                        if (ev2 == null) continue;
                        // Terminal alone is the key, so the grid holds at most one firmware row
                        // per terminal, and a later progress reply overwrites it.
                        if (ev2.IDTerminal == ev.IDTerminal)
                        {
                            //Escribir linea
                            InsertarEstadoFirmware(row.Index, ev);
                            // Marks the entry as handled.
                            generarLinea = true;
                            // Ends the scan for this entry.
                            break;
                        }
                    }

                    // No firmware row exists yet for this terminal.
                    if (!generarLinea)
                    {
                        //Crear registro y escribir
                        int fila_insertada = _DGVEstado.Rows.Add(1);
                        // Fills the row that was just appended.
                        InsertarEstadoFirmware(fila_insertada, ev);
                    }
                }
            }
            else if (evento is RespuestaEstadoFirmwarePeriferico)
            {
                // Peripheral firmware entries are keyed on terminal and peripheral type.
                foreach (RespuestaEstadoFirmwarePeriferico.EstadoFirmwarePeriferico ev in (evento as RespuestaEstadoFirmwarePeriferico).ListaEstadoFirmware)
                {
                    // Set once an existing row for this terminal and peripheral has been
                    // rewritten.
                    bool generarLinea = false;
                    //Mirar si existe el registro
                    foreach (DataGridViewRow row in _DGVEstado.Rows)
                    {
                        // Rows holding other status kinds fail this cast and are skipped.
                        RespuestaEstadoFirmwarePeriferico.EstadoFirmwarePeriferico ev2 = row.Tag as RespuestaEstadoFirmwarePeriferico.EstadoFirmwarePeriferico;
                        if (ev2 == null) continue;
                        // The same terminal can have one row per peripheral type, for example one
                        // for ALPHA and one for OMEGA.
                        if (ev2.IDTerminal == ev.IDTerminal && ev2.IDTipoPeriferico == ev.IDTipoPeriferico
                            )
                        {
                            //Escribir linea
                            InsertarEstadoFirmwarePeriferico(row.Index, ev);
                            // Marks the entry as handled.
                            generarLinea = true;
                            // Ends the scan for this entry.
                            break;
                        }
                    }

                    // No row exists for this terminal and peripheral pair.
                    if (!generarLinea)
                    {
                        //Crear registro y escribir
                        int fila_insertada = _DGVEstado.Rows.Add(1);
                        // Fills the row that was just appended.
                        InsertarEstadoFirmwarePeriferico(fila_insertada, ev);
                    }
                }
            }
            else if (evento is RespuestaEstadoDataFlash)
            {
                // Data-flash entries are keyed on terminal alone, as firmware entries are.
                foreach (RespuestaEstadoDataFlash.EstadoDataFlash ev in (evento as RespuestaEstadoDataFlash).ListaEstadoDataFlash)
                {
                    // Set once an existing data-flash row has been rewritten.
                    bool generarLinea = false;
                    //Mirar si existe el registro
                    foreach (DataGridViewRow row in _DGVEstado.Rows)
                    {
                        // Rows holding other status kinds fail this cast and are skipped.
                        RespuestaEstadoDataFlash.EstadoDataFlash ev2 = row.Tag as RespuestaEstadoDataFlash.EstadoDataFlash;
                        if (ev2 == null) continue;
                        // At most one data-flash row per terminal.
                        if (ev2.IDTerminal == ev.IDTerminal)
                        {
                            //Escribir linea
                            InsertarEstadoDataFlash(row.Index, ev);
                            // Marks the entry as handled.
                            generarLinea = true;
                            // Ends the scan for this entry.
                            break;
                        }
                    }

                    // No data-flash row exists for this terminal.
                    if (!generarLinea)
                    {
                        //Crear registro y escribir
                        int fila_insertada = _DGVEstado.Rows.Add(1);
                        // Fills the row that was just appended.
                        InsertarEstadoDataFlash(fila_insertada, ev);
                    }
                }
            }
            else if (evento is RespuestaEliminarActualizacionFirmware || evento is RespuestaEliminarTeleprogramacion
                || evento is RespuestaEliminarActualizacionFirmwarePeriferico || evento is RespuestaEliminarActualizacionDataFlash
                )
            {
                //Eliminar las filas que apliquen de la lista
                EliminarFilaLista(evento);
            }
        }
        #endregion

		/// <summary>
		/// Always true.
		/// </summary>
		public bool RequiereConexionConServidor { get { return true; } }

        /// <summary>
        /// Load order matters. Texts and headers are applied first, Cargar builds the pair lists,
        /// and only then are the combos bound and the delete permission read.
        /// </summary>
        private void FProgramacionTerminales_Load(object sender, EventArgs e)
        {
            // Window title from localised resources.
            Titulo = Properties.Resources.FProgramacionTerminales_ProgramacionDeTerminales;

            // The three categories added in InitializeComponent carry NumPanel 0, 1 and 2, and
            // each gets its title and description here.
            foreach (PGCategoriaVentana cv in this.Categorias)
            {
                // A category with any other panel number keeps the title and description it
                // already has.
                switch (cv.NumPanel)
                {
                    // Panel 0 holds the type, global parameter, teleprogramming and
                    // synchronisation groups.
                    case 0: 
                        cv.Titulo = Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales;
                        cv.Descripcion = Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales_Desc;
                        break;
                    // Panel 1 holds the firmware, data-flash and peripheral groups.
                    case 1:
                        cv.Titulo = Properties.Resources.ApartadoTeleprogramacion_ConfiguracionPerifericos;
                        cv.Descripcion = Properties.Resources.ApartadoTeleprogramacion_ConfiguracionPerifericos_Desc; 
                        break;
                    // Panel 2 holds the status grid.
                    case 2:
                        cv.Titulo = Properties.Resources.ApartadoTeleprogramacion_EstadoProgramacion;
                        cv.Descripcion = Properties.Resources.ApartadoTeleprogramacion_EstadoProgramación_Desc;
                        break;
                }
            }

            // Repainting is suspended while the header and several labels change, then released,
            // so the group is redrawn once instead of after each assignment; the same bracket
            // repeats for every group below.
            _GCFirmware.SuspenderRepintado = true;
            // Header text for the terminal firmware group.
            _GCFirmware.TextoCabecera = Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwareTerminal;
            // The indexer looks a field up by the Nombre set in the designer, so these strings
            // must match "CargarFirmware" and "ActualizarFirmware" exactly.
            _GCFirmware["CargarFirmware"].Etiqueta = Properties.Resources.ApartadoTeleprogramacion_CargarFirmware;
            _GCFirmware["CargarFirmware"].TextoAyuda = Properties.Resources.ApartadoTeleprogramacion_CargarFirmware_Desc;
            ((CampoBoton)_GCFirmware["CargarFirmware"]).TextoBoton = Properties.Resources.ApartadoTeleprogramacion_CargarFirmware_Boton;
            // Label and help text for the update button; its button text is set on the next line.
            _GCFirmware["ActualizarFirmware"].Etiqueta = Properties.Resources.ApartadoTeleprogramacion_ActualizarFirmware;
            _GCFirmware["ActualizarFirmware"].TextoAyuda = Properties.Resources.ApartadoTeleprogramacion_ActualizarFirmware_Desc;
            ((CampoBoton)_GCFirmware["ActualizarFirmware"]).TextoBoton = Properties.Resources.ApartadoTeleprogramacion_ActualizarFirmware_Boton;
            // Releases repainting for the firmware group.
            _GCFirmware.SuspenderRepintado = false;

            // Same bracket for the data-flash group, whose field names differ from the firmware
            // group's.
            _GCDataFlash.SuspenderRepintado = true;
            // Header for the data-flash group.
            _GCDataFlash.TextoCabecera = Properties.Resources.ApartadoTeleprogramacion_ActualizacionDataFlashTerminales;
            // "CargarDataFlash" and "ActualizarDataFlash" must match the designer names.
            _GCDataFlash["CargarDataFlash"].Etiqueta = Properties.Resources.ApartadoTeleprogramacion_CargarDataFlash;
            _GCDataFlash["CargarDataFlash"].TextoAyuda = Properties.Resources.ApartadoTeleprogramacion_CargarDataFlash_Desc;
            ((CampoBoton)_GCDataFlash["CargarDataFlash"]).TextoBoton = Properties.Resources.ApartadoTeleprogramacion_CargarDataFlash_Boton;
            // Texts for the data-flash update button.
            _GCDataFlash["ActualizarDataFlash"].Etiqueta = Properties.Resources.ApartadoTeleprogramacion_ActualizarDataFlash;
            _GCDataFlash["ActualizarDataFlash"].TextoAyuda = Properties.Resources.ApartadoTeleprogramacion_ActualizarDataFlash_Desc;
            ((CampoBoton)_GCDataFlash["ActualizarDataFlash"]).TextoBoton = Properties.Resources.ApartadoTeleprogramacion_ActualizarDataFlash_Boton;
            // Releases repainting for the data-flash group.
            _GCDataFlash.SuspenderRepintado = false;

            // Same bracket for the peripheral group.
            _GCPerifericos.SuspenderRepintado = true;
            // Header for the peripheral firmware group.
            _GCPerifericos.TextoCabecera = Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwarePerifericos;
            // Label and help for the peripheral type combo.
            _GCPerifericos["TipoPeriferico"].Etiqueta = Properties.Resources.ApartadoTeleprogramacion_TipoPeriferico;
            _GCPerifericos["TipoPeriferico"].TextoAyuda = Properties.Resources.ApartadoTeleprogramacion_TipoPeriferico_Desc;
            // The peripheral group reuses the names CargarFirmware and ActualizarFirmware; the two
            // groups have separate handlers, so the shared names never clash.
            _GCPerifericos["CargarFirmware"].Etiqueta = Properties.Resources.ApartadoTeleprogramacion_CargarFirmware;
            // Help text specific to peripheral firmware loading.
            _GCPerifericos["CargarFirmware"].TextoAyuda = Properties.Resources.ApartadoTeleprogramacion_CargarFirmwareDisp_Desc;
            ((CampoBoton)_GCPerifericos["CargarFirmware"]).TextoBoton = Properties.Resources.ApartadoTeleprogramacion_CargarFirmware_Boton;
            // Labels for the peripheral update button.
            _GCPerifericos["ActualizarFirmware"].Etiqueta = Properties.Resources.ApartadoTeleprogramacion_ActualizarFirmwarePerif;
            _GCPerifericos["ActualizarFirmware"].TextoAyuda = Properties.Resources.ApartadoTeleprogramacion_ActualizarFirmwarePerif_Desc;
            ((CampoBoton)_GCPerifericos["ActualizarFirmware"]).TextoBoton = Properties.Resources.ApartadoTeleprogramacion_ActualizarFirmwarePerif_Boton;
            // Releases repainting for the peripheral group.
            _GCPerifericos.SuspenderRepintado = false;

            // Same bracket for the terminal type group.
            _GCTipoTerminal.SuspenderRepintado = true;
            // Header asking the user to choose a terminal type.
            _GCTipoTerminal.TextoCabecera = Properties.Resources.ApartadoTeleprogramacion_SeleccioneTipoTerminal;
            // Label and help for the type combo, whose value gates the global parameter and
            // teleprogramming groups.
            _GCTipoTerminal["TipoTerminal"].Etiqueta = Properties.Resources.ApartadoTeleprogramacion_TipoTerminal;
            _GCTipoTerminal["TipoTerminal"].TextoAyuda = Properties.Resources.ApartadoTeleprogramacion_TipoTerminal_Desc;
            // Releases repainting for the type group.
            _GCTipoTerminal.SuspenderRepintado = false;            

            // Same bracket for the global parameters group.
            _GCParamsGlobales.SuspenderRepintado = true;
            // Header for the global parameters group.
            _GCParamsGlobales.TextoCabecera = Properties.Resources.ApartadoTeleprogramacion_ModificarParametrosGlobalesTerminal;
            // Texts for the load-from-file button.
            _GCParamsGlobales["CargarParamsGlobales"].Etiqueta = Properties.Resources.ApartadoTeleprogramacion_CargarParametrosGlobales;
            _GCParamsGlobales["CargarParamsGlobales"].TextoAyuda = Properties.Resources.ApartadoTeleprogramacion_CargarParametrosGlobales_Desc;
            ((CampoBoton)_GCParamsGlobales["CargarParamsGlobales"]).TextoBoton = Properties.Resources.ApartadoTeleprogramacion_CargarParametrosGlobales_Boton;
            // Texts for the edit button.
            _GCParamsGlobales["ParamsGlobales"].Etiqueta = Properties.Resources.ApartadoTeleprogramacion_ModificarParametrosGlobales;
            _GCParamsGlobales["ParamsGlobales"].TextoAyuda = Properties.Resources.ApartadoTeleprogramacion_ModificarParametrosGlobales_Desc;
            ((CampoBoton)_GCParamsGlobales["ParamsGlobales"]).TextoBoton = Properties.Resources.ApartadoTeleprogramacion_ModificarParametrosGlobales_Boton;
            // Releases repainting for the global parameters group.
            _GCParamsGlobales.SuspenderRepintado = false;

            // Same bracket for the teleprogramming group.
            _GCTeleprogramar.SuspenderRepintado = true;
            // The same resource serves as header and as field label.
            _GCTeleprogramar.TextoCabecera = Properties.Resources.ApartadoTeleprogramacion_Teleprogramar;
            // Label for the teleprogramming button.
            _GCTeleprogramar["Teleprogramacion"].Etiqueta = Properties.Resources.ApartadoTeleprogramacion_Teleprogramar;
            // Help text for the teleprogramming button.
            _GCTeleprogramar["Teleprogramacion"].TextoAyuda = Properties.Resources.ApartadoTeleprogramacion_Teleprogramar_Desc;
            ((CampoBoton)_GCTeleprogramar["Teleprogramacion"]).TextoBoton = Properties.Resources.ApartadoTeleprogramacion_Teleprogramar_Boton;
            // Releases repainting for the teleprogramming group.
            _GCTeleprogramar.SuspenderRepintado = false;

            // The synchronisation group gets field texts only; no header text is set for it here.
            _GCSincronizacion.SuspenderRepintado = true;
            // Label for the synchronisation button.
            _GCSincronizacion["Sincronizacion"].Etiqueta = Properties.Resources.ApartadoTeleprogramacion_Sincronizacion;
            // Help text for the synchronisation button.
            _GCSincronizacion["Sincronizacion"].TextoAyuda = Properties.Resources.ApartadoTeleprogramacion_Sincronizacion_Desc;
            ((CampoBoton)_GCSincronizacion["Sincronizacion"]).TextoBoton = Properties.Resources.ApartadoTeleprogramacion_Sincronizacion_Boton;
            // Releases repainting for the synchronisation group.
            _GCSincronizacion.SuspenderRepintado = false;

            #region PANEL GESTION
            
            // Management panel title, with texts and tooltips for its two visible buttons:
            // Eliminar, which deletes, and Nuevo, which selects every deletable row.
            _PanelEstado.Titulo = Properties.Resources.ApartadoTeleprogramacion_EstadoProgramacion;
            // Text for the delete button.
            _PanelEstado.BotonEliminarTexto = Properties.Resources.ApartadoTeleprogramacion_BotonEliminarTelep;
            // Tooltip for the delete button.
            _PanelEstado.BotonEliminarTooltip = Properties.Resources.ApartadoTeleprogramacion_BotonEliminarTelep_Desc;
            // Text for the Nuevo button.
            _PanelEstado.BotonNuevoTexto = Properties.Resources.ApartadoTeleprogramacion_BotonNuevoTelep;
            // Tooltip for the Nuevo button.
            _PanelEstado.BotonNuevoTooltip = Properties.Resources.ApartadoTeleprogramacion_BotonNuevoTelep_Desc;

            // Overrides the designer's single-row setting so that the Nuevo button can select many
            // rows and a delete can cover all of them.
            _DGVEstado.MultiSelect = true;
            // Columns are reached through the Name of each designer column, so renaming a column
            // object keeps these lookups working.
            _DGVEstado.Columns[Col_CIU.Name].HeaderText = Properties.Resources.BuscadorTerminales_Extension;
            // Header for the serial number column.
            _DGVEstado.Columns[Col_NSerie.Name].HeaderText = Properties.Resources.ApartadoTeleprogramacion_NSerie;
            // Header for the parameter column.
            _DGVEstado.Columns[Col_Parametro.Name].HeaderText = Properties.Resources.ApartadoTeleprogramacion_Parametro;
			// Header for the state column.
			_DGVEstado.Columns[Col_Estado.Name].HeaderText = Properties.Resources.ApartadoTeleprogramacion_Estado;
            // Header for the value column.
            _DGVEstado.Columns[Col_Valor.Name].HeaderText = Properties.Resources.ApartadoSistemaAlarmas_Valor;
            // Header for the progress column.
            _DGVEstado.Columns[Col_Progreso.Name].HeaderText = Properties.Resources.ApartadoTeleprogramacion_Progreso;
            // The Eliminable column is then typed as bool, because the selection and delete
            // handlers cast its cell values with (bool).
            _DGVEstado.Columns[Col_Eliminable.Name].HeaderText = Properties.Resources.FProgramacionTerminales_Eliminable;
            (_DGVEstado.Columns[Col_Eliminable.Name] as ComponentFactory.Krypton.Toolkit.KryptonDataGridViewCheckBoxColumn).ValueType = typeof(bool);
            #endregion

            // Must run before the SetDataSource calls below, which read _ParesTipoTerminal and
            // _ParesTipoPerifericos.
            Cargar();

            ((CampoCombo)_GCTipoTerminal["TipoTerminal"]).SetDataSource(_ParesTipoTerminal.Where(x => (int)x.Valor != (int)TipoModeloTerminal.NX0015).ToList(), "Texto", "Valor");
            ((CampoCombo)_GCPerifericos["TipoPeriferico"]).SetDataSource(_ParesTipoPerifericos, "Texto", "Valor");
            ((CampoCombo)_GCFirmware["IDTipoTerminalFirmware"]).SetDataSource(_ParesTipoTerminal.Where(x => (int)x.Valor != (int)TipoModeloTerminal.NX0010 && (int)x.Valor != (int)TipoModeloTerminal.NX0010IP).ToList(), "Texto", "Valor");
            ((CampoCombo)_GCDataFlash["IDTipoTerminalDataFlash"]).SetDataSource(_ParesTipoTerminal.Where(x => (int)x.Valor != (int)TipoModeloTerminal.NX0010 && (int)x.Valor != (int)TipoModeloTerminal.NX0010IP).ToList(), "Texto", "Valor");

            //Miramos los permisos para el apartado
            PGApartado apartado = ContenedorCliente.Sesion.Apartados.FirstOrDefault(a => a.ID == 9001);
            // The permission is read only when section 9001 exists in the session; otherwise the
            // field keeps its default of false.
            if (apartado != null)
                _PermisoEliminar = ContenedorCliente.Sesion.PermisoApartado[apartado].Eliminar;

            // Delete starts disabled; the selection-change handler is what enables it again.
            _PanelEstado.BotonEliminarEnabled = false;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="bd"></param>
        /// <param name="tipo"></param>
        /// <returns></returns>
        private List<REC_Recurso> ListaTerminalesInstaladosTipo(BDDataContext bd, int? tipo)
        {
            // Walks every row of REC_Recursos on the client and keeps those whose type class is
            // "Terminal" and whose configuration reads as a Terminal of the requested model. A
            // null tipo keeps every terminal. A resource whose configuration throws while being
            // read is logged and skipped, so one bad record does not stop the search.
            List<REC_Recurso> terminales = new List<REC_Recurso>();
            foreach (REC_Recurso rec in bd.REC_Recursos)
            {
                // Resources of any other class are skipped without reading their configuration.
                if (rec.REC_TipoRecurso.ClaseXML == "Terminal")
                {
                    try
                    {
                        ConfiguracionRecursoXML cfg = rec.LeerConfiguracion();
                        // A null configuration is skipped without logging.
                        if (cfg == null) continue;

                        if (cfg is Terminal)
						{
							// With tipo 9, for example, only terminals whose TipoTerminal casts to
							// 9 are added; a configuration that is not a Terminal is never added.
							if (!tipo.HasValue || (int)((Terminal)cfg).TipoTerminal == tipo.Value)
                                terminales.Add(rec);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The log names the type through _ParesTipoTerminal and falls back to
                        // "Cualquiera" when tipo is null or has no matching pair.
                        PGLog.LogError(string.Format("Error al buscar recursos de tipo {0}: recurso {1}", !tipo.HasValue ? "Cualquiera" : _ParesTipoTerminal.FirstOrDefault(x => (int)x.Valor == tipo.Value) != null ? _ParesTipoTerminal.FirstOrDefault(x => (int)x.Valor == tipo.Value).Texto : "Cualquiera", rec.Nombre), ex);
                    }
                }
            }
            // Can be empty; every caller checks the count or passes the list on to a dialog.
            return terminales;
        }

        /// <summary>
        /// The load branch reads a firmware file, checks it against the selected terminal type,
        /// validates and processes it, and stores it in the SAT_Firmware row for that type. Any
        /// other button runs the update branch, which sends ActualizarFirmware for the terminals
        /// picked in a dialog.
        /// </summary>
        private void _GCFirmware_BotonClick(object sender, CampoBoton campo, EventArgs e)
        {
            // Any field name other than CargarFirmware falls through to the update branch.
            if (campo.Nombre == "CargarFirmware")
            {
                // Loading needs a terminal type, because the stored row and the firmware check are
                // both keyed on it.
                if(_GCFirmware["IDTipoTerminalFirmware"].Valor == null)
                {
                    PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_EsNecesarioSeleccionarUnTipoDeRecursoEnLaLista_Etc);
                    return;
                }

                // The file dialog is disposed when this block ends.
                using (OpenFileDialog fd = new OpenFileDialog())
                {
                    fd.AddExtension = true;
                    // Offers .bin and .fw files, with an all-files option.
                    fd.Filter = Properties.Resources.FProgramacionTerminales_ArchivosDeFirmware + " (*.bin,*.fw)|*.bin;*.fw|"+ Properties.Resources.FProgramacionTerminales_TodosLosArchivos +" (*.*)|*.*";
                    fd.DefaultExt = ".bin";
                    fd.Multiselect = false;
                    fd.Title = Properties.Resources.ApartadoTeleprogramacion_BuscadorFicherosFirmware;
                    fd.CheckFileExists = true;
                    // A cancelled dialog leaves the database untouched.
                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        byte[] firmware;
                        using (FileStream fs = new FileStream(fd.FileName, FileMode.Open, FileAccess.Read))
                        {
                            // The whole file is read into memory in one buffer whose size is the
                            // file length.
                            byte[] bs = new byte[fs.Length];
                            fs.Read(bs, 0, (int)fs.Length);
                            // The stream is also closed by the using block; the bytes stay in bs
                            // after that.
                            fs.Close();

                            // Decryption, type check, validation and saving all share this try, so
                            // any exception ends as a warning that shows the exception message.
                            try
                            {
                                // Desencriptamos el firmware
                                if (fd.FileName.EndsWith("fw"))
                                    bs = Utilidades.DesencriptarFirmwareFenbenia(bs);

                                //Verificamos que firmware corresponda con el dispositivo seleccionado
                                TipoModeloTerminal tipo = (TipoModeloTerminal)_GCFirmware["IDTipoTerminalFirmware"].Valor;
                                try
                                {
                                    // The type that DarTipoTerminalFirmware reads from the image
                                    // must equal the selected combo value. A mismatch shows an
                                    // error naming the expected type, and an exception during the
                                    // check shows a warning instead; both stop before anything is
                                    // saved.
                                    if (Utilidades.DarTipoTerminalFirmware(bs) != (int)tipo)
                                    {
                                        PGMessageBox.Error(Properties.Resources.FProgramacionTerminales_ElFicheroDeFirmwareSeleccionadoNoSePuedeAplica_Etc + " " + tipo.ToString());
                                        return;
                                    }
                                }
                                catch
                                {
                                    // Reached when the type cannot be read from the image at all.
                                    PGMessageBox.Avisar(Properties.Resources.ElFirmwareNoCorrespondeAlTipoDeDispositivoSeleccionado);
                                    return;
                                }

                                //Validamos el firmware
                                if(!Utilidades.ValidarFirmwareFenbenia(bs))
                                {
                                    // If validation fails, one more decryption pass is tried and
                                    // the result is validated again. The type check above has
                                    // already run on the bytes as they were before this pass.
                                    bs = Utilidades.DesencriptarFirmwareFenbenia(bs);
                                    if (!Utilidades.ValidarFirmwareFenbenia(bs))
                                    {
                                        // Both attempts failed, so the user is warned and nothing
                                        // is stored.
                                        PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_ElFicheroSeleccionadoNoContieneUnFirmwareValidoParaUnTerminalFenbenia, Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales);
                                        return;
                                    }
                                }

                                // The processed bytes are what gets stored, while the version and
                                // the overlay are still taken from bs.
                                firmware = Utilidades.ProcesarDatosFirmwareFenbenia(bs);

                                // Short-lived context, separate from _DC, committed inside this
                                // block.
                                using (BDDataContext bd = new BDDataContext())
                                {
                                    // One SAT_Firmware row per IDTipoTerminal. The data-flash
                                    // upload looks up the same row by the same key and writes its
                                    // DataFlash column, so the two uploads share a row.
                                    SAT_Firmware fw = bd.SAT_Firmwares.FirstOrDefault(x => x.IDTipoTerminal == (int)tipo);

                                    //Guardar en la base de datos
                                    bool primeraVez = false;
                                    // Version of the new image, shown to the user and stored with
                                    // it.
                                    string versionNuevo = Utilidades.VersionFirmwareFenbenia(bs);

                                    // No row for this type yet, so a new one is created and marked
                                    // for insertion further down.
                                    if (fw == null)
                                    {
                                        // New entity for this terminal type.
                                        fw = new SAT_Firmware();
                                        fw.IDTipoTerminal = (int)tipo;
                                        // The flag makes sure InsertOnSubmit runs only for this
                                        // new entity.
                                        primeraVez = true;

                                        /*Info de la version del firmware*/
                                        PGMessageBox.Informar(string.Format(Properties.Resources.FProgramacionTerminales_ElFicheroSeleccionadoContieneLaVersion0DeFirmware, versionNuevo), Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales);
                                    }
                                    else
                                    {                               
                                        // Version of the stored image, used only in the
                                        // confirmation text.
                                        string versiones;
                                        try
                                        {
                                            // The stored Binary is turned back into an array for
                                            // the version reader.
                                            versiones = Utilidades.VersionFirmwareFenbenia(fw.Firmware.ToArray());
                                        }
                                        catch
                                        {
                                            // An unreadable stored image shows the localised
                                            // "unknown" text and does not block the replacement.
                                            versiones = Properties.Resources.ApartadoSistemaAlarmas_Desconocido;
                                        }
                                        
                                        // Replacing an existing image needs confirmation; a "no"
                                        // returns before any field is changed.
                                        if (!PGMessageBox.Preguntar(
                                            String.Format(Properties.Resources.FProgramacionTerminales_SeVaASustituirLaVersion0DelFirmwarePorLaVersion1DeseaContinuar, versiones, versionNuevo),
                                            Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales))
                                            return;
                                    }

                                    // The image is wrapped as a LINQ to SQL Binary for the
                                    // Firmware column.
                                    fw.Firmware = new Binary(firmware);
                                    // Stores the version string computed above.
                                    fw.Version = versionNuevo;
                                    // Load time in local clock time.
                                    fw.FechaCarga = DateTime.Now;

                                    // The overlay is cleared first and set again only when the new
                                    // image needs one, so replacing an image with one that has no
                                    // overlay leaves the column null.
                                    fw.Overlay = null;
                                    if (Utilidades.RequiereOverlay(bs))
                                        fw.Overlay = Utilidades.ExtraerOverlay(bs);

                                    // An existing row is already tracked by bd, so only a new row
                                    // needs InsertOnSubmit.
                                    if (primeraVez)
                                        bd.SAT_Firmwares.InsertOnSubmit(fw);

                                    // Insert or update goes to the database here.
                                    bd.SubmitChanges();

                                    // Success message shown after the commit.
                                    PGMessageBox.Informar(Properties.Resources.ApartadoTeleprogramacion_CargarFirmware_OK, Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales);
                                }
                            }

                            catch (Exception ex)
                            {
                                // Shows the localised error text followed by the exception
                                // message.
                                PGMessageBox.Avisar(Properties.Resources.ApartadoTeleprogramacion_ErrorCargandoFichero + ex.Message, Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales);
                            }
                        }
                    }
                }
            }
            else //Actualizar Firmware
            {
                // Update branch. The context is used only to list candidate terminals.
                BDDataContext bd = new BDDataContext();

                // Reads the selected type as an int, which is the key for the terminal search.
                int tipo = (int)_GCFirmware["IDTipoTerminalFirmware"].Valor;
                // Installed terminals of the chosen type, found through the configuration of each
                // resource.
                var terminales_tipo = ListaTerminalesInstaladosTipo(bd, tipo);
                // With no terminals of that type the user is warned and no event is sent.
                if (terminales_tipo.Count == 0)
                {
                    PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_NoHayNingunTerminalInstaladoDelTipoSeleccionadoNoSeRealizaraNingunaTeleprogramacion, Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwarePerifericos);
                    return;
                }

                // The terminal picker receives the type, its display text and the candidate list.
                BuscadorTerminales buscador = new BuscadorTerminales();
                buscador.TipoTerminal = tipo;
                // The display text comes from the pair whose value equals the selected type.
                buscador.TipoTerminalNombre = (_ParesTipoTerminal.FirstOrDefault(x => (int)x.Valor == tipo)).Texto;
                buscador.ListaTerminalesTipo = terminales_tipo;
                using (PGDialogoModal dialogo = new PGDialogoModal())
                {
                    // The accept callback copies the picker's selection into
                    // ListaTerminalesAActualizar, which is read right after Mostrar returns true.
                    dialogo.OnAceptar += dialogoActualizar_OnAceptar;
                    // Shows the picker in a modal dialog.
                    if (dialogo.Mostrar(Properties.Resources.ApartadoTeleprogramacion_ListaTerminalesTelep, Properties.Resources.ApartadoTeleprogramacion_ListaTerminalesActualizar, buscador))
                    {
                        // An accepted dialog with no terminal ticked sends nothing.
                        if (buscador.ListaTerminalesAActualizar.Count == 0)
                            PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_NoHaSeleccionadoNingunTerminal, Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwarePerifericos);
                        else
                        {
                            // One event carries the IDs of every selected terminal.
                            ActualizarFirmware ev = new ActualizarFirmware();
                            ev.IDTerminales = buscador.ListaTerminalesAActualizar.Select(x => x.ID).ToList();
                            // The flag is false for this request.
                            ev.EsDispositivoIP = false;
                            // Sends the update request to the server; status rows arrive later
                            // through ProcesarEvento.
                            ContenedorCliente.EnviarEventoAlServidor(ev);

                            // Tells the user the update has been requested.
                            PGMessageBox.Informar(Properties.Resources.ApartadoTeleprogramacion_AvisoActualización, Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwarePerifericos);
                        }
                    }

                    // The picker is disposed by hand inside the dialog's using block.
                    buscador.Dispose();
                }
            }
        }

        /// <summary>
        /// Pulls the selection out of the BuscadorTerminales hosted in the dialog. It always
        /// returns true, so it never refuses acceptance.
        /// </summary>
        private bool dialogoActualizar_OnAceptar(object sender)
        {
            (((sender as PGDialogoModal).Control) as BuscadorTerminales).LeerDatosDeControles();
            // Accepts unconditionally.
            return true;
        }

        /// <summary>
        /// The load branch stores the chosen file, unchanged, as DataFlash in the SAT_Firmware row
        /// for the selected type. The other branch sends ActualizarDataFlash for the terminals
        /// picked in a dialog.
        /// </summary>
        private void _GCDataFlash_BotonClick(object sender, CampoBoton campo, EventArgs e)
        {
            // Any field name other than CargarDataFlash falls through to the update branch.
            if (campo.Nombre == "CargarDataFlash")
            {
                // A terminal type is needed, because it is the row key.
                if (_GCDataFlash["IDTipoTerminalDataFlash"].Valor == null)
                {
                    // Warns and stops when no type is selected.
                    PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_EsNecesarioSeleccionarUnTipoDeRecursoEnLaLista_Etc);
                    return;
                }

                // The file dialog is disposed when this block ends.
                using (OpenFileDialog fd = new OpenFileDialog())
                {
                    // Adds an extension when the user types a name without one.
                    fd.AddExtension = true;
                    // Offers only .bin, plus all files.
                    fd.Filter = Properties.Resources.FProgramacionTerminales_ArchivosDeDataFlash + " (*.bin)|*.bin|"+ Properties.Resources.FProgramacionTerminales_TodosLosArchivos +" (*.*)|*.*";
                    // Default extension for the dialog.
                    fd.DefaultExt = ".bin";
                    // Only one file can be chosen.
                    fd.Multiselect = false;
                    // The dialog title reuses the firmware file-browser text.
                    fd.Title = Properties.Resources.ApartadoTeleprogramacion_BuscadorFicherosFirmware;
                    // The chosen file must already exist.
                    fd.CheckFileExists = true;
                    // A cancelled dialog leaves the database untouched.
                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        // Will hold the bytes that are stored.
                        byte[] firmware;
                        // Opens the chosen file read-only.
                        using (FileStream fs = new FileStream(fd.FileName, FileMode.Open, FileAccess.Read))
                        {
                            // The whole file is read into memory in one buffer.
                            byte[] bs = new byte[fs.Length];
                            // Fills the buffer from the stream.
                            fs.Read(bs, 0, (int)fs.Length);
                            // The stream is also closed by the using block.
                            fs.Close();

                            // Any exception from the type read or the save becomes a warning with
                            // the exception message.
                            try
                            {
                                // The selected type is read inside the try, so an exception from
                                // the cast is reported as a load error.
                                int tipo = (int)_GCDataFlash["IDTipoTerminalDataFlash"].Valor;

                                // Unlike terminal firmware, the data flash is stored exactly as
                                // read, with no decryption, type check or validation.
                                firmware = bs;

                                // Short-lived context, committed inside this block.
                                using (BDDataContext bd = new BDDataContext())
                                {
                                    // Same row and key as the terminal firmware upload.
                                    SAT_Firmware fw = bd.SAT_Firmwares.FirstOrDefault(x => x.IDTipoTerminal == tipo);
                                    // Tracks whether the row has to be inserted.
                                    bool primeraVez = false;
                                    // A new row here gets only its DataFlash column set.
                                    if (fw == null)
                                    {
                                        // New entity for this terminal type.
                                        fw = new SAT_Firmware();
                                        // Key of the new row.
                                        fw.IDTipoTerminal = tipo;
                                        // Marks the new row for insertion further down.
                                        primeraVez = true;
                                    }
                                    else
                                    {
                                        // The prompt appears whenever a row exists, including a
                                        // row created by a firmware upload that has no data flash
                                        // yet.
                                        if (!PGMessageBox.Preguntar(Properties.Resources.FProgramacionTerminales_SeVaASustituirLaDataFlashQueHayEnLaBDDeseaContinuar, Properties.Resources.ApartadoTeleprogramacion_ActualizacionDataFlashTerminales))
                                            return;
                                    }

                                    // Writes the data-flash column as a Binary.
                                    fw.DataFlash = new Binary(firmware);
                                    // Only a new row needs InsertOnSubmit.
                                    if (primeraVez)
                                        bd.SAT_Firmwares.InsertOnSubmit(fw);

                                    // Saves the row.
                                    bd.SubmitChanges();

                                    // Success message shown after the commit.
                                    PGMessageBox.Informar(Properties.Resources.ApartadoTeleprogramacion_CargarDataFlash_OK, Properties.Resources.ApartadoTeleprogramacion_ActualizacionDataFlashTerminales);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Shows the localised error text followed by the exception
                                // message.
                                PGMessageBox.Avisar(Properties.Resources.ApartadoTeleprogramacion_ErrorCargandoFichero + ex.Message, Properties.Resources.ApartadoTeleprogramacion_ActualizacionDataFlashTerminales);
                            }
                        }
                    }
                }
            }
            else //Actualizar Firmware
            {
                // Update branch; it follows the same sequence as the firmware update and sends
                // ActualizarDataFlash.
                BDDataContext bd = new BDDataContext();

                // Reads the selected type as an int.
                int tipo = (int)_GCDataFlash["IDTipoTerminalDataFlash"].Valor;
                // Installed terminals of the chosen type.
                var terminales_tipo = ListaTerminalesInstaladosTipo(bd, tipo);
                // With no terminals of that type the user is warned and no event is sent.
                if (terminales_tipo.Count == 0)
                {
                    PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_NoHayNingunTerminalInstaladoDelTipoSeleccionadoNoSeRealizaraLaActualizacionDeDataFlash, Properties.Resources.ApartadoTeleprogramacion_ActualizacionDataFlashTerminales);
                    return;
                }

                // Unlike the firmware update, no display name is passed to the picker.
                BuscadorTerminales buscador = new BuscadorTerminales();
                // Type passed to the picker.
                buscador.TipoTerminal = tipo;
                // Candidate terminals passed to the picker.
                buscador.ListaTerminalesTipo = terminales_tipo;
                // The picker is shown inside a modal dialog.
                using (PGDialogoModal dialogo = new PGDialogoModal())
                {
                    // Its own callback, with the same body as the firmware one.
                    dialogo.OnAceptar += dialogoActualizarDataFlash_OnAceptar;
                    // Shows the picker.
                    if (dialogo.Mostrar(Properties.Resources.ApartadoTeleprogramacion_ListaTerminalesTelep, Properties.Resources.ApartadoTeleprogramacion_ListaTerminalesActualizar, buscador))
                    {
                        // Nothing selected means nothing is sent.
                        if (buscador.ListaTerminalesAActualizar.Count == 0)
                            PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_NoHaSeleccionadoNingunTerminal, Properties.Resources.ApartadoTeleprogramacion_ActualizacionDataFlashTerminales);
                        else
                        {
                            // One event for all selected terminals.
                            ActualizarDataFlash ev = new ActualizarDataFlash();
                            // IDs of the selected terminals.
                            ev.IDTerminales = buscador.ListaTerminalesAActualizar.Select(x => x.ID).ToList();
                            // Sends the request; status rows arrive later through ProcesarEvento.
                            ContenedorCliente.EnviarEventoAlServidor(ev);

                            // Tells the user the update has been requested.
                            PGMessageBox.Informar(Properties.Resources.ApartadoTeleprogramacion_AvisoActualizacionDataFlash, Properties.Resources.ApartadoTeleprogramacion_ActualizacionDataFlashTerminales);
                        }
                    }

                    // The picker is disposed by hand.
                    buscador.Dispose();
                }
            }
        }

        /// <summary>
        /// Copies the picker's selection and always accepts.
        /// </summary>
        private bool dialogoActualizarDataFlash_OnAceptar(object sender)
        {
            (((sender as PGDialogoModal).Control) as BuscadorTerminales).LeerDatosDeControles();
            // Accepts unconditionally.
            return true;
        }

        /// <summary>
        /// A peripheral type must be chosen before either button does anything. Loading asks for
        /// two S19 files, a firmware image and an updater, and stores both as XML in the
        /// SAT_FirmwareDispositivo row for that type. Updating sends ActualizarFirmwarePeriferico
        /// for NX0020 terminals picked in a dialog.
        /// </summary>
        private void _GCPerifericos_BotonClick(object sender, CampoBoton campo, EventArgs e)
        {
            // The null check covers both buttons.
            if (_GCPerifericos["TipoPeriferico"].Valor == null)
            {
                // Warns and stops when no peripheral type is chosen.
                PGMessageBox.Avisar(Properties.Resources.ApartadoTeleprogramacion_SeleccioneTipoPeriferico, Properties.Resources.ApartadoTeleprogramacion_ConfiguracionPerifericos);
                return;
            }
            // Any field name other than CargarFirmware falls through to the update branch.
            if (campo.Nombre == "CargarFirmware")
            {
                // The DESCONOCIDO type is refused for loading only; the update branch accepts it.
                if ((TipoPerifericoTerminalFenbenia)_GCPerifericos["TipoPeriferico"].Valor == TipoPerifericoTerminalFenbenia.DESCONOCIDO)
                {
                    PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_NoSePuedeCargarElFirmwareParaPerifericosDeTipoDESCONOCIDO, Properties.Resources.ApartadoTeleprogramacion_ConfiguracionPerifericos);
                    return;
                }
                // The same dialog object is used for both files.
                using (OpenFileDialog fd = new OpenFileDialog())
                {
                    fd.AddExtension = true;
                    // First file: peripheral firmware in .s19 format.
                    fd.Filter = Properties.Resources.FProgramacionTerminales_ArchivosDeFirmwareDePerifericos + " (*.s19)|*.s19|"+ Properties.Resources.FProgramacionTerminales_TodosLosArchivos +" (*.*)|*.*";
                    // Default extension for the first file.
                    fd.DefaultExt = ".s19";
                    // Only one file per prompt.
                    fd.Multiselect = false;
                    // Title for the first prompt.
                    fd.Title = Properties.Resources.ApartadoTeleprogramacion_BuscadorFicherosFirmware;
                    // Each chosen file must exist.
                    fd.CheckFileExists = true;
                    // Cancelling the first prompt stores nothing.
                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        // Parse, save and database errors are all reported by the single error
                        // message below.
                        try
                        {
                            //Leemos como S19
                            S19 firmware = S19.DeArchivo(fd.FileName);

                            // Changes the filter, default extension and title, then shows the
                            // dialog again for the .upd updater file.
                            fd.Filter = Properties.Resources.FProgramacionTerminales_ArchivosDeActualizacionDePerifericos + " (*.upd)|*.upd|"+ Properties.Resources.FProgramacionTerminales_TodosLosArchivos +" (*.*)|*.*";
                            // Default extension for the updater file.
                            fd.DefaultExt = ".upd";
                            // Title for the updater prompt.
                            fd.Title = Properties.Resources.ApartadoTeleprogramacion_BuscadorFicherosUpdater;
                            // Cancelling the second prompt stores nothing, even though the
                            // firmware file was already parsed.
                            if (fd.ShowDialog() == DialogResult.OK)
                            {
                                //Update
                                S19 updater = S19.DeArchivo(fd.FileName);

                                //Guardar en la base de datos
                                using (BDDataContext bd = new BDDataContext())
                                {
                                    // One row per peripheral type; IDTipoDispositivo holds the int
                                    // value of the combo.
                                    SAT_FirmwareDispositivo fw = bd.SAT_FirmwareDispositivos.FirstOrDefault(x => x.IDTipoDispositivo == (int)_GCPerifericos["TipoPeriferico"].Valor);
                                    // Tracks whether the row has to be inserted.
                                    bool primeraVez = false;
                                    // The high byte becomes the major number and the low byte two
                                    // minor digits; for example 0x0203 becomes "2.03" and 0x010A
                                    // becomes "1.10".
                                    string version = ((firmware.Version>>8).ToString() + "." + (firmware.Version & 0x00FF).ToString("D2"));
                                    // No row for this peripheral type yet.
                                    if (fw == null)
                                    {
                                        // New entity for this peripheral type.
                                        fw = new SAT_FirmwareDispositivo();
                                        // Key of the new row.
                                        fw.IDTipoDispositivo = (int)_GCPerifericos["TipoPeriferico"].Valor;
                                        // Marks the new row for insertion further down.
                                        primeraVez = true;
                                        /*Info de la version del firmware*/
                                        PGMessageBox.Informar(String.Format(Properties.Resources.FProgramacionTerminales_ElFicheroSeleccionadoContieneLaVersion0DeFirmware, version), Properties.Resources.ApartadoTeleprogramacion_ConfiguracionPerifericos);
                                    }
                                    else
                                    {                                        
                                        try
                                        {
                                            // The stored XML is deserialised only to read the old
                                            // version for the prompt. If reading it fails, the
                                            // empty catch lets the save continue without asking.
                                            FirmwareDispositivoFenbenia valoresFenbenia = (FirmwareDispositivoFenbenia)PGObjetoSerializableXML.Deserializar(typeof(FirmwareDispositivoFenbenia), fw.Firmware.ToString());
                                            // Formats the old version the same way as the new one.
                                            string versionAntigua = (valoresFenbenia.Firmware.Version>>8).ToString() + "." + (valoresFenbenia.Firmware.Version & 0xFF).ToString("D2");
                                            // Declining returns before the row is changed.
                                            if (!PGMessageBox.Preguntar(
                                                String.Format(Properties.Resources.FProgramacionTerminales_SeVaASustituirLaVersion0DelFirmwarePorLaVersion1DeseaContinuar, versionAntigua, version),
                                                Properties.Resources.ApartadoTeleprogramacion_ConfiguracionPerifericos))
                                                return;
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    // Both parsed images are wrapped in one object, serialised,
                                    // and parsed back into an XElement for the Firmware column.
                                    FirmwareDispositivoFenbenia valores = new FirmwareDispositivoFenbenia();
                                    // Peripheral firmware image.
                                    valores.Firmware = firmware;
                                    // Updater image.
                                    valores.Updater = updater;
                                    // The XML column receives the serialised pair.
                                    fw.Firmware = System.Xml.Linq.XElement.Parse(valores.Serializar());
                                    // Only a new row needs InsertOnSubmit.
                                    if (primeraVez)
                                        bd.SAT_FirmwareDispositivos.InsertOnSubmit(fw);

                                    // Saves the row.
                                    bd.SubmitChanges();

                                    // The message names the peripheral type through the enum's
                                    // ToString.
                                    PGMessageBox.Informar(string.Format(Properties.Resources.ApartadoTeleprogramacion_CargarFirmwareDisp_OK, ((TipoPerifericoTerminalFenbenia)_GCPerifericos["TipoPeriferico"].Valor).ToString()), Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Shown for any exception in parsing either file or in saving.
                            PGMessageBox.Error(Properties.Resources.FProgramacionTerminales_SeHaProducidoUnErrorCargandoLosFicherosDeActualizacionDeFirmwareDeDispositivos + ex.Message, Properties.Resources.ApartadoTeleprogramacion_ConfiguracionPerifericos);
                        }
                    }
                }
            }
            else //Actualizar firmware
            {
                // Update branch. Candidates are NX0020 terminals filtered by their peripherals.
                BDDataContext bd = new BDDataContext();

				// Peripheral type chosen in the combo.
				TipoPerifericoTerminalFenbenia tipo_sel = (TipoPerifericoTerminalFenbenia)_GCPerifericos["TipoPeriferico"].Valor;
                // Terminals that pass the peripheral filter.
                List<REC_Recurso> terminales_tipo = new List<REC_Recurso>();
                // Only NX0020 terminals are considered, whatever type is selected in the other
                // combos.
                var lista_recursos = ListaTerminalesInstaladosTipo(bd, (int)TipoModeloTerminal.NX0020);

				/*
				por cada recurso de tipo NX0020 traernos su configuración, la enumeracion de ConfiguracionTerminalFenbenia.Perifericos
				comprobaremos si está instalado algún periferico para cada seleccionado de la lista, añadiendo sus REC_Recurso correspondiente
				de lo contrario no añadimos nada e pasamos al siguiente REC_Recurso.
				*/
                foreach (REC_Recurso rec in lista_recursos)
                {
                    // Reads each terminal's configuration to get its peripheral list.
                    var conf = rec.LeerConfiguracion() as Terminal;

                    // Assumes every NX0020 recurso reads as a Terminal whose configuration is
                    // ConfiguracionTerminalFenbenia.
                    foreach (PAComun.ConfiguracionRecursosXML.ConfiguracionTerminalFenbenia.PerifericoTerminalFenbenia p in (conf.ConfiguracionTerminal as ConfiguracionTerminalFenbenia).Perifericos)
                    {
                        // For ALPHA or OMEGA a terminal is added only if one of its peripherals
                        // has that exact type. For any other type a terminal is added as soon as
                        // it has at least one peripheral. A terminal with an empty peripheral list
                        // is never added.
                        if (tipo_sel == TipoPerifericoTerminalFenbenia.ALPHA || tipo_sel == TipoPerifericoTerminalFenbenia.OMEGA)
                        {
                            // The first peripheral of the chosen type adds the terminal.
                            if (p.Tipo == tipo_sel)
                            {
                                // Adds the terminal.
                                terminales_tipo.Add(rec);
                                // The break stops the terminal from being added more than once.
                                break;
                            }
                        }
                        else
                        {
                            // For other peripheral types the first peripheral, whatever its type,
                            // is enough.
                            terminales_tipo.Add(rec);
                            // Stops after the first peripheral.
                            break;
                        }
                    }
                }

                // No candidate terminal means no dialog and no event.
                if (terminales_tipo.Count == 0)
                {
                    // Warns the user that no terminal qualifies.
                    PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_NoHayNingunTerminalInstaladoYConElTipoDePerifericoSeleccionadoNoSeRealizaraNingunaTeleprogramacion, Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwarePerifericos);
                    return;
                }

                // Picker for the filtered terminals.
                BuscadorTerminales buscador = new BuscadorTerminales();
                // The picker is always told NX0020.
                buscador.TipoTerminal = (int)TipoModeloTerminal.NX0020;
                // Candidate list after the peripheral filter.
                buscador.ListaTerminalesTipo = terminales_tipo;
                // The picker is shown inside a modal dialog.
                using (PGDialogoModal dialogo = new PGDialogoModal())
                {
                    // Reuses the terminal firmware accept callback, which has the same body.
                    dialogo.OnAceptar += dialogoActualizar_OnAceptar;
                    // Shows the picker.
                    if (dialogo.Mostrar(Properties.Resources.ApartadoTeleprogramacion_ListaTerminalesTelep, Properties.Resources.ApartadoTeleprogramacion_ListaTerminalesActualizar, buscador))
                    {
                        // Nothing selected means nothing is sent.
                        if (buscador.ListaTerminalesAActualizar.Count == 0)
                            PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_NoHaSeleccionadoNingunTerminal, Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwarePerifericos);                        
						else
                        {
                            // One event for all selected terminals.
                            ActualizarFirmwarePeriferico ev = new ActualizarFirmwarePeriferico();
                            // The event carries the peripheral type as an int together with the
                            // selected terminal IDs.
                            ev.IDTipoPeriferico = (int)tipo_sel;
                            // IDs of the selected terminals.
                            ev.IDTerminales = buscador.ListaTerminalesAActualizar.Select(x => x.ID).ToList();
                            // Sends only when the ID list is not empty.
                            if (ev.IDTerminales.Count > 0)
                            {
                                // Sends the request; status rows arrive later through
                                // ProcesarEvento.
                                ContenedorCliente.EnviarEventoAlServidor(ev);

                                // Tells the user the update has been requested.
                                PGMessageBox.Informar(Properties.Resources.ApartadoTeleprogramacion_AvisoActualización, Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwarePerifericos);
                            }
                            else
                                PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_NoSeRealizaraNingunaActualizacionPorqueNingunoDeLosTerminalesElegidosContieneUnPerifericoDelTipoSeleccionado, Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwarePerifericos);
                        }
                    }
                    // The picker is disposed by hand.
                    buscador.Dispose();                    
                }                
            }
        }

        /// <summary>
        /// The global parameter and teleprogramming groups are enabled only while a terminal type
        /// is selected; their handlers cast that combo value without a null check.
        /// </summary>
        private void _GCTipoTerminal_ValorCambiado(object sender, PGNucleo.GestorClase.Campo campo, EventArgs e)
        {
            // No type selected.
            if (campo.Valor == null)
            {
                // Disables the global parameters group.
                _GCParamsGlobales.Enabled = false;
                // Disables the teleprogramming group.
                _GCTeleprogramar.Enabled = false;
            }
            else
            {
                // A type is selected, so both groups are enabled.
                _GCParamsGlobales.Enabled = true;
                // Enables the teleprogramming group.
                _GCTeleprogramar.Enabled = true;
            }
        }

        /// <summary>
        /// Removes from gc each field whose configuration property carries the PorTerminal
        /// attribute, so only global settings stay editable. Each parameter value is mapped to a
        /// property name. A value with no name, no property or no field throws, and that one item
        /// is skipped.
        /// </summary>
        private void OcultarCamposNoGlobales(GestorClase gc, Protocolo.Configuracion c )
        {
            List<object> parametros;
            // Which parameter enum is walked depends on the configuration class: one enum for
            // ConfiguracionFenbenia and another for every other class.
            if (c is Protocolo.ConfiguracionFenbenia)
                parametros = Enum.GetValues(typeof(ParametroTeleprog)).Cast<object>().ToList();
            else
                parametros = Enum.GetValues(typeof(ParametroTeleprogramacionVelbevel)).Cast<object>().ToList();

            foreach (var item in parametros)
            {
                try
                {
                    // Maps the parameter number to the property name used both on the
                    // configuration object and as the field name in gc.
                    string nombre = Protocolo.Configuracion.NombrePorParametro(c, (int)item);
                    // FirstOrDefault returns null when no property has that name, and the chained
                    // call then throws into the empty catch.
                    var p = c.GetType().GetProperties().FirstOrDefault(x => x.Name == nombre).GetCustomAttributes(true).FirstOrDefault(y => y.GetType() == typeof(Protocolo.Configuracion.PorTerminal));
                    // A field is removed only when the attribute is present.
                    if (p != null)
                        gc.Configuracion.Remove(gc[nombre]);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Two actions. One loads a list of parameter pairs from an .xcfg file into
        /// SAT_ParametroGlobal. The other edits the stored globals in a generated form, saves the
        /// changes, and can queue them as pending programming for every installed terminal of the
        /// type.
        /// </summary>
        private void _GCParamsGlobales_BotonClick(object sender, CampoBoton campo, EventArgs e)
        {
            // Load-from-file action.
            if (campo.Nombre == "CargarParamsGlobales")
            {
                // The cast assumes a selected type; the group is disabled while the combo is null.
                TipoModeloTerminal tipo_terminal = (TipoModeloTerminal)_GCTipoTerminal["TipoTerminal"].Valor;
                // File loading is offered only for NX0020.
                if (tipo_terminal != TipoModeloTerminal.NX0020)
                {
                    // Warns and stops for any other type.
                    PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_EstaOpcionSoloEstaDisponibleParaTerminalesDeTipoFENBENIA, Properties.Resources.ApartadoTeleprogramacion_CargarParametrosGlobales);
                    return;
                }
                // The file dialog is disposed when this block ends.
                using (OpenFileDialog fd = new OpenFileDialog())
                {
                    fd.AddExtension = true;
                    // Offers .xcfg files, plus all files.
                    fd.Filter = Properties.Resources.FProgramacionTerminales_ArchivosDeParametrosGlobales + " (*.xcfg)|*.xcfg|"+ Properties.Resources.FProgramacionTerminales_TodosLosArchivos +" (*.*)|*.*";
                    // Default extension for the dialog.
                    fd.DefaultExt = ".xcfg";
                    // Only one file can be chosen.
                    fd.Multiselect = false;
                    // The title reuses the firmware file-browser text.
                    fd.Title = Properties.Resources.ApartadoTeleprogramacion_BuscadorFicherosFirmware;
                    // The chosen file must exist.
                    fd.CheckFileExists = true;
                    // A cancelled dialog changes nothing.
                    if (fd.ShowDialog() == DialogResult.OK)
                    {
                        // Pairs read from the file.
                        List<Configuracion.ParConfig> datos;
                        try
                        {
                            // A file that cannot be deserialised is reported and nothing is saved.
                            datos = (List<Configuracion.ParConfig>)PGObjetoSerializableXML.DeserializarFichero(typeof(List<Configuracion.ParConfig>), fd.FileName);
                        }
                        catch (Exception ex)
                        {
                            // Shows the localised error text followed by the exception message,
                            // then stops.
                            PGMessageBox.Avisar(Properties.Resources.ApartadoTeleprogramacion_ErrorCargandoFichero + ex.Message, Properties.Resources.ApartadoTeleprogramacion_CargarParametrosGlobales);
                            return;
                        }

                        // One context collects every insert and update so that a single commit
                        // saves them.
                        BDDataContext bd = new BDDataContext();
                        // Becomes false if any pair fails.
                        bool todo_ok = true;
                        // Each pair is an insert or an update on the pending context.
                        foreach (var pc in datos)
                        {
                            try
                            {
                                // The pair is staged only; nothing is written until the commit
                                // below.
                                GuardarParametroGlobal(bd, (int)tipo_terminal, pc);  
                            }
                            catch
                            {
                                // A failing pair is skipped and the loop goes on with the rest.
                                todo_ok = false;
                            }
                        }

                        // If some pairs failed, the user chooses whether to save those that
                        // succeeded or to abandon all of them.
                        if (!todo_ok)
                        {
                            // Declining returns before the commit.
                            if (!PGMessageBox.Preguntar(Properties.Resources.FProgramacionTerminales_SeHanProducidoErroresDuranteLaCargaDelFicheroDeseaContinuarYGuardarLosCambiosRealizados, Properties.Resources.ApartadoTeleprogramacion_CargarParametrosGlobales))
                                return;
                        }

                        try
                        {
                            // All staged pairs are written in one call; a database error shows a
                            // warning.
                            bd.SubmitChanges();
                            // Success message shown after the commit.
                            PGMessageBox.Informar(Properties.Resources.FProgramacionTerminales_LosParametrosGlobalesSeHanCargadoCorrectamente, Properties.Resources.ApartadoTeleprogramacion_CargarParametrosGlobales);
                        }
                        catch
                        {
                            // Warning shown when the commit fails.
                            PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_SeHanProducidoErroresGuardandoLosParametrosGlobalesEnLaBaseDeDatos, Properties.Resources.ApartadoTeleprogramacion_CargarParametrosGlobales);
                        }
                    }
                }
            }
            else if (campo.Nombre == "ParamsGlobales")
            {
                // Edit action. The context stays open across the dialog, the saves and the
                // optional queueing.
                BDDataContext bd = new BDDataContext();
                // Selected type as an int.
                int tipoTerminal = (int)_GCTipoTerminal["TipoTerminal"].Valor;
                // Configuration object that matches the type.
                Protocolo.Configuracion con;
                // NX0010 and NX0010IP use one configuration class and NX0020 the other; any other
                // type returns without showing a form.
                switch (tipoTerminal)
                {
                    // NX0010 shares the case below.
                    case (int)TipoModeloTerminal.NX0010:
                    // Same configuration class as NX0010.
                    case (int)TipoModeloTerminal.NX0010IP:
                        // Configuration object for NX0010 and NX0010IP.
                        con = new Protocolo.ConfiguracionVelbevel();
                        // Leaves the switch.
                        break;
                    // NX0020 uses the other configuration class.
                    case (int)TipoModeloTerminal.NX0020:
                        // Configuration object for NX0020.
                        con = new Protocolo.ConfiguracionFenbenia();
                        // Leaves the switch.
                        break;
                    // Unsupported types stop here.
                    default: return;
                }

                // Stored globals for this type become ParConfig pairs, which fill con so the form
                // opens with the saved values.
                var con_guardada = bd.SAT_ParametroGlobals.Where(x => x.IDTipoTerminal == tipoTerminal).Select(x => new Protocolo.Configuracion.ParConfig(x.IDParametro, x.Valor)).ToList();
                // Fills con from the stored pairs.
                Protocolo.Configuracion.Deserializar(con_guardada, con);

                // The form is built at run time and bound to the configuration object.
                GestorClase gc = new GestorClase();
                // Binds the form to con.
                gc.OrigenDatos = new GestorClase.OrigenDatos_Objeto(con.GetType(), con);
                // Repainting is held until the field list is final.
                gc.SuspenderRepintado = true;
                // The form can scroll.
                gc.AutoScroll = true;
                // The field list is rebuilt from the bound object first, because the removal and
                // the category pruning below both act on that rebuilt list.
                gc.RegenerarConfiguracionDefecto();
                // Drops the per-terminal fields.
                OcultarCamposNoGlobales(gc, con);
                // Removes categories left with no fields after that removal.
                gc.EliminarCategoriasVacias();
                // NX0020 only.
                if (tipoTerminal == (int)TipoModeloTerminal.NX0020)
                {
                    // Sets a fixed width for the NX0020 form.
                    gc.Width = 700;//las opciones de telefonia aparecen cortadas
                    // Any exception while inserting the column break is ignored.
                    try
                    {
                        // Column break inserted before the field named "40Telefonia" when it
                        // exists; a missing field throws and is ignored.
                        CampoSaltoColumna salto = new CampoSaltoColumna();
                        // Position of that field in the list.
                        int index = gc.Configuracion.IndexOf(gc["40Telefonia"]);
                        // Inserts the break only when the field was found.
                        if (index != -1)
                            gc.Configuracion.Insert(index, salto);
                    }
                    catch
                    {
                    }
                }                

                // Releases repainting now that the field list is final.
                gc.SuspenderRepintado = false;
                // Writes the loaded values into the form's controls.
                gc.EscribirDatosEnControles();

                // The form is shown inside a modal dialog.
                using (PGDialogoModal dialogo = new PGDialogoModal())
                {
                    // A cancelled dialog saves nothing.
                    if (dialogo.Mostrar(Properties.Resources.ApartadoTeleprogramacion_EditarParametrosGlobales, Properties.Resources.ApartadoTeleprogramacion_EditarParametrosGlobales_Desc, gc))
                    {
                        // Copies the edited values back into con.
                        gc.LeerDatosDeControles();

                        // Each pair produced from con is saved only if its field still exists in
                        // gc. The indexer throws for a removed field and the pair is skipped; the
                        // visible value itself is not used.
                        foreach (var pc in Protocolo.Configuracion.Serializar(con))
                        {
                            try
                            {
                                // Only the success of the lookup matters here.
                                bool visible = gc[Protocolo.Configuracion.NombrePorParametro(con, pc.IDParametro)].Visible;
                            }
                            catch
                            {
                                // Skips pairs whose field was removed.
                                continue;   //No guardamos los campos de configuración sin sentido
                            }
                            // Stages an insert or update for this pair.
                            GuardarParametroGlobal(bd, tipoTerminal, pc);
                        }

                        // The changed parameters are taken from the change set of bd, so only
                        // pairs that the change set reports as updated or inserted are queued for
                        // terminals.
                        List<Configuracion.ParConfig> cambiados = new List<Configuracion.ParConfig>();
                        // Updated rows.
                        if (bd.GetChangeSet().Updates.Count > 0)
                            foreach (var item in bd.GetChangeSet().Updates)
                                cambiados.Add(new Configuracion.ParConfig((item as SAT_ParametroGlobal).IDParametro, (item as SAT_ParametroGlobal).Valor));
                        // Newly inserted rows.
                        if (bd.GetChangeSet().Inserts.Count > 0)
                            foreach (var item in bd.GetChangeSet().Inserts)
                                cambiados.Add(new Configuracion.ParConfig((item as SAT_ParametroGlobal).IDParametro, (item as SAT_ParametroGlobal).Valor));

                        // Nothing changed, so nothing is saved or queued.
                        if (cambiados.Count == 0)
                        {
                            // Disposes the dialog before returning.
                            dialogo.Dispose();
                            return;
                        }
                        else
                        {
                            //Guardamos la programacion en la lista de Parametros Globales              
                            bd.SubmitChanges();
                            // The globals are already saved at this point; declining skips only
                            // the queueing for terminals.
                            if (!PGMessageBox.Preguntar(Properties.Resources.ApartadoTeleprogramacion_PreguntarTelepParamsGlobalesModificados, Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales))
                            {
                                // Disposes the dialog before returning.
                                dialogo.Dispose();
                                return;
                            }

                            // IDs of installed terminals of this type.
                            List<int> ids = ListaTerminalesInstaladosTipo(bd, tipoTerminal).Select(x => x.ID).ToList();
                            if (ids.Count == 0)
                            {
                                // No terminals of this type, so nothing is queued.
                                PGMessageBox.Avisar(Properties.Resources.ApartadoTeleprogramacion_NoHayTerminalesTipo, Properties.Resources.ApartadoTeleprogramacion_TeleprogramacionTerminales);
                                // Submits again before returning.
                                bd.SubmitChanges();
                                // Disposes the dialog before returning.
                                dialogo.Dispose();
                                return;
                            }

                            // One pending row per terminal and changed parameter; for example 3
                            // terminals and 2 changed parameters give 6 rows, all written by the
                            // single commit below.
                            foreach (var id in ids)
                            {
                                // Each terminal is fetched again by its ID.
                                var terminal = bd.REC_Recursos.FirstOrDefault(x => x.ID == id);
                                if (terminal != null)
                                    foreach (var pc in cambiados)
                                        CrearTeleprogramacion(bd, terminal, pc.IDParametro, pc.Valor);
                            }
                            // Writes every queued row in one call.
                            bd.SubmitChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stages an insert or update of the global value for one terminal type and parameter; the
        /// caller commits. A pair with a null value is ignored. The lookup queries the database, so
        /// it does not see inserts that are still pending, and two pairs with the same parameter in
        /// one batch each stage an insert.
        /// </summary>
        private void GuardarParametroGlobal(BDDataContext bd, int tipoTerminal, Configuracion.ParConfig parConfig)
        {
            // A null value changes nothing.
            if (parConfig.Valor == null)
                return;
            // Key is terminal type plus parameter ID.
            SAT_ParametroGlobal par_anterior = bd.SAT_ParametroGlobals.FirstOrDefault(x => x.IDTipoTerminal == tipoTerminal && parConfig.IDParametro == x.IDParametro);
            // No row yet, so one is created and staged for insertion.
            if (par_anterior == null)
            {
                // New row.
                par_anterior = new SAT_ParametroGlobal();
                // Terminal type of the new row.
                par_anterior.IDTipoTerminal = tipoTerminal;
                // Parameter ID of the new row.
                par_anterior.IDParametro = parConfig.IDParametro;
                // Value of the new row.
                par_anterior.Valor = parConfig.Valor;
                // Staged for insertion on the caller's commit.
                bd.SAT_ParametroGlobals.InsertOnSubmit(par_anterior);
            }
            else
            {
                // An existing row only gets its value replaced.
                par_anterior.Valor = parConfig.Valor;
            }            
        }

        /// <summary>
        /// Opens FTeleprogramacion with the installed terminals of the selected type. On accept it
        /// stages one pending row for every chosen terminal and chosen parameter, then commits them
        /// together.
        /// </summary>
        private void _GCTeleprogramar_BotonClick(object sender, CampoBoton campo, EventArgs e)
        {
            // Context for the terminal search and the pending rows.
            BDDataContext bd = new BDDataContext();
            // Teleprogramming form.
            FTeleprogramacion ft = new FTeleprogramacion();
            // The cast relies on the group being enabled only while a type is selected.
            ft.TipoTerminal = (TipoModeloTerminal)_GCTipoTerminal["TipoTerminal"].Valor;
            // Candidate terminals of the selected type.
            ft.ListaTerminales = ListaTerminalesInstaladosTipo(bd, (int)ft.TipoTerminal);
            // The form is shown inside a modal dialog.
            using (PGDialogoModal dialogo = new PGDialogoModal())
            {
                // The accept callback validates the form and reads its selections.
                dialogo.OnAceptar += dialogoTelep_OnAceptar;
                // A cancelled dialog stages nothing.
                if (dialogo.Mostrar(Properties.Resources.ApartadoTeleprogramacion_Teleprogramar, Properties.Resources.ApartadoTeleprogramacion_Teleprogramar_Desc, ft))
                {
                    // Terminals times parameters gives the number of rows staged.
                    foreach (REC_Recurso terminal in ft.ListaTerminalesATeleprogramar)
                        foreach (Configuracion.ParConfig pc in ft.ListaParametrosATeleprogramar)
                            CrearTeleprogramacion(bd, terminal, pc.IDParametro, pc.Valor);
                    // Writes every staged row in one call.
                    bd.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// Returns false when FTeleprogramacion.Validar fails; otherwise returns what
        /// LeerDatosDeControles returns, so the form can still refuse acceptance.
        /// </summary>
        private bool dialogoTelep_OnAceptar(object sender)
        {
            // The form hosted in the dialog.
            FTeleprogramacion ft = ((sender as PGDialogoModal).Control as FTeleprogramacion);
            // Refuses acceptance when validation fails.
            if (!ft.Validar())
                return false;

            // The result of reading the controls decides acceptance.
            return ft.LeerDatosDeControles();
        }

        /// <summary>
        /// Stages a SAT_ProgramacionPendiente row linking a terminal, a parameter ID and a value;
        /// nothing is written until the caller submits bd.
        /// </summary>
        private void CrearTeleprogramacion(BDDataContext bd, REC_Recurso terminal, int idParam, string valor)
        {
            //Programacion
            SAT_ProgramacionPendiente tarea = new SAT_ProgramacionPendiente();
            // Links the row to the terminal entity.
            tarea.REC_Recurso = terminal;
            // Parameter to program.
            tarea.IDParametro = idParam;
            // Value to program.
            tarea.Valor = valor;
            // Staged for insertion on the caller's commit.
            bd.SAT_ProgramacionPendientes.InsertOnSubmit(tarea);
        }

        /// <summary>
        /// Returns up to max_elementos resources of the given type found in the terminal's zone or
        /// any of its child zones. It returns null when the terminal has no zone, and otherwise a
        /// list that can be empty.
        /// </summary>
        private List<REC_Recurso> BuscarRecursosTerminal(BDDataContext dc, REC_Recurso terminal, REC_TipoRecurso.EnumTipoSistema tipoRecurso, int max_elementos)
        {
            // Stays null if the terminal has no zone.
            List<REC_Recurso> recursos = null;
            //Buscamos la zona del terminal y las hijas de ella.
            PLA_Zona zp = terminal.PLA_Zona;
            // Returns null when there is no zone.
            if (zp == null)
                return recursos;

            // Child zone IDs come from the stored procedure mapping, and the terminal's own zone
            // is added after them.
            List<int> hijas = dc.PLA_LeerZonasHijas(zp.ID).Select(h => (int)h.IDZona).ToList();
            // Adds the terminal's own zone.
            hijas.Add(zp.ID);

            //Buscamos recursos en esas zonas
            recursos = new List<REC_Recurso>();

            // Take is applied after the type filter with no ordering, so when more matches exist
            // than max_elementos, the ones returned are whatever the query yields.
            recursos = dc.PLA_Zonas.Where(z => hijas.Contains(z.ID)).SelectMany(z => z.REC_Recursos).
                        Where(r => r.IDTipoRecurso == (int)tipoRecurso).Take(max_elementos).ToList();

            // The list, possibly empty.
            return recursos;
        }

        /// <summary>
        /// Resynchronises NX0020 terminals and their child resources with the stored globals. Each
        /// chosen resource that has a configuration state row gets its state flags set and its
        /// current programming deleted. Terminals among them also get one pending row per global
        /// parameter, except the name, the maximum zone count and the zone names.
        /// </summary>
        private void _GCSincronizacion_BotonClick(object sender, CampoBoton campo, EventArgs e)
        {
            // Context for the search, the deletions and the pending rows.
            BDDataContext bd = new BDDataContext();

            // Synchronisation always works on NX0020, whatever the combos show.
            var tipo = TipoModeloTerminal.NX0020;
            // Installed NX0020 terminals.
            var terminales_tipo = ListaTerminalesInstaladosTipo(bd, (int)tipo);
            // No terminals means no synchronisation.
            if (terminales_tipo.Count == 0)
            {
                // Warns that no terminal of that type is installed.
                PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_NoHayNingunTerminalInstaladoDeTipoFenbeniaNoSeRealizaraLaSincronizacion, Properties.Resources.ApartadoTeleprogramacion_Sincronizacion);
                return;
            }

            // Global parameters must be loaded for NX0020 first; otherwise the user is warned and
            // nothing happens.
            if (!bd.SAT_ParametroGlobals.Any(x => x.IDTipoTerminal == (int)tipo))
            {
                // Warns that the globals have to be loaded first.
                PGMessageBox.Avisar(Properties.Resources.AntesDeSincronizacionCargarParametrosGlobales, Properties.Resources.ApartadoTeleprogramacion_Sincronizacion);
                return;
            }

            // Picker for the terminals to synchronise.
            BuscadorTerminales buscador = new BuscadorTerminales();
            // Type passed to the picker.
            buscador.TipoTerminal = (int)tipo;
            // Display name passed to the picker.
            buscador.TipoTerminalNombre = tipo.ToStringTrans();
            // Candidate terminals passed to the picker.
            buscador.ListaTerminalesTipo = terminales_tipo;
            // The picker is shown inside a modal dialog.
            using (PGDialogoModal dialogo = new PGDialogoModal())
            {
                // Its own callback, with the same body as the firmware one.
                dialogo.OnAceptar += dialogoSincronizacion_OnAceptar;
                // Shows the picker.
                if (dialogo.Mostrar(Properties.Resources.ApartadoTeleprogramacion_ListaTerminalesTelep, 
                                    Properties.Resources.ApartadoTeleprogramacion_ListaTerminalesActualizar, 
                                    buscador))
                {
                    // Nothing selected means nothing is changed.
                    if (buscador.ListaTerminalesAActualizar.Count == 0)
                        PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_NoHaSeleccionadoNingunTerminal,
                                            Properties.Resources.ApartadoTeleprogramacion_Sincronizacion);
                    else
                    {
                        // The same list object as the picker's selection, so the next line also
                        // grows ListaTerminalesAActualizar.
                        var terminales = buscador.ListaTerminalesAActualizar;
                        // Adds every resource whose parent is one of the selected terminals, so
                        // child resources are reset along with them.
                        terminales.AddRange(bd.REC_Recursos.Where(x => x.IDRecursoPadreREC_Recurso != null && buscador.ListaTerminalesAActualizar.Contains(x.IDRecursoPadreREC_Recurso)));
                        // Terminals first, then their children.
                        foreach (var rec in terminales)
                        {
                            // Resources with no configuration state row are skipped entirely.
                            var strConf = bd.REC_EstadoConfiguracionRecursos.FirstOrDefault(x => x.IDRecurso == rec.ID);
                            if (strConf != null)
                            {
                                // Sets all three state flags to true on the state row.
                                strConf.Nuevo = strConf.CambioZona = strConf.CambioConfiguracion = true;
                                //Borramos la programación actual
                                while (rec.SAT_ProgramacionActuals.Count > 0)
                                {
                                    // Takes the first current programming row.
                                    SAT_ProgramacionActual borrar = rec.SAT_ProgramacionActuals.First();
                                    // Removes it from the entity set so the loop count goes down.
                                    rec.SAT_ProgramacionActuals.RemoveAt(0);
                                    // Stages its deletion on the commit below.
                                    bd.SAT_ProgramacionActuals.DeleteOnSubmit(borrar);
                                }

                                // Only resources of class "Terminal" get global parameters queued;
                                // child resources get only the flags and the deletions.
                                if (rec.REC_TipoRecurso.ClaseXML == "Terminal")
                                {
                                    // The globals are materialised before the loop, so pending
                                    // rows are staged from a fixed list.
                                    foreach (SAT_ParametroGlobal pg in bd.SAT_ParametroGlobals.Where(x => x.IDTipoTerminal == (int)tipo).ToList())
                                    {
                                        // The terminal name and the maximum zone count are never
                                        // queued.
                                        if (pg.IDParametro != (int)ParametroTeleprog.NOMBRE_TERMINAL
                                            && pg.IDParametro != (int)ParametroTeleprog.NUMERO_MAXIMO_DE_ZONAS)
                                        {
                                            //Configuracion Zona del terminal
                                            if (!((pg.IDParametro >= (int)ParametroTeleprog.NOMBRE_ZONA_1 && pg.IDParametro <= (int)ParametroTeleprog.NOMBRE_ZONA_8)))
                                            {
                                                // One pending row per remaining global parameter.
                                                SAT_ProgramacionPendiente tarea = new SAT_ProgramacionPendiente();
                                                // Parameter ID from the global row.
                                                tarea.IDParametro = pg.IDParametro;
                                                // Links the pending row to the resource.
                                                tarea.REC_Recurso = rec;
                                                // Value from the global row.
                                                tarea.Valor = pg.Valor;
                                                // Staged for insertion on the commit below.
                                                bd.SAT_ProgramacionPendientes.InsertOnSubmit(tarea);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Flags, deletions and pending rows are written in one call.
                        bd.SubmitChanges();
                        // Tells the user the synchronisation has been queued.
                        PGMessageBox.Informar(Properties.Resources.SeVaASincronizarConfigDeTerminales);
                    }
                }
                // Disposes the dialog inside its own using block.
                dialogo.Dispose();
            }
        }

        /// <summary>
        /// Copies the picker's selection and always accepts.
        /// </summary>
        private bool dialogoSincronizacion_OnAceptar(object sender)
        {
            (((sender as PGDialogoModal).Control) as BuscadorTerminales).LeerDatosDeControles();
            // Accepts unconditionally.
            return true;
        }

        /// <summary>
        /// Fills one teleprogramming status row, looking up the terminal through _DC, so Cargar
        /// must have run. The extension column shows the phone number for a Terminal, the IP for an
        /// NX0015, and "unknown" when there is no configuration; any other configuration type
        /// leaves that cell as it was.
        /// </summary>
        private void InsertarEstadoTeleprogramacion(int fila, RespuestaEstadoProgramacion.EstadoTeleprogramacionTerminal estado)
        {
            // Row to fill.
            var row = _DGVEstado.Rows[fila];

            // Terminal resource looked up in _DC.
            REC_Recurso rec = _DC.REC_Recursos.FirstOrDefault(x => x.ID == estado.IDTerminal);
            // Stays null when the resource is missing.
            ConfiguracionRecursoXML c = null;
            // Reads the configuration only when the resource exists.
            if (rec != null)
                c = rec.LeerConfiguracion();

            // The Tag holds the status entry; later replies are matched against it and the delete
            // request reads its IDs from it.
            row.Tag = estado;
            // No configuration means an "unknown" extension.
            if (c == null)
                row.Cells[Col_CIU.Name].Value = Properties.Resources.ApartadoSistemaAlarmas_Desconocido;
            else if (c is Terminal)
                row.Cells[Col_CIU.Name].Value = (c as Terminal).Telefono;
            else if (c is NX0015)
                row.Cells[Col_CIU.Name].Value = (c as NX0015).IP;

			// A missing resource shows "unknown" as its serial number.
			if (rec == null) row.Cells[Col_NSerie.Name].Value = Properties.Resources.ApartadoSistemaAlarmas_Desconocido;
			else row.Cells[Col_NSerie.Name].Value = rec.NSerie;

			// The parameter text comes from the status entry's description.
			row.Cells[Col_Parametro.Name].Value = estado.Descripcion;
            // Value column from the status entry.
            row.Cells[Col_Valor.Name].Value = estado.Valor;
            // The state is passed as its enum name and turned into localised text by
            // EscribirEstado.
            this.EscribirEstado(row.Cells[Col_Estado.Name], estado.Estado.ToString());

			// A row whose resource is missing is always deletable. An automatic row can be deleted
			// only once finished, OK or with error. A manual row can be deleted in any state
			// except Teleprogramando; for example, a manual Pendiente row is deletable and an
			// automatic one is not.
			if (rec == null) row.Cells[Col_Eliminable.Name].Value = true;
			else if (estado.EsManual == false)
			{
				// Automatic entry: deletable only when finished.
				if (estado.Estado == EstadoTeleprogramacion.Terminado_Error || estado.Estado == EstadoTeleprogramacion.Terminado_OK) row.Cells[Col_Eliminable.Name].Value = true;
				else row.Cells[Col_Eliminable.Name].Value = false;
			}
			else
			{
				// Manual entry: deletable unless in progress.
				if (estado.Estado == EstadoTeleprogramacion.Teleprogramando) row.Cells[Col_Eliminable.Name].Value = false;
				else row.Cells[Col_Eliminable.Name].Value = true;
			}
		}

        /// <summary>
        /// Fills one terminal firmware status row; the row can be deleted in every state except
        /// Teleprogramando.
        /// </summary>
        private void InsertarEstadoFirmware(int fila, RespuestaEstadoFirmware.EstadoFirmware estado)
        {
            // Row to fill.
            var row = _DGVEstado.Rows[fila];
            // Starts the extension cell at "unknown".
            row.Cells[Col_CIU.Name].Value = Properties.Resources.ApartadoSistemaAlarmas_Desconocido;

            // Terminal resource looked up in _DC.
            REC_Recurso rec = _DC.REC_Recursos.FirstOrDefault(x => x.ID == estado.IDTerminal);
            // Stays null when the resource is missing.
            ConfiguracionRecursoXML c = null;
            if (rec != null)
            {
                // Reads the configuration only when the resource exists.
                c = rec.LeerConfiguracion();
            }

            // Firmware rows are matched and deleted through this Tag.
            row.Tag = estado;
            // With a configuration, its phone number is shown.
            if (c == null)
                row.Cells[Col_CIU.Name].Value = Properties.Resources.ApartadoSistemaAlarmas_Desconocido;
            else
                row.Cells[Col_CIU.Name].Value = (c as Terminal).Telefono;

			// A missing resource shows "unknown" as its serial number.
			if(rec == null) row.Cells[Col_NSerie.Name].Value = Properties.Resources.ApartadoSistemaAlarmas_Desconocido;
			else row.Cells[Col_NSerie.Name].Value = rec.NSerie;
			
			// Fixed parameter text for firmware rows.
			row.Cells[Col_Parametro.Name].Value = Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwareTerminal;			
			// Localised state text.
			this.EscribirEstado(row.Cells[Col_Estado.Name], estado.Estado.ToString());
            // Progress is the percentage followed by " %", for example 45 becomes "45 %".
            row.Cells[Col_Progreso.Name].Value = estado.Porcentaje + " %";
            // Only Teleprogramando blocks deletion.
            if (estado.Estado == EstadoTeleprogramacion.Teleprogramando)
                row.Cells[Col_Eliminable.Name].Value = false;
            else
                row.Cells[Col_Eliminable.Name].Value = true;
        }

        /// <summary>
        /// Fills one peripheral firmware status row, following the same rules as the firmware row.
        /// </summary>
        private void InsertarEstadoFirmwarePeriferico(int fila, RespuestaEstadoFirmwarePeriferico.EstadoFirmwarePeriferico estado)
        {
            // Row to fill.
            var row = _DGVEstado.Rows[fila];
            // Starts the extension cell at "unknown".
            row.Cells[Col_CIU.Name].Value = Properties.Resources.ApartadoSistemaAlarmas_Desconocido;

            // Terminal resource looked up in _DC.
            REC_Recurso rec = _DC.REC_Recursos.FirstOrDefault(x => x.ID == estado.IDTerminal);
            // Stays null when the resource is missing.
            ConfiguracionRecursoXML c = null;
            if (rec != null)
            {
                // Reads the configuration only when the resource exists.
                c = rec.LeerConfiguracion();
            }

            // Peripheral rows are matched and deleted through this Tag.
            row.Tag = estado;
            // With a configuration, its phone number is shown.
            if (c == null)
                row.Cells[Col_CIU.Name].Value = Properties.Resources.ApartadoSistemaAlarmas_Desconocido;
            else
                row.Cells[Col_CIU.Name].Value = (c as Terminal).Telefono;

			// A missing resource shows "unknown" as its serial number.
			if (rec == null) row.Cells[Col_NSerie.Name].Value = Properties.Resources.ApartadoSistemaAlarmas_Desconocido;
			else row.Cells[Col_NSerie.Name].Value = rec.NSerie;
			
			// The parameter text names the peripheral by casting the stored ID back to the
			// peripheral enum.
			row.Cells[Col_Parametro.Name].Value = string.Format(Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwarePeriferico, ((TipoPerifericoTerminalFenbenia)estado.IDTipoPeriferico).ToString());			
			// Localised state text.
			this.EscribirEstado(row.Cells[Col_Estado.Name], estado.Estado.ToString());
            // Percentage followed by " %".
            row.Cells[Col_Progreso.Name].Value = estado.Porcentaje + " %";
            // Only Teleprogramando blocks deletion.
            if (estado.Estado == EstadoTeleprogramacion.Teleprogramando)
                row.Cells[Col_Eliminable.Name].Value = false;
            else
                row.Cells[Col_Eliminable.Name].Value = true;
        }

        /// <summary>
        /// Fills one data-flash status row, following the same rules as the firmware row.
        /// </summary>
        private void InsertarEstadoDataFlash(int fila, RespuestaEstadoDataFlash.EstadoDataFlash estado)
        {
            // Row to fill.
            var row = _DGVEstado.Rows[fila];
            // Starts the extension cell at "unknown".
            row.Cells[Col_CIU.Name].Value = Properties.Resources.ApartadoSistemaAlarmas_Desconocido;

            // Terminal resource looked up in _DC.
            REC_Recurso rec = _DC.REC_Recursos.FirstOrDefault(x => x.ID == estado.IDTerminal);
            // Stays null when the resource is missing.
            ConfiguracionRecursoXML c = null;
            if (rec != null)
            {
                // Reads the configuration only when the resource exists.
                c = rec.LeerConfiguracion();
            }

            // Data-flash rows are matched and deleted through this Tag.
            row.Tag = estado;
            // With a configuration, its phone number is shown.
            if (c == null)
                row.Cells[Col_CIU.Name].Value = Properties.Resources.ApartadoSistemaAlarmas_Desconocido;
            else
                row.Cells[Col_CIU.Name].Value = (c as Terminal).Telefono;

			// A missing resource shows "unknown" as its serial number.
			if (rec == null) row.Cells[Col_NSerie.Name].Value = Properties.Resources.ApartadoSistemaAlarmas_Desconocido;
			else row.Cells[Col_NSerie.Name].Value = rec.NSerie;

			// Fixed parameter text for data-flash rows.
			row.Cells[Col_Parametro.Name].Value = Properties.Resources.ApartadoTeleprogramacion_ActualizacionDataFlash;			
			// Localised state text.
			this.EscribirEstado(row.Cells[Col_Estado.Name], estado.Estado.ToString());
            // Percentage followed by " %".
            row.Cells[Col_Progreso.Name].Value = estado.Porcentaje + " %";
            // Only Teleprogramando blocks deletion.
            if (estado.Estado == EstadoTeleprogramacion.Teleprogramando)
                row.Cells[Col_Eliminable.Name].Value = false;
            else
                row.Cells[Col_Eliminable.Name].Value = true;
        }        

        /// <summary>
        /// Delete sends removal requests to the server; the grid changes only when the replies
        /// arrive.
        /// </summary>
        private void _PanelEstado_BotonEliminarPulsado(object sender)
        {
            // Sends one request per deletable selected row.
            SolicitarEliminarEntradasLista();
        }

        /// <summary>
        /// Nuevo selects every row whose Eliminable cell is true and clears the rest, ready for a
        /// bulk delete.
        /// </summary>
        private void _PanelEstado_BotonNuevoPulsado(object sender)
        {
            // Clears the current selection.
            foreach (DataGridViewRow row in _DGVEstado.Rows)
                row.Selected = false;

            // Selects by the Eliminable flag.
            foreach (DataGridViewRow row in _DGVEstado.Rows)
            {
                // Every fill method sets this cell, so the bool cast holds for rows added by
                // ProcesarEvento.
                if ((bool)row.Cells[Col_Eliminable.Name].Value) 
                    row.Selected = true;
                else 
                    row.Selected = false;

            }
        }

        /// <summary>
        /// Runs on every selection change and decides whether delete is available.
        /// </summary>
        private void _DGVEstado_SelectionChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in _DGVEstado.SelectedRows)
            {
                // Delete stays enabled only while every selected row is eliminable and the session
                // may delete in this section; a single blocking row disables it.
                if (row.Tag != null && (bool)row.Cells[Col_Eliminable.Name].Value == false)
                {
                    // A blocking row disables delete and ends the check.
                    _PanelEstado.BotonEliminarEnabled = false;
                    return;
                }
            }
            // An empty selection, or one with only deletable rows, sets the button to the session
            // permission.
            _PanelEstado.BotonEliminarEnabled = _PermisoEliminar;
        }

		/// <summary>
		/// Maps the name of a status enum value to its localised text; an unrecognised name is
		/// shown as it is.
		/// </summary>
		private void EscribirEstado(DataGridViewCell celda, string estado)
		{
			// Error state.
			if (estado == EstadoTeleprogramacion.Error.ToString())
			{
				// Localised error text.
				celda.Value = Properties.Resources.ApartadoTeleprogramacion_EstadoTelepError;
			}
			else if (estado == EstadoTeleprogramacion.Terminado_Error.ToString())
			{
				// Finished with error.
				celda.Value = Properties.Resources.ApartadoTeleprogramacion_EstadoTelepFinError;
			}
			else if (estado == EstadoTeleprogramacion.Terminado_OK.ToString())
			{
				// Finished OK.
				celda.Value = Properties.Resources.ApartadoTeleprogramacion_EstadoTelepFinOK;
			}
			else if (estado == EstadoTeleprogramacion.Pendiente.ToString())
			{
				// Pending.
				celda.Value = Properties.Resources.ApartadoTeleprogramacion_EstadoTelepPendiente;
			}
			else if (estado == EstadoTeleprogramacion.Teleprogramando.ToString())
			{
				// In progress.
				celda.Value = Properties.Resources.ApartadoTeleprogramacion_EstadoTelepTeleprogramando;
			}
			else
			{
				// Any other name is written as it is.
				celda.Value = estado;
			}
		}

        /// <summary>
        /// Removes the rows that match a removal reply. Indexes are collected first and removed
        /// afterwards from highest to lowest, so earlier removals do not shift the rows still to
        /// come.
        /// </summary>
        private void EliminarFilaLista(PGEvento ev)
        {
            // Indexes of rows to remove.
            List<int> filas = new List<int>();
            // Scans every row for the reply's key.
            foreach (DataGridViewRow row in _DGVEstado.Rows)
            {
                // Firmware reply: matched by terminal.
                if (ev is RespuestaEliminarActualizacionFirmware)
                {
                    // Rows of other kinds, or firmware rows of another terminal, are skipped.
                    if (row.Tag.GetType() != typeof(RespuestaEstadoFirmware.EstadoFirmware)
                        || (row.Tag as RespuestaEstadoFirmware.EstadoFirmware).IDTerminal != (ev as RespuestaEliminarActualizacionFirmware).IDTerminal) continue;

                    // Records the matching firmware row.
                    filas.Add(row.Index);
                    // Firmware and data flash rows are unique per terminal, so the first match
                    // ends the scan; peripheral rows are keyed by terminal and peripheral type and
                    // teleprogramming rows by terminal and parameter, so those branches keep
                    // collecting.
                    break;
                }
                else if (ev is RespuestaEliminarTeleprogramacion)
                {
                    // Teleprogramming rows are matched on terminal and parameter but not value, so
                    // every row of that parameter for that terminal is removed.
                    if (row.Tag.GetType() == typeof(RespuestaEstadoProgramacion.EstadoTeleprogramacionTerminal)
                        && (row.Tag as RespuestaEstadoProgramacion.EstadoTeleprogramacionTerminal).IDTerminal == (ev as RespuestaEliminarTeleprogramacion).IDTerminal
                        && (row.Tag as RespuestaEstadoProgramacion.EstadoTeleprogramacionTerminal).IDParametro == (ev as RespuestaEliminarTeleprogramacion).IDParametro
                        )
                    {
                        // Records the matching teleprogramming row.
                        filas.Add(row.Index);
                    }
                }
                else if (ev is RespuestaEliminarActualizacionFirmwarePeriferico)
                {
                    // Peripheral rows are matched on terminal only, so the rows of every
                    // peripheral type on that terminal are removed.
                    if (row.Tag.GetType() != typeof(RespuestaEstadoFirmwarePeriferico.EstadoFirmwarePeriferico)
                        || (row.Tag as RespuestaEstadoFirmwarePeriferico.EstadoFirmwarePeriferico).IDTerminal != (ev as RespuestaEliminarActualizacionFirmwarePeriferico).IDTerminal) continue;

                    // Records the matching peripheral row.
                    filas.Add(row.Index);
                }
                else if (ev is RespuestaEliminarActualizacionDataFlash)
                {
                    // Data-flash reply: matched by terminal.
                    if (row.Tag.GetType() != typeof(RespuestaEstadoDataFlash.EstadoDataFlash)
                        || (row.Tag as RespuestaEstadoDataFlash.EstadoDataFlash).IDTerminal != (ev as RespuestaEliminarActualizacionDataFlash).IDTerminal) continue;

                    // Records the matching data-flash row.
                    filas.Add(row.Index);
                    // Data-flash rows are unique per terminal, so the scan ends here.
                    break;
                }
            }
            // For example, with indexes [2, 5], row 5 goes first so that row 2 still points at the
            // right row.
            foreach (int idx in filas.OrderByDescending(x => x))
                _DGVEstado.Rows.RemoveAt(idx);
        }

        /// <summary>
        /// For every selected row marked deletable, sends the removal event that matches its Tag
        /// type; rows marked not deletable are skipped and reported once at the end. The grid is
        /// not changed here; EliminarFilaLista removes rows when the replies arrive.
        /// </summary>
        private void SolicitarEliminarEntradasLista()
        {
            // No selection means nothing to do.
            if (_DGVEstado.SelectedRows.Count == 0)
                return;

            // Set when any selected row is not deletable.
            bool hayNoEliminables = false;
            // Each selected row is handled on its own.
            foreach (DataGridViewRow row in _DGVEstado.SelectedRows)
            {
                //Sólo que hayan sido marcadas como tal por el mapper
                if((bool)row.Cells[Col_Eliminable.Name].Value == false)
                {
                    // Marks that a row was skipped.
                    hayNoEliminables = true;
                    // Skips rows that are not deletable.
                    continue;
                }

                //Eliminar actualización firmware
                if (row.Tag.GetType() == typeof(RespuestaEstadoFirmware.EstadoFirmware))
                {
                    // Firmware rows send only the terminal ID.
                    EliminarActualizacionFirmware ev = new EliminarActualizacionFirmware();
                    // Terminal ID from the Tag.
                    ev.IDTerminal = (row.Tag as RespuestaEstadoFirmware.EstadoFirmware).IDTerminal;
                    // Sends the firmware removal request.
                    ContenedorCliente.EnviarEventoAlServidor(ev);
                }
                //Eliminar teleprogramacion
                else if (row.Tag.GetType() == typeof(RespuestaEstadoProgramacion.EstadoTeleprogramacionTerminal))
                {
                    // Teleprogramming rows send the terminal and parameter IDs, matching the key
                    // EliminarFilaLista uses.
                    EliminarTeleprogramacion ev = new EliminarTeleprogramacion();
                    // Terminal ID from the Tag.
                    ev.IDTerminal = (row.Tag as RespuestaEstadoProgramacion.EstadoTeleprogramacionTerminal).IDTerminal;
                    // Parameter ID from the Tag.
                    ev.IDParametro = (row.Tag as RespuestaEstadoProgramacion.EstadoTeleprogramacionTerminal).IDParametro;
                    // Sends the teleprogramming removal request.
                    ContenedorCliente.EnviarEventoAlServidor(ev);
                }
                //Eliminar actualización firmware periferico
                else if (row.Tag.GetType() == typeof(RespuestaEstadoFirmwarePeriferico.EstadoFirmwarePeriferico))
                {
                    // Peripheral rows send only the terminal ID; the peripheral type in the Tag is
                    // not included.
                    EliminarActualizacionFirmwarePeriferico ev = new EliminarActualizacionFirmwarePeriferico();
                    // Terminal ID from the Tag.
                    ev.IDTerminal = (row.Tag as RespuestaEstadoFirmwarePeriferico.EstadoFirmwarePeriferico).IDTerminal;
                    // Sends the peripheral removal request.
                    ContenedorCliente.EnviarEventoAlServidor(ev);
                }
                //Eliminar actualización Data_flash
                else if (row.Tag.GetType() == typeof(RespuestaEstadoDataFlash.EstadoDataFlash))
                {
                    // Data-flash rows send only the terminal ID.
                    EliminarActualizacionDataFlash ev = new EliminarActualizacionDataFlash();
                    // Terminal ID from the Tag.
                    ev.IDTerminal = (row.Tag as RespuestaEstadoDataFlash.EstadoDataFlash).IDTerminal;
                    // Sends the data-flash removal request.
                    ContenedorCliente.EnviarEventoAlServidor(ev);
                }
                else
                {
                    // A Tag of any other type shows a warning for each such row and sends nothing.
                    PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_EnLaListaHayAlgunTipoDeTeleprogramacionDesconocido,"");
                    // Moves on to the next selected row.
                    continue;
                }
            }
            // A single warning covers all skipped rows.
            if (hayNoEliminables)
                PGMessageBox.Avisar(Properties.Resources.FProgramacionTerminales_HaTratadoDeEliminarAlgunaProgramacionPendienteQueTeniaElFlagDeEliminableSinMarcarEstaProgramacionNoSeEliminara, Properties.Resources.ApartadoTeleprogramacion_Teleprogramar);
        }
    }
}
