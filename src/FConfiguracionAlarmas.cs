/*
 * Edits the alarm-system configuration: alarm rules, lifecycle (attend/encode) rules, the priority
 * order of alarm types and the module's corridor-light settings. Load creates the data context
 * through Cargar, and EscribirDatosEnControles then fills three grids from it, each row keeping
 * its entity in Tag, and binds the corridor-light editor to the module configuration. Button
 * handlers change those entities in place or queue inserts and deletes on the same context.
 * LeerDatosDeControles turns the row order back into Orden or Prioridad values and writes the
 * light settings, and Guardar submits the context and notifies the server only when its change set
 * is not empty.
 */
using BD;
using PAComun;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PGNucleo;
using PAComun.Clases;
using PAComun.ConfiguracionRecursosXML;
using PAComun.ServicioAlarmas;

namespace Modulo_Telefonia
{
    public partial class FConfiguracionAlarmas : PGNucleo.PGVentanaConfiguracion, PGIFormularioConfiguracion
    {
        #region Atributos
        /// <summary>
        /// Data context created by Cargar. It must exist before EscribirDatosEnControles runs, and
        /// every entity shown, edited, inserted or deleted in this form belongs to it.
        /// </summary>
        BD.BDDataContext _DC;
        /// <summary>
        /// Module configuration read from _Modulo, or a new default instance when the module has
        /// none stored. Its LuzPasillo object is what the corridor-light editor changes.
        /// </summary>
        PGConfiguracionModuloTelefonia _ConfigModulo;
        /// <summary>
        /// Wraps _ConfigModulo.LuzPasillo as the data source of _GCLucesPasillo, so edits made in
        /// that editor land directly in _ConfigModulo.
        /// </summary>
        GestorClase.OrigenDatos_Objeto _ObjetoConfig;
        /// <summary>
        /// Module row with ID 9000. It stays null when that row is missing, and
        /// LeerDatosDeControles then skips the light settings.
        /// </summary>
        BD.PGT_Modulo _Modulo;
        #endregion

        #region Constructor
        public FConfiguracionAlarmas()
        {
            // When the framework says components should not be initialised, the constructor
            // returns early and leaves every designer control null.
            if (!PGVentana.InicializarComponentes)
                return;

            InitializeComponent();
        }
        #endregion

        #region Implementación de PGIFormularioConfiguracion

        /// <summary>
        /// Explicit interface member with an empty body: nothing is reloaded after changes are
        /// discarded or refreshed.
        /// </summary>
        void PGIFormularioConfiguracion.CargarTrasDescartarCambiosOActualizar()
        {            
        }
        
        /// <summary>
        /// Refills all three grids from _DC and binds the light editor. It needs _DC from Cargar,
        /// which runs during Load.
        /// </summary>
        public void EscribirDatosEnControles()
        {
            // Limpia el datagridview
            _DGVReglasAlarma.Rows.Clear();
            // All grids are cleared first, so calling this again rebuilds them instead of adding
            // duplicate rows.
            _DGVReglasCicloVida.Rows.Clear();

            _DGV_TipoAlarma.Rows.Clear();

            // Rules load in ascending Orden, so the grid position matches the stored order until
            // the user moves rows.
            var rals = from x in _DC.SAT_ReglaAlarmas orderby x.Orden select x;
            // Rows.Add(1) returns the index of the new empty row, which InsertarFilaReglasAlarma
            // then fills and tags with the rule.
            foreach (var ral in rals.ToList())
                InsertarFilaReglasAlarma(_DGVReglasAlarma.Rows.Add(1), ral);


            // Lifecycle rules follow the same pattern, ordered by their own Orden column.
            var rcvals = from x in _DC.SAT_ReglaCicloVidaAlarmas orderby x.Orden select x;
            foreach (var rcval in rcvals.ToList())
                InsertarFilaReglasCicloVida(_DGVReglasCicloVida.Rows.Add(1), rcval);


            // Alarm types are listed by Prioridad. The grid's row order is the priority that
            // LeerDatosDeControles writes back.
            var ta = from x in _DC.SBA_TipoAlarmas orderby x.Prioridad select x;
            foreach (var a in ta.ToList())
                InsertarFilaTipoAlarma(_DGV_TipoAlarma.Rows.Add(1), a);

            // The grids are already filled at this point, so a missing module only stops the light
            // editor from being bound.
            _Modulo = _DC.PGT_Modulos.FirstOrDefault(x => x.ID == 9000);
            
            if (_Modulo == null)
            {
                // Warns and returns. _ConfigModulo and the light editor stay unset, and
                // LeerDatosDeControles relies on _Modulo being null to skip that part.
                PGMessageBox.Avisar(Properties.Resources.NoSeHaEncontradoElModuloEnLaBaseDeDatos, Properties.Resources.ErrorGrave);
                return;
            }
            
            // A module with no stored configuration gets a fresh instance created by type name, so
            // the editor always has an object to show.
            _ConfigModulo = (PGConfiguracionModuloTelefonia)_Modulo.LeerConfiguracion();
            if (_ConfigModulo == null)
                _ConfigModulo = (PGConfiguracionModuloTelefonia)PGObjetoSerializableXML.CrearInstancia("PGConfiguracionModuloTelefonia");


            // The data source is built from the runtime type of LuzPasillo, so fields follow that
            // type and not the declared one.
            _ObjetoConfig = new GestorClase.OrigenDatos_Objeto(_ConfigModulo.LuzPasillo.GetType(), _ConfigModulo.LuzPasillo);

            _GCLucesPasillo.OrigenDatos = _ObjetoConfig;
            // Called after OrigenDatos is set and before the values are written, so the editor is
            // set up for this object before it is filled.
            _GCLucesPasillo.RegenerarConfiguracionDefecto();
            _GCLucesPasillo.EscribirDatosEnControles();
        }

        /// <summary>
        /// Called before saving. Row order becomes 1-based Orden and Prioridad values: with three
        /// rows, the row shown second gets 2 whatever its old value was. Deleted rows are no longer
        /// in the grid, so the remaining numbers close up without gaps.
        /// </summary>
        public void LeerDatosDeControles()
        {
            //Recogemos el orden en el que quedan las reglas de alarma
            for (int i = 0; i < _DGVReglasAlarma.RowCount; i++)
            {
                (_DGVReglasAlarma.Rows[i].Tag as SAT_ReglaAlarma).Orden = i + 1;
            }
            // Recogemos el orden en el que quedan las reglas del ciclo de vida de las alarmas
            for (int i = 0; i < _DGVReglasCicloVida.RowCount; i++)
            {
                (_DGVReglasCicloVida.Rows[i].Tag as SAT_ReglaCicloVidaAlarma).Orden = i + 1;
            }

            // Alarm-type priority is set in the same way: the top row gets 1.
            for (int i = 0; i < _DGV_TipoAlarma.RowCount; i++)
            {
                (_DGV_TipoAlarma.Rows[i].Tag as SBA_TipoAlarma).Prioridad = i+1;
            }

            // Without the module row there is no corridor-light part to read back.
            if (_Modulo == null)
                return;

            // Copies the editor's values into _ConfigModulo.LuzPasillo before the change test
            // below.
            _GCLucesPasillo.LeerDatosDeControles();
            // Writes when the user changed something, and also when the module has no stored
            // configuration yet, so the default created in EscribirDatosEnControles gets stored.
            if (_GCLucesPasillo.DatosModificados || _Modulo.LeerConfiguracion() == null)
            {
                // The module and every corridor-light resource are updated in one try block. If
                // one step fails, writes made before it are not undone here.
                try
                {
                    // _Modulo came from _DC, so this write is part of the state that Guardar
                    // submits.
                    _Modulo.EscribirConfiguracion(_ConfigModulo);


                    // Every resource whose type is Luz_Pasillo receives the module-wide light
                    // actions, so one edit here reaches all of those resources.
                    foreach (var rec in _DC.REC_Recursos.Where(x => x.IDTipoRecurso == (int)PGSistemaItemTipoRecurso.Luz_Pasillo))
                    {
                        // The stored configuration is cast to Luz_Pasillo_NX0171. Any other type,
                        // or a failed read, ends in the catch below.
                        var conf = (Luz_Pasillo_NX0171)rec.LeerConfiguracion();
                        conf.AccionesLuz = _ConfigModulo.LuzPasillo;
                        rec.EscribirConfiguracion(conf);
                    }
                }
                catch
                {
                    // Failures here only show a warning. Nothing is rethrown, so saving the rest
                    // can still go ahead.
                    PGMessageBox.Avisar(Properties.Resources.FConfiguracionAlarmas_SeHaProducidoUnErrorLeyendoLaConfiguracionGlobalDeLasLucesDePasillo, Properties.Resources.FConfiguracionAlarmas_ConfiguracionDeLucesDePasillo);
                }
            }
        }

        /// <summary>
        /// No checks at form level. Rule dialogs validate their own input when the user accepts.
        /// </summary>
        public bool ValidarControles()
        {
            return true;
        }

        /// <summary>
        /// Submits only when the change set holds inserts, updates or deletes, so the server is
        /// notified only after data has actually been written.
        /// </summary>
        public void Guardar()
        {            
            if (HayDatosModificados())
            {
                // A single SubmitChanges sends the reordering, the new, edited and deleted rules,
                // and the light configuration together.
                _DC.SubmitChanges();
            
                // Avisamos al servidor de que han cambiado los datos
                var ev = new PAComun.Clases.PAEvento_NotificacionCambio();
                // The notification carries only its type, ConfigSistemaAlarmas, and no details of
                // what changed.
                ev.Tipo = PAComun.Clases.PAEvento_NotificacionCambio.TipoNotificacion.ConfigSistemaAlarmas;
                ContenedorCliente.EnviarEventoAlServidor(ev);
            }

        }

        /// <summary>
        /// Empty; no extra validation is done before saving.
        /// </summary>
        public void Validar()
        {           
        }

        /// <summary>
        /// A new context replaces any earlier one, so entities from the earlier context should no
        /// longer be used after this call.
        /// </summary>
        public void Cargar()
        {
            _DC = new BD.BDDataContext();
        }

        /// <summary>
        /// True when the context's change set contains at least one pending delete, insert or
        /// update. Reordering rows counts only if it changes an Orden or Prioridad value.
        /// </summary>
        public bool HayDatosModificados()
        {
            return _DC.GetChangeSet().Deletes.Count > 0 || _DC.GetChangeSet().Inserts.Count > 0 || _DC.GetChangeSet().Updates.Count > 0;
        }

        #endregion

        #region Eventos de la ventana

        /// <summary>
        /// Sets the localized texts, creates the context and applies delete permission.
        /// </summary>
        private void FConfiguracionAlarmas_Load(object sender, EventArgs e)
        {
            // Category indexes follow the order they were added in InitializeComponent. Index 0 is
            // the rules panel (PanelCategoria1); index 3 is the fourth category added, whose panel
            // is PanelCategoria3 and holds the corridor-light editor.
            this.Titulo = Properties.Resources.ApartadoSistemaAlarmas_Titulo;

            this.Categorias[0].Titulo = Properties.Resources.FConfiguracionAlarmas_Reglas;
            this.Categorias[0].Descripcion = Properties.Resources.ApartadoSistemaAlarmas_SistemaAlarmas_Desc;

            this.Categorias[3].Titulo = Properties.Resources.ApartadoSistemaAlarmas_LucesPasillo;
            this.Categorias[3].Descripcion = Properties.Resources.ApartadoSistemaAlarmas_LucesPasillo_Desc;


            // Column headers are set by column name so they work whatever order the columns appear
            // in.
            _PanelReglasAlarma.Titulo = Properties.Resources.ApartadoSistemaAlarmas_GestionReglas;
            _DGVReglasAlarma.Columns[Col_Info.Name].HeaderText = Properties.Resources.ApartadoSistemaAlarmas_Reglas;
            _DGVReglasAlarma.Columns[Col_Acciones.Name].HeaderText = Properties.Resources.ApartadoSistemaAlarmas_AccionesAsociadas;

            _GCLucesPasillo.TextoCabecera = Properties.Resources.ApartadoSistemaAlarmas_ConfigLucesPasillo;


            // Cargar must come before the permission check ends the handler, because
            // EscribirDatosEnControles needs _DC.
            Cargar();
            // Starts as false, so the delete buttons stay disabled unless permission is found.
            bool permisoEliminar = false;
            // The delete buttons are enabled only when the session has delete permission on this
            // section. If the section is not in the session, they stay disabled.
            var apartado = ContenedorCliente.Sesion.Apartados.FirstOrDefault(a => a.ID == 9002);
            // PermisoApartado is only indexed when the section was found, so the lookup never runs
            // with a null key.
            if( apartado != null )
                permisoEliminar = ContenedorCliente.Sesion.PermisoApartado[apartado].Eliminar;

            // The alarm-type panel is not touched because its delete button is hidden in the
            // designer.
            _PanelReglasAlarma.BotonEliminarEnabled = permisoEliminar;
            _PanelReglasCicloVida.BotonEliminarEnabled = permisoEliminar;
        }       

        #endregion

        #region Panel de gestión de reglas de las Alarmas

        /// <summary>
        /// Moves the selected rule one row down by swapping it with the next row. The swap puts the
        /// selection back on the moved rule.
        /// </summary>
        private void _PanelReglas_BotonBajarPulsado(object sender)
        {
            //Si no hay ninguna regla seleccionada. No hacemos nada
            if (_DGVReglasAlarma.SelectedRows.Count == 0)
                return;
            //Si es la última eso no la descendemos. Ninguna  
            if (_DGVReglasAlarma.SelectedRows[0].Index == _DGVReglasAlarma.RowCount - 1)
                return;

            // The two checks above guarantee that fila_origen + 1 is a valid row.
            var fila_origen = _DGVReglasAlarma.SelectedRows[0].Index;
            IntercambiarReglasAlarma(_DGVReglasAlarma, fila_origen, fila_origen + 1);
        }

        /// <summary>
        /// Moves the selected rule one row up. Row 0 was excluded above, so fila_origen - 1 is at
        /// least 0.
        /// </summary>
        private void _PanelReglas_BotonSubirPulsado(object sender)
        {
            //Si no hay ninguna regla seleccionada. No hacemos nada
            if (_DGVReglasAlarma.SelectedRows.Count == 0)
                return;
            //Si es la primera no la subimos. Ninguna
            if (_DGVReglasAlarma.SelectedRows[0].Index == 0)
                return;

            var fila_origen = _DGVReglasAlarma.SelectedRows[0].Index;
            IntercambiarReglasAlarma(_DGVReglasAlarma, fila_origen, fila_origen-1);
        }

        /// <summary>
        /// A new rule is only added to the grid and queued for insert if the dialog is accepted. A
        /// cancelled rule never reaches _DC.
        /// </summary>
        private void _PanelReglas_BotonNuevoPulsado(object sender)
        {
            BD.SAT_ReglaAlarma regla = new BD.SAT_ReglaAlarma();
            if (MostrarVentanaEdicionReglaAlarma(Properties.Resources.FConfiguracionAlarmas_NuevaReglaDeAlarma, regla))
            {
                // The new row goes at the bottom. It gets its Orden from that position when
                // LeerDatosDeControles runs.
                InsertarFilaReglasAlarma(_DGVReglasAlarma.Rows.Add(1), regla);
                _DC.SAT_ReglaAlarmas.InsertOnSubmit(regla);
            }
        }

        /// <summary>
        /// Deletes the current row's rule after confirmation. The database delete is queued on _DC
        /// and sent by Guardar.
        /// </summary>
        private void _PanelReglas_BotonEliminarPulsado(object sender)
        {
            // CurrentRow is null when the grid has no rows, and then there is nothing to delete.
            if (_DGVReglasAlarma.CurrentRow == null)
                return;

            if (PGMessageBox.Preguntar(Properties.Resources.FConfiguracionAlarmas_EstaSeguroDeQueDeseaContinuarYEliminarLaReglaSeleccionada, Properties.Resources.ApartadoSistemaAlarmas_SistemaAlarmas))
            {
                (_DGVReglasAlarma.CurrentRow.Tag as BD.SAT_ReglaAlarma).EliminarDeBD(_DC);
                // The row is removed after the delete is queued, so the Tag is still reachable
                // when EliminarDeBD runs.
                _DGVReglasAlarma.Rows.Remove(_DGVReglasAlarma.CurrentRow);
            }
        }

        /// <summary>
        /// Opens the editor for the current row's rule.
        /// </summary>
        private void _PanelReglas_BotonEditarPulsado(object sender)
        {
            EditarReglaAlarma();
        }

        /// <summary>
        /// Duplicates the current rule. The copy is opened with the new-rule title and is only
        /// inserted if accepted.
        /// </summary>
        private void _PanelReglasAlarma_BotonExtra1Pulsado(object sender)
        {
            if (_DGVReglasAlarma.CurrentRow == null)
                return;

            // Copiar builds a separate entity, so editing the copy leaves the original row
            // unchanged.
            SAT_ReglaAlarma regla = BD.SAT_ReglaAlarma.Copiar(_DGVReglasAlarma.CurrentRow.Tag as SAT_ReglaAlarma);

            if (MostrarVentanaEdicionReglaAlarma(Properties.Resources.FConfiguracionAlarmas_NuevaReglaDeAlarma, regla))
            {
                InsertarFilaReglasAlarma(_DGVReglasAlarma.Rows.Add(1), regla);
                _DC.SAT_ReglaAlarmas.InsertOnSubmit(regla);
            }
        }

        /// <summary>
        /// Edits the attached rule in place. Accepting writes the editor values into the entity,
        /// and the row is then redrawn at its current index.
        /// </summary>
        void EditarReglaAlarma()
        {
            if (_DGVReglasAlarma.CurrentRow == null)
                return;

            BD.SAT_ReglaAlarma regla = (_DGVReglasAlarma.CurrentRow.Tag as BD.SAT_ReglaAlarma);
            if (MostrarVentanaEdicionReglaAlarma(Properties.Resources.FConfiguracionAlarmas_EditandoReglaDeAlarma, regla))
            {
                // Reuses the existing row index, so the row's Tag and text are refreshed rather
                // than a new row added.
                InsertarFilaReglasAlarma(_DGVReglasAlarma.CurrentRow.Index, regla);
            }
        }

        /// <summary>
        /// Fills an existing row: the Tag keeps the rule for reordering, editing and deleting, and
        /// two composite texts describe its conditions and actions.
        /// </summary>
        void InsertarFilaReglasAlarma(int fila, BD.SAT_ReglaAlarma regla)
        {
            System.Windows.Forms.DataGridViewRow dgvr = _DGVReglasAlarma.Rows[fila];
            // The Tag is set before any text, so the row refers to its rule even if reading the
            // configuration fails later.
            dgvr.Tag = regla;            

            PGTextoCompuesto texto = new PGTextoCompuesto();

            texto.Titulo = regla.Nombre;
            texto.Descripcion = regla.Observaciones == null ? "" : regla.Observaciones;
            
            // When none of the five filters is set, one "any alarm" line is shown. Otherwise only
            // the filters that are set are listed.
            if (regla.SBA_TipoAlarma == null && regla.REC_Recurso == null && regla.PAC_Calendario == null && regla.PLA_Zona == null
                && regla.REC_TipoRecurso == null)
                texto.AñadirApartado("", Properties.Resources.Alarma, Properties.Resources.FConfiguracionAlarmas_Cualquiera);
            
            if (regla.SBA_TipoAlarma != null)
                texto.AñadirApartado("", Properties.Resources.FConfiguracionAlarmas_TipoDeAlarma, regla.SBA_TipoAlarma == null ? Properties.Resources.FConfiguracionAlarmas_Cualquiera : regla.SBA_TipoAlarma.Nombre);
            
            if (regla.REC_Recurso != null)
                texto.AñadirApartado("", Properties.Resources.FConfiguracionAlarmas_Recurso, regla.REC_Recurso == null ? Properties.Resources.FConfiguracionAlarmas_Cualquiera : regla.REC_Recurso.Nombre);
            
            if (regla.PAC_Calendario != null)
                texto.AñadirApartado("", Properties.Resources.ApartadoSistemaAlarmas_Calendario, regla.PAC_Calendario == null ? Properties.Resources.FConfiguracionAlarmas_Cualquiera : regla.PAC_Calendario.Nombre);
            
            if (regla.PLA_Zona != null)
                texto.AñadirApartado("", Properties.Resources.ApartadoSistemaAlarmas_Zona, regla.PLA_Zona == null ? Properties.Resources.FConfiguracionAlarmas_Cualquiera : regla.PLA_Zona.Nombre);

            if (regla.REC_TipoRecurso != null)
                texto.AñadirApartado("", Properties.Resources.ApartadoSistemaAlarmas_TipoRecurso, regla.REC_TipoRecurso == null ? Properties.Resources.FConfiguracionAlarmas_Cualquiera : regla.REC_TipoRecurso.Referencia);

            

            // The conditions cell is filled before the actions are read, so it is shown even when
            // reading the actions fails.
            dgvr.Cells[Col_Info.Name].Value = texto;

            ConfiguracionAccionesAlarma conf;
            try
            {
                // An exception while reading the actions shows the error message in the actions
                // cell and stops filling this row.
                conf = regla.LeerConfiguracion();
            }
            catch (Exception ex)
            {
                // Unreadable actions are shown as their error and left as stored.
                dgvr.Cells[Col_Acciones.Name].Value = new PGTextoCompuesto(Properties.Resources.ApartadoSistemaAlarmas_Acciones, Properties.Resources.ApartadoSistemaAlarmas_ErrorEnRegla + ex.Message);
                return;
            }
            // A rule with no stored actions gets an empty configuration written to it, so later
            // reads find one.
            if (conf == null)
            {
                conf = new ConfiguracionAccionesAlarma();
                regla.EscribirConfiguracion(conf);
            }
                        
            
            // Each action is listed using its ToString text, in the order stored in
            // AccionesAlarma.
            texto = new PGTextoCompuesto(Properties.Resources.ApartadoSistemaAlarmas_Acciones, "");
            foreach(var a in conf.AccionesAlarma)
                texto.AñadirApartado("", "", a.ToString());

            // If no action is an AccionAlarma_EnviarAPCCliente, a note from resources is added
            // about sending alarms to every control post.
            if (!conf.AccionesAlarma.Any(x => x is AccionAlarma_EnviarAPCCliente))
                texto.AñadirApartado("", "", Properties.Resources.FConfiguracionAlarmas_LasAlarmasSeEnviaranATodosLosPuestosDeControl);

            // Replaces the actions cell value on every call, so redrawing after an edit shows the
            // current actions.
            dgvr.Cells[Col_Acciones.Name].Value = texto;
        }

        /// <summary>
        /// Used by all three grids. It takes the target row out and reinserts it at the origin
        /// index. Example moving down, origin 2 and target 3: row 3 goes to index 2 and the moved
        /// row ends at 3, which is then selected. Moving up, origin 2 and target 1: after the
        /// removal the moved row is at 1, the old row 1 is put back at 2, and index 1 is selected.
        /// </summary>
        void IntercambiarReglasAlarma(PGNucleo.Controles.PGDataGridEnPanel dgv, int fila_origen, int fila_destino)
        {
            var fila = dgv.Rows[fila_destino];
            dgv.Rows.RemoveAt(fila_destino);
            dgv.Rows.Insert(fila_origen, fila);

            // Clearing first keeps a single selected row, so SelectedRows[0] points to the moved
            // row on the next press.
            dgv.ClearSelection();
            dgv.Rows[fila_destino].Selected = true;
        }

        /// <summary>
        /// Opens the rule editor in a modal dialog and returns whether it was accepted. The editor
        /// works on the passed entity and on _DC.
        /// </summary>
        bool MostrarVentanaEdicionReglaAlarma(string titulo, BD.SAT_ReglaAlarma regla)
        {
            FEditarReglaAlarma ctrlEditor = new FEditarReglaAlarma();
            ctrlEditor.OrigenDatos = regla;
            ctrlEditor.DC = this._DC;

            // crea la lista de nombres de reglas
            List<string> nombresRegla = new List<string>();
            // Collects the upper-cased names of every other rule in the grid. The rule itself is
            // left out by reference, so its own name is not in the list.
            foreach (System.Windows.Forms.DataGridViewRow fila in _DGVReglasAlarma.Rows)
            {
                if((fila.Tag as BD.SAT_ReglaAlarma) != regla)
                    nombresRegla.Add((fila.Tag as BD.SAT_ReglaAlarma).Nombre.ToUpper());
            }
            ctrlEditor.ListaNombresReglas = nombresRegla;


            PGDialogoModal dialogo = new PGDialogoModal();
            // The accept handler decides whether the dialog may close with acceptance. See
            // dialogo_OnAceptarReglaAlarma.
            dialogo.OnAceptar += new PGDialogoModal.Delegate_General(dialogo_OnAceptarReglaAlarma);


            bool b = dialogo.Mostrar(titulo, "", ctrlEditor);
            // The dialog is disposed after Mostrar returns. The result is kept in b first.
            dialogo.Dispose();
            return b;
        }

        /// <summary>
        /// Editor values are copied into the rule only after Validar succeeds. Returning false
        /// reports the failure to the dialog without writing anything.
        /// </summary>
        private bool dialogo_OnAceptarReglaAlarma(object sender)
        {
            FEditarReglaAlarma ctrlEditor = (sender as PGDialogoModal).Control as FEditarReglaAlarma;

            if (ctrlEditor.Validar())
            {
                ctrlEditor.LeerDatosDeControles();
                return true;
            }

            return false;
        }

        private void _PanelReglasCicloVida_BotonEditarPulsado(object sender)
        {
            EditarReglaCicloVidaAlarma();
        }

        /// <summary>
        /// Same flow as for alarm rules: confirm, queue the database delete on _DC, then remove the
        /// row.
        /// </summary>
        private void _PanelReglasCicloVida_BotonEliminarPulsado(object sender)
        {
            if (_DGVReglasCicloVida.CurrentRow == null)
                return;

            if (PGMessageBox.Preguntar(Properties.Resources.FConfiguracionAlarmas_EstaSeguroDeQueDeseaContinuarYEliminarLaReglaSeleccionada, Properties.Resources.ApartadoSistemaAlarmas_SistemaAlarmas))
            {
                (_DGVReglasCicloVida.CurrentRow.Tag as BD.SAT_ReglaCicloVidaAlarma).EliminarDeBD(_DC);
                _DGVReglasCicloVida.Rows.Remove(_DGVReglasCicloVida.CurrentRow);
            }
        }

        /// <summary>
        /// New lifecycle rules start with Atender and Codificar both true, so the dialog opens with
        /// both boxes checked.
        /// </summary>
        private void _PanelReglasCicloVida_BotonNuevoPulsado(object sender)
        {
            BD.SAT_ReglaCicloVidaAlarma regla = new BD.SAT_ReglaCicloVidaAlarma();
            regla.Atender = regla.Codificar = true;
            if (MostrarVentanaEdicionReglaCicloVida(Properties.Resources.FConfiguracionAlarmas_NuevaReglaAtenderCodificar, regla))
            {
                InsertarFilaReglasCicloVida(_DGVReglasCicloVida.Rows.Add(1), regla);
                _DC.SAT_ReglaCicloVidaAlarmas.InsertOnSubmit(regla);
            }
        }

        /// <summary>
        /// Same up-move as for alarm rules, applied to the lifecycle grid.
        /// </summary>
        private void _PanelReglasCicloVida_BotonSubirPulsado(object sender)
        {
            if (_DGVReglasCicloVida.SelectedRows.Count == 0)
                return;
            if (_DGVReglasCicloVida.SelectedRows[0].Index == 0)
                return;

            var fila_origen = _DGVReglasCicloVida.SelectedRows[0].Index;
            IntercambiarReglasAlarma(_DGVReglasCicloVida, fila_origen, fila_origen-1);
        }

        /// <summary>
        /// Same down-move, with the last row excluded.
        /// </summary>
        private void _PanelReglasCicloVida_BotonBajarPulsado(object sender)
        {
            if (_DGVReglasCicloVida.SelectedRows.Count == 0)
                return;
            if (_DGVReglasCicloVida.SelectedRows[0].Index == _DGVReglasCicloVida.RowCount - 1)
                return;

            var fila_origen = _DGVReglasCicloVida.SelectedRows[0].Index;
            IntercambiarReglasAlarma(_DGVReglasCicloVida, fila_origen, fila_origen + 1);
        }

        /// <summary>
        /// Edits the attached lifecycle rule in place and redraws its row when the dialog is
        /// accepted.
        /// </summary>
        void EditarReglaCicloVidaAlarma()
        {
            if (_DGVReglasCicloVida.CurrentRow == null)
                return;

            BD.SAT_ReglaCicloVidaAlarma regla = (_DGVReglasCicloVida.CurrentRow.Tag as BD.SAT_ReglaCicloVidaAlarma);
            if (MostrarVentanaEdicionReglaCicloVida(Properties.Resources.FConfiguracionAlarmas_EditandoReglaAtenderCodificar, regla))
            {
                InsertarFilaReglasCicloVida(_DGVReglasCicloVida.CurrentRow.Index, regla);
            }
        }

        /// <summary>
        /// Builds a generic field editor for the rule: two combos, two buttons that open searchers,
        /// and two required checkboxes, all bound by property name to the entity.
        /// </summary>
        bool MostrarVentanaEdicionReglaCicloVida(string titulo, BD.SAT_ReglaCicloVidaAlarma regla)
        {
            GestorClase g = new GestorClase();

            GestorClase.CampoCombo cc;

            // The combo reads Nombre and stores ID into IDTipoAlarma. The last argument applies to
            // this combo and the resource-type combo.
            cc = new GestorClase.CampoCombo(Properties.Resources.FConfiguracionAlarmas_TipoDeAlarma, "IDTipoAlarma", Properties.Resources.FConfiguracionAlarmas_TipoDeAlarmaAlQueAplicaLaRegla, _DC.SBA_TipoAlarmas.OrderBy(x=>x.Nombre).ToList(), "Nombre", "ID", true);
            g.Configuracion.Add(cc);

            // The resource-type list is reduced to ID and Referencia and sorted by Referencia
            // before it is bound.
            cc = new GestorClase.CampoCombo(Properties.Resources.ApartadoSistemaAlarmas_TipoRecurso, "IDTipoRecurso", Properties.Resources.FConfiguracionAlarmas_TipoDeRecursoParaElQueAplicaLaRegla,
                PAComun.Buscadores.GetListaTiposRecurso(_DC).Select(x => new { x.ID, x.Referencia }).OrderBy(x => x.Referencia).ToList(), "Referencia", "ID", true);
            g.Configuracion.Add(cc);


            GestorClase.CampoBoton cb = new GestorClase.CampoBoton(Properties.Resources.FConfiguracionAlarmas_Recurso);
            cb.Nombre = "IDRecurso";
            cb.EnOrigenDatos = true;
            cb.TextoAyuda = Properties.Resources.FConfiguracionAlarmas_RecursoParaElQueAplicaLaRegla;
            // One BotonClick handler serves both button fields. gc_BotonClick tells them apart by
            // field name.
            g.BotonClick += new GestorClase.Delegate_BotonClick(gc_BotonClick);
            g.Configuracion.Add(cb);

            cb = new GestorClase.CampoBoton(Properties.Resources.ApartadoSistemaAlarmas_Zona);
            cb.Nombre = "IDZona";
            cb.EnOrigenDatos = true;
            cb.TextoAyuda = Properties.Resources.FConfiguracionAlarmas_ZonaALaQueAplicaLaRegla;
            g.Configuracion.Add(cb);

            GestorClase.CampoCheck cch = new GestorClase.CampoCheck(Properties.Resources.FConfiguracionAlarmas_Atender, "Atender", Properties.Resources.FConfiguracionAlarmas_MarqueEstaCasillaParaIndicarQueLasAlarmasProce_Etc, true, "");
            cch.Obligatorio = true;
            g.Configuracion.Add(cch);

            cch = new GestorClase.CampoCheck(Properties.Resources.FConfiguracionAlarmas_Codificar, "Codificar", Properties.Resources.FConfiguracionAlarmas_MarqueEstaCasillaParaIndicarQueLasAlarmasCodif_Etc, true, "");
            cch.Obligatorio = true;
            g.Configuracion.Add(cch);

            // Binds the rule entity. Values are written into the controls here and read back only
            // when the dialog is accepted.
            g.OrigenDatos = new GestorClase.OrigenDatos_Objeto(typeof(BD.SAT_ReglaCicloVidaAlarma), regla);
            g.EscribirDatosEnControles();

            // A button shows text, not the stored ID, so the label is loaded from the referenced
            // resource's name.
            if (regla.IDRecurso.HasValue)
            {
                (g["IDRecurso"] as GestorClase.CampoBoton).TextoBoton = _DC.REC_Recursos.First(x => x.ID == regla.IDRecurso.Value).Nombre;
            }

            // The zone button label is set from the referenced zone's name in the same way.
            if (regla.IDZona.HasValue)
            {
                (g["IDZona"] as GestorClase.CampoBoton).TextoBoton = _DC.PLA_Zonas.First(x => x.ID == regla.IDZona.Value).Nombre;
            }

            PGDialogoModal dialogo = new PGDialogoModal();
            dialogo.OnAceptar += new PGDialogoModal.Delegate_General(dialogo_OnAceptarReglaCicloVidaAlarma);

            // Returns the dialog's accept result. The entity is changed only through
            // dialogo_OnAceptarReglaCicloVidaAlarma.
            bool b = dialogo.Mostrar(titulo, "", g);
            dialogo.Dispose();
            return b;

        }

        /// <summary>
        /// Opens a modal searcher for the clicked field. A cancelled search leaves the stored ID
        /// and label unchanged.
        /// </summary>
        private void gc_BotonClick(object sender, GestorClase.CampoBoton campo, System.EventArgs e)
        {
            var gc = sender as GestorClase;

            // The field name must match the names given to the button fields in
            // MostrarVentanaEdicionReglaCicloVida.
            if (campo.Nombre == "IDRecurso")
            {
                int? idrec = this.ContenedorCliente.BuscarElementoModal(Buscadores.DeRecursos());
                if (idrec.HasValue)
                {
                    // The ID goes into the field value, which LeerDatosDeControles writes to the
                    // entity on accept.
                    gc["IDRecurso"].Valor = idrec.Value;
                    try
                    {
                        (gc["IDRecurso"] as GestorClase.CampoBoton).TextoBoton = _DC.REC_Recursos.FirstOrDefault(x => x.ID == idrec.Value).Nombre;
                    }
                    catch
                    {
                        (gc["IDRecurso"] as GestorClase.CampoBoton).TextoBoton = "";
                    }
                }
            }
            else if (campo.Nombre == "IDZona")
            {
                // Same flow for zones: store the chosen ID, then show the zone's name.
                int? idzona = this.ContenedorCliente.BuscarElementoModal(Buscadores.DeZonas());
                if (idzona.HasValue)
                {
                    gc["IDZona"].Valor = idzona.Value;
                    try
                    {
                        (gc["IDZona"] as GestorClase.CampoBoton).TextoBoton = _DC.PLA_Zonas.FirstOrDefault(x => x.ID == idzona.Value).Nombre;
                    }
                    catch
                    {
                        (gc["IDZona"] as GestorClase.CampoBoton).TextoBoton = "";
                    }
                }
            }

            
        }

        /// <summary>
        /// Reads the field values into the entity only when ValidarCampos succeeds, which includes
        /// the required checkboxes.
        /// </summary>
        private bool dialogo_OnAceptarReglaCicloVidaAlarma(object sender)
        {
            GestorClase ctrlEditor = (sender as PGDialogoModal).Control as GestorClase;

            if (ctrlEditor.ValidarCampos())
            {
                ctrlEditor.LeerDatosDeControles();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds six label–value lines. A null ID is shown as "any", and names are looked up in
        /// _DC each time the row is drawn.
        /// </summary>
        void InsertarFilaReglasCicloVida(int fila, BD.SAT_ReglaCicloVidaAlarma regla)
        {
            System.Windows.Forms.DataGridViewRow dgvr = _DGVReglasCicloVida.Rows[fila];
            dgvr.Tag = regla;

            PGTextoCompuesto texto = new PGTextoCompuesto();
            texto.Titulo = "";
            texto.AñadirApartado("", Properties.Resources.FConfiguracionAlarmas_TipoDeAlarma, regla.IDTipoAlarma == null ? Properties.Resources.FConfiguracionAlarmas_Cualquiera : _DC.SBA_TipoAlarmas.FirstOrDefault(x => x.ID == regla.IDTipoAlarma).Nombre);
            texto.AñadirApartado("", Properties.Resources.ApartadoSistemaAlarmas_TipoRecurso, regla.IDTipoRecurso == null ? Properties.Resources.FConfiguracionAlarmas_Cualquiera : _DC.REC_TipoRecursos.FirstOrDefault(x=>x.ID==regla.IDTipoRecurso).Referencia);
            texto.AñadirApartado("", Properties.Resources.FConfiguracionAlarmas_Recurso, regla.IDRecurso == null ? Properties.Resources.FConfiguracionAlarmas_Cualquiera : _DC.REC_Recursos.FirstOrDefault(x => x.ID == regla.IDRecurso).Nombre);
            texto.AñadirApartado("", Properties.Resources.ApartadoSistemaAlarmas_Zona, regla.IDZona == null ? Properties.Resources.FConfiguracionAlarmas_Cualquiera : _DC.PLA_Zonas.FirstOrDefault(x => x.ID == regla.IDZona).Nombre);
            texto.AñadirApartado("", Properties.Resources.FConfiguracionAlarmas_Atender, regla.Atender ? Properties.Resources.FConfiguracionAlarmas_Activo : Properties.Resources.FConfiguracionAlarmas_Inactivo);
            texto.AñadirApartado("", Properties.Resources.FConfiguracionAlarmas_Codificar, regla.Codificar ? Properties.Resources.FConfiguracionAlarmas_Activo : Properties.Resources.FConfiguracionAlarmas_Inactivo);

            // Overwrites the single cell of the row, so redrawing after an edit replaces the old
            // text.
            dgvr.Cells[Col_Reglas.Name].Value = texto;
        }

        #endregion

        #region Panel para gestionar la prioridad de las alarmas en el centro
        /// <summary>
        /// Moves an alarm type one place lower in priority. The saved Prioridad follows the new row
        /// position.
        /// </summary>
        private void _PanelTipoAlarma_BotonBajarPulsado(object sender)
        {
            //Si no hay ninguna regla seleccionada. No hacemos nada
            if (_DGV_TipoAlarma.SelectedRows.Count == 0)
                return;
            //Si es la última eso no la descendemos. Ninguna  
            if (_DGV_TipoAlarma.SelectedRows[0].Index == _DGV_TipoAlarma.RowCount - 1)
                return;

            var fila_origen = _DGV_TipoAlarma.SelectedRows[0].Index;
            IntercambiarReglasAlarma(_DGV_TipoAlarma, fila_origen, fila_origen + 1);
        }

        /// <summary>
        /// Moves an alarm type one place higher. Row 0 already has the top priority, 1.
        /// </summary>
        private void _PanelTipoAlarma_BotonSubirPulsado(object sender)
        {
            //Si no hay ninguna regla seleccionada. No hacemos nada
            if (_DGV_TipoAlarma.SelectedRows.Count == 0)
                return;
            //Si es la primera no la subimos. Ninguna
            if (_DGV_TipoAlarma.SelectedRows[0].Index == 0)
                return;

            var fila_origen = _DGV_TipoAlarma.SelectedRows[0].Index;
            IntercambiarReglasAlarma(_DGV_TipoAlarma, fila_origen, fila_origen - 1);
        }

        /// <summary>
        /// Alarm-type rows only show the name. The Tag keeps the entity whose Prioridad
        /// LeerDatosDeControles rewrites.
        /// </summary>
        void InsertarFilaTipoAlarma(int fila, BD.SBA_TipoAlarma tipo)
        {
            System.Windows.Forms.DataGridViewRow dgvr = _DGV_TipoAlarma.Rows[fila];

            dgvr.Tag = tipo;
            // The string key must match the column Name set in the designer.
            dgvr.Cells["Col_TA_Nombre"].Value =  tipo.Nombre;
        }        

        #endregion

       
    }
}
