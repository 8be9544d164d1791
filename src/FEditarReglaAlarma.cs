/*
 * Edits one alarm rule in a dialog with two panels. _GCConfig is bound to the rule's own fields,
 * and _GCAcciones is bound to the rule's actions configuration object. Setting DC caches the zone,
 * calendar, resource type, resource and alarm type lists, and the form's Load handler dereferences
 * both those lists and OrigenDatos. On load, labels are set, and EscribirDatosEnControles fills
 * the combos, binds the rule and reads its stored actions. Validar checks the entered data, and
 * LeerDatosDeControles copies it back into the rule, resolving selected IDs against the cached
 * lists.
 */
using PAComun;
using PAComun.ServicioAlarmas;
using PGNucleo;
using static PGNucleo.GestorClase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BD;

namespace Modulo_Telefonia
{
    public class FEditarReglaAlarma : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region Propiedades
        /// <summary>
        /// The rule being edited, exposed as OrigenDatos. EscribirDatosEnControles dereferences it
        /// on Load, so it must be set before the form loads.
        /// </summary>
        SAT_ReglaAlarma _Regla;
        public SAT_ReglaAlarma OrigenDatos
        {
            get { return _Regla; }
            set { _Regla = value; }
        }
        /// <summary>
        /// Wrapper around the rule's ConfiguracionAccionesAlarma, built in
        /// EscribirDatosEnControles. It is null when reading the stored configuration threw, and
        /// Validar then rejects the rule as having no actions.
        /// </summary>
        OrigenDatos_Objeto _ObjetoAcciones;
        /// <summary>
        /// The lists are loaded once, when DC is set. LeerDatosDeControles resolves selected IDs
        /// against them instead of querying again, so an ID missing from a list sets the matching
        /// reference to null.
        /// </summary>
        List<PAC_Calendario> _ListaCalendarios;
        List<PLA_Zona> _ListaZonas;
        List<REC_Recurso> _ListaRecursos;
        List<REC_TipoRecurso> _ListaTipoRecurso;
        List<SBA_TipoAlarma> _ListaTipoAlarma;
        BDDataContext _DC;
        public BDDataContext DC
        {
            get { return _DC; }
            // Every list is loaded as soon as the context is assigned, so assigning null throws on
            // the next line. Resources are left unsorted because they are only looked up by ID.
            set {
                _DC = value;
                _ListaZonas = _DC.PLA_Zonas.OrderBy(x => x.Nombre).ToList();
                _ListaCalendarios = _DC.PAC_Calendarios.OrderBy(x => x.Nombre).ToList();
                _ListaTipoRecurso = Buscadores.GetListaTiposRecurso(_DC).OrderBy(x => x.Referencia).ToList();
                _ListaRecursos = _DC.REC_Recursos.ToList();
                _ListaTipoAlarma = _DC.SBA_TipoAlarmas.OrderBy(x => x.Nombre).ToList();
            }
        }
        /// <summary>
        /// Names checked for duplicates in Validar. The entered name is upper-cased before
        /// List.Contains, which compares exactly, so entries only match if they are stored in upper
        /// case. The list must be set before Validar runs.
        /// </summary>
        public List<string> ListaNombresReglas
        {
            get;
            set;
        }
        #endregion

        public FEditarReglaAlarma()
        {
            InitializeComponent();
        }


        #region Métodos
        /// <summary>
        /// Stops at the first failing check and shows its message. The order is field validation,
        /// duplicate name, missing actions, the nurse-console restriction, then the configuration's
        /// own validation.
        /// </summary>
        public bool Validar()
        {
            if (!_GCConfig.ValidarCampos())
                return false;

            // Example: "Planta 2" is looked up as "PLANTA 2"; a name that matches is rejected with
            // the error shown on the Nombre field.
            if (ListaNombresReglas.Contains(_GCConfig["Nombre"].Valor.ToString().ToUpper()))
            {
                _GCConfig["Nombre"].Error = Properties.Resources.YaExisteUnaReglaConEseNombre;
                return false;
            }

            // Checks run in order and stop at the first failure. A rule with no actions, or whose
            // actions could not be read, is rejected before the action-specific checks run.
            if (_ObjetoAcciones == null || (_ObjetoAcciones.Objeto as ConfiguracionAccionesAlarma).AccionesAlarma.Count == 0)
            {
                PGMessageBox.Avisar(Properties.Resources.ApartadoSistemaAlarmas_ErrorReglaSinAcciones, Properties.Resources.ApartadoSistemaAlarmas_GestionReglas);
                return false;
            }

            // A rule with any nurse-console action must have a zone and must leave alarm type,
            // resource type and resource empty. The calendar is not checked here.
            if ((_ObjetoAcciones.Objeto as ConfiguracionAccionesAlarma).AccionesAlarma.Any(x => x is AccionAlarma_EnviarConsolaEnfermeraNX0418))
            {
                if (_GCConfig["IDZona"].Valor == null || _GCConfig["IDTipoAlarma"].Valor != null || _GCConfig["IDTipoRecurso"].Valor != null || _GCConfig["IDRecurso"].Valor != null)
                {
                    PGMessageBox.Avisar(Properties.Resources.LasReglasQueGeneranNotificacionesAConsolasDeEnfermeraDebenTenerComoCondicionUNICAMENTELaZonaDesdeLaQueSeGeneraLaAlarma);
                    return false;
                }
            }

            // The actions configuration reports problems by throwing. Its message is appended to
            // the rule error text, and the check fails.
            try
            {
                (_ObjetoAcciones.Objeto as ConfiguracionAccionesAlarma).Validar();
            } catch (Exception ex)
            {
                PGMessageBox.Avisar(Properties.Resources.ApartadoSistemaAlarmas_ErrorEnRegla + ex.Message, Properties.Resources.ApartadoSistemaAlarmas_GestionReglas);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The base fields are read first. Each of the five ID fields then becomes a navigation
        /// reference, and the cast expects Valor to hold an int.
        /// </summary>
        public void LeerDatosDeControles()
        {
            _GCConfig.LeerDatosDeControles();
            // Example: IDTipoAlarma 4 assigns the item with ID 4 from _ListaTipoAlarma; an empty
            // combo clears the reference.
            if (_GCConfig["IDTipoAlarma"].Valor != null)
                _Regla.SBA_TipoAlarma = _ListaTipoAlarma.FirstOrDefault(x => x.ID == (int)_GCConfig["IDTipoAlarma"].Valor);
            else
                _Regla.SBA_TipoAlarma = null;
            if (_GCConfig["IDCalendario"].Valor != null)
                _Regla.PAC_Calendario = _ListaCalendarios.FirstOrDefault(x => x.ID == (int)_GCConfig["IDCalendario"].Valor);
            else
                _Regla.PAC_Calendario = null;
            if (_GCConfig["IDZona"].Valor != null)
                _Regla.PLA_Zona = _ListaZonas.FirstOrDefault(x => x.ID == (int)_GCConfig["IDZona"].Valor);
            else
                _Regla.PLA_Zona = null;
            if (_GCConfig["IDTipoRecurso"].Valor != null)
                _Regla.REC_TipoRecurso = _ListaTipoRecurso.FirstOrDefault(x => x.ID == (int)_GCConfig["IDTipoRecurso"].Valor);
            else
                _Regla.REC_TipoRecurso = null;
            if (_GCConfig["IDRecurso"].Valor != null)
                _Regla.REC_Recurso = _ListaRecursos.FirstOrDefault(x => x.ID == (int)_GCConfig["IDRecurso"].Valor);
            else
                _Regla.REC_Recurso = null;

            // The actions are serialized back only when the actions panel reports changes. A write
            // failure shows the error and clears the rule's Configuracion.
            _GCAcciones.LeerDatosDeControles();
            if (_GCAcciones.DatosModificados)
            {
                try
                {
                    _Regla.EscribirConfiguracion(_ObjetoAcciones.Objeto as ConfiguracionAccionesAlarma);
                } catch (Exception ex)
                {
                    PGMessageBox.Avisar(Properties.Resources.FEditarRegla_SeHaProducidoUnErrorGuardandoLaConfiguracionDe_Etc + ": " + ex.Message);
                    _Regla.Configuracion = null;
                }
            }
        }

        /// <summary>
        /// Combo data sources are set before the rule is bound, using Nombre or Referencia as the
        /// display text and ID as the value.
        /// </summary>
        void EscribirDatosEnControles()
        {
            ((CampoCombo)_GCConfig["IDCalendario"]).SetDataSource(_ListaCalendarios, "Nombre", "ID");
            ((CampoCombo)_GCConfig["IDZona"]).SetDataSource(_ListaZonas, "Nombre", "ID");
            ((CampoCombo)_GCConfig["IDTipoRecurso"]).SetDataSource(_ListaTipoRecurso, "Referencia", "ID");
            ((CampoCombo)_GCConfig["IDTipoAlarma"]).SetDataSource(_ListaTipoAlarma, "Nombre", "ID");

            _GCConfig.OrigenDatos = new OrigenDatos_Objeto(typeof(SAT_ReglaAlarma), _Regla);
            _GCConfig.EscribirDatosEnControles();
            // The four combos are not flagged EnOrigenDatos, so their values are copied from the
            // rule by hand after the general write.
            _GCConfig["IDTipoAlarma"].Valor = _Regla.IDTipoAlarma;
            _GCConfig["IDCalendario"].Valor = _Regla.IDCalendario;
            _GCConfig["IDZona"].Valor = _Regla.IDZona;
            _GCConfig["IDTipoRecurso"].Valor = _Regla.IDTipoRecurso;
            ((CampoBoton)_GCConfig["IDRecurso"]).Valor = _Regla.IDRecurso;
            ((CampoBoton)_GCConfig["IDRecurso"]).TextoBoton = _Regla.REC_Recurso == null ? "" : _Regla.REC_Recurso.Nombre;

            ConfiguracionAccionesAlarma objetoAcciones;
            try
            {
                // A rule with no stored configuration starts from a new empty instance. If reading
                // throws, the error is shown, _ObjetoAcciones becomes null and the actions panel is
                // bound to nothing.
                objetoAcciones = _Regla.LeerConfiguracion();
                if (objetoAcciones == null)
                    objetoAcciones = (ConfiguracionAccionesAlarma)PGObjetoSerializableXML.CrearInstancia("ConfiguracionAccionesAlarma");
                _ObjetoAcciones = new OrigenDatos_Objeto(objetoAcciones.GetType(), objetoAcciones);

            } catch (Exception ex)
            {
                PGMessageBox.Avisar(Properties.Resources.ApartadoSistemaAlarmas_ErrorEnRegla + ex.Message, Properties.Resources.ApartadoSistemaAlarmas_GestionReglas);
                objetoAcciones = null;
                _ObjetoAcciones = null;
            }
            // The actions panel is bound even when _ObjetoAcciones is null. Its default
            // configuration is regenerated before writing, so it matches the object type.
            _GCAcciones.OrigenDatos = _ObjetoAcciones;
            _GCAcciones.RegenerarConfiguracionDefecto();
            _GCAcciones.EscribirDatosEnControles();
        }
        #endregion
        #region Eventos
        /// <summary>
        /// Labels and help texts are set while repainting is suspended, and the resource button's
        /// click handler is attached. The data is written last, which is why DC and OrigenDatos are
        /// needed by this point.
        /// </summary>
        private void FEditarRegla_Load(object sender, EventArgs e)
        {
            _GCConfig.SuspenderRepintado = true;
            _GCConfig.TextoCabecera = Properties.Resources.ApartadoSistemaAlarmas_ConfiguracionReglas;
            _GCConfig["Nombre"].Etiqueta = Properties.Resources.ApartadoTeleprogramacion_NombreParam;
            _GCConfig["Nombre"].TextoAyuda = Properties.Resources.ApartadoSistemaAlarmas_NombreRegla_Desc;
            _GCConfig["IDTipoAlarma"].Etiqueta = Properties.Resources.FConfiguracionAlarmas_TipoDeAlarma;
            _GCConfig["IDTipoAlarma"].TextoAyuda = Properties.Resources.FConfiguracionAlarmas_TipoDeAlarmaAlQueAplicaLaRegla;
            _GCConfig["IDCalendario"].Etiqueta = Properties.Resources.ApartadoSistemaAlarmas_Calendario;
            _GCConfig["IDCalendario"].TextoAyuda = Properties.Resources.ApartadoTeleprogramacion_Calendario_Desc;
            _GCConfig["IDZona"].Etiqueta = Properties.Resources.ApartadoSistemaAlarmas_Zona;
            _GCConfig["IDZona"].TextoAyuda = Properties.Resources.ApartadoSistemaAlarmas_Zona_Desc;
            _GCConfig["IDTipoRecurso"].Etiqueta = Properties.Resources.ApartadoSistemaAlarmas_TipoRecurso;
            _GCConfig["IDTipoRecurso"].TextoAyuda = Properties.Resources.ApartadoSistemaAlarmas_TipoRecurso_Desc;
            _GCConfig["Observaciones"].Etiqueta = Properties.Resources.ApartadoSistemaAlarmas_Observaciones;
            _GCConfig["Observaciones"].TextoAyuda = Properties.Resources.ApartadoSistemaAlarmas_Observaciones_Desc;
            _GCConfig["IDRecurso"].Etiqueta = Properties.Resources.FConfiguracionAlarmas_Recurso;
            _GCConfig["IDRecurso"].TextoAyuda = Properties.Resources.FEditarRegla_EstaReglaSeAplicaraATodasLasAlarmasGeneradasPo_Etc;
            ((CampoBoton)_GCConfig["IDRecurso"]).Click += FEditarRegla_Click;
            _GCConfig.SuspenderRepintado = false;

            _GCAcciones.SuspenderRepintado = true;
            _GCAcciones.TextoCabecera = Properties.Resources.ApartadoSistemaAlarmas_ConfiguracionAcciones;
            _GCAcciones.SuspenderRepintado = false;

            EscribirDatosEnControles();            
        }

        /// <summary>
        /// Opens a modal resource search. A chosen ID is stored and its name is looked up in
        /// _ListaRecursos. If the ID is not in that list, FirstOrDefault returns null and the catch
        /// leaves the button text empty. Cancelling clears both the value and the text.
        /// </summary>
        void FEditarRegla_Click(object sender, CampoBoton campo, EventArgs e)
        {
            int? idRecurso = PGNucleo.PGFContenedorCliente.IContenedorCliente.BuscarElementoModal(Buscadores.DeRecursos());
            if (idRecurso != null)
            {
                _GCConfig["IDRecurso"].Valor = idRecurso;
                try
                {
                    ((CampoBoton)_GCConfig["IDRecurso"]).TextoBoton = _ListaRecursos.FirstOrDefault(x => x.ID == idRecurso).Nombre;
                }
                catch (Exception)
                {
                    ((CampoBoton)_GCConfig["IDRecurso"]).TextoBoton = "";
                }
            }
            else
            {
                _GCConfig["IDRecurso"].Valor = null;
                ((CampoBoton)_GCConfig["IDRecurso"]).TextoBoton = "";
            }
        }
        #endregion

        #region Diseño
        private IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        /// <summary>
        /// Holds ten fields: hidden ID and Orden numbers, the required Nombre (size 50), multiline
        /// Observaciones, a label, the four combos and the resource button.
        /// </summary>
        private GestorClase _GCConfig;
        private PGFlowLayoutPanel pgFlowLayoutPanel1;
        /// <summary>
        /// Starts without a data source; EscribirDatosEnControles binds it to the actions
        /// configuration on Load.
        /// </summary>
        private GestorClase _GCAcciones;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nests the two GestorClase panels in a flow panel inside a white Krypton panel.
        /// _GCConfig's source type is fixed to SAT_ReglaAlarma, but it holds no object until
        /// EscribirDatosEnControles replaces it with one wrapping the rule.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            CampoNumero campoNumero1 = new CampoNumero();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FEditarReglaAlarma));
            CampoTexto campoTexto1 = new CampoTexto();
            CampoTexto campoTexto2 = new CampoTexto();
            CampoRotulo campoRotulo1 = new CampoRotulo();
            CampoNumero campoNumero2 = new CampoNumero();
            CampoCombo campoCombo1 = new CampoCombo();
            CampoCombo campoCombo2 = new CampoCombo();
            CampoCombo campoCombo3 = new CampoCombo();
            CampoCombo campoCombo4 = new CampoCombo();
            CampoBoton campoBoton1 = new CampoBoton();
            OrigenDatos_Objeto origenDatos_Objeto1 = new OrigenDatos_Objeto();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.pgFlowLayoutPanel1 = new PGFlowLayoutPanel();
            this._GCConfig = new GestorClase();
            this._GCAcciones = new GestorClase();
            ((ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            this.pgFlowLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this._GCConfig)).BeginInit();
            ((ISupportInitialize)(this._GCAcciones)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.pgFlowLayoutPanel1);
            resources.ApplyResources(this.kryptonPanel1, "kryptonPanel1");
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.StateCommon.Color1 = Color.White;
            // 
            // pgFlowLayoutPanel1
            // 
            this.pgFlowLayoutPanel1.BackColor = Color.Transparent;
            this.pgFlowLayoutPanel1.Controls.Add(this._GCConfig);
            this.pgFlowLayoutPanel1.Controls.Add(this._GCAcciones);
            resources.ApplyResources(this.pgFlowLayoutPanel1, "pgFlowLayoutPanel1");
            this.pgFlowLayoutPanel1.Name = "pgFlowLayoutPanel1";
            // 
            // _GCConfig
            // 
            this._GCConfig.AutoValidate = AutoValidate.Disable;
            this._GCConfig.BackColor = Color.Transparent;
            campoNumero1.EnOrigenDatos = true;
            resources.ApplyResources(campoNumero1, "campoNumero1");
            campoNumero1.Maximo = null;
            campoNumero1.Minimo = null;
            campoNumero1.Nombre = "ID";
            campoNumero1.SeparacionVertical = 3;
            campoNumero1.SeparadorMAC = ':';
            campoNumero1.Tag = null;
            campoNumero1.ValorInicial = null;
            campoNumero1.Visible = false;
            campoTexto1.EnOrigenDatos = true;
            resources.ApplyResources(campoTexto1, "campoTexto1");
            campoTexto1.Nombre = "Nombre";
            campoTexto1.Obligatorio = true;
            campoTexto1.SeparacionVertical = 3;
            campoTexto1.SeparadorMAC = ':';
            campoTexto1.Tag = null;
            campoTexto1.Tamano = 50;
            campoTexto1.ValorInicial = null;
            campoTexto2.Altura = 70;
            campoTexto2.EnOrigenDatos = true;
            resources.ApplyResources(campoTexto2, "campoTexto2");
            campoTexto2.MultiLinea = true;
            campoTexto2.Nombre = "Observaciones";
            campoTexto2.SeparacionVertical = 3;
            campoTexto2.SeparadorMAC = ':';
            campoTexto2.Tag = null;
            campoTexto2.ValorInicial = null;
            resources.ApplyResources(campoRotulo1, "campoRotulo1");
            campoRotulo1.Nombre = null;
            campoRotulo1.SeparacionVertical = 3;
            campoRotulo1.Tag = null;
            campoNumero2.EnOrigenDatos = true;
            resources.ApplyResources(campoNumero2, "campoNumero2");
            campoNumero2.Maximo = null;
            campoNumero2.Minimo = null;
            campoNumero2.Nombre = "Orden";
            campoNumero2.SeparacionVertical = 3;
            campoNumero2.SeparadorMAC = ':';
            campoNumero2.Tag = null;
            campoNumero2.ValorInicial = null;
            campoNumero2.Visible = false;
            campoCombo1.DisplayMember = "";
            resources.ApplyResources(campoCombo1, "campoCombo1");
            campoCombo1.Nombre = "IDTipoAlarma";
            campoCombo1.SeparacionVertical = 3;
            campoCombo1.Tag = null;
            campoCombo1.ValueMember = "";
            campoCombo2.DisplayMember = "";
            resources.ApplyResources(campoCombo2, "campoCombo2");
            campoCombo2.Nombre = "IDCalendario";
            campoCombo2.SeparacionVertical = 3;
            campoCombo2.Tag = null;
            campoCombo2.ValueMember = "";
            campoCombo3.DisplayMember = "";
            resources.ApplyResources(campoCombo3, "campoCombo3");
            campoCombo3.Nombre = "IDZona";
            campoCombo3.SeparacionVertical = 3;
            campoCombo3.Tag = null;
            campoCombo3.ValueMember = "";
            campoCombo4.DisplayMember = "";
            resources.ApplyResources(campoCombo4, "campoCombo4");
            campoCombo4.Nombre = "IDTipoRecurso";
            campoCombo4.SeparacionVertical = 3;
            campoCombo4.Tag = null;
            campoCombo4.ValueMember = "";
            campoBoton1.CentrarTexto = false;
            campoBoton1.EnOrigenDatos = true;
            resources.ApplyResources(campoBoton1, "campoBoton1");
            campoBoton1.Nombre = "IDRecurso";
            campoBoton1.SeparacionVertical = 3;
            campoBoton1.Tag = null;
            campoBoton1.TextoBoton = null;
            this._GCConfig.Configuracion.Add(campoNumero1);
            this._GCConfig.Configuracion.Add(campoTexto1);
            this._GCConfig.Configuracion.Add(campoTexto2);
            this._GCConfig.Configuracion.Add(campoRotulo1);
            this._GCConfig.Configuracion.Add(campoNumero2);
            this._GCConfig.Configuracion.Add(campoCombo1);
            this._GCConfig.Configuracion.Add(campoCombo2);
            this._GCConfig.Configuracion.Add(campoCombo3);
            this._GCConfig.Configuracion.Add(campoCombo4);
            this._GCConfig.Configuracion.Add(campoBoton1);
            this._GCConfig.ImagenCabecera = null;
            resources.ApplyResources(this._GCConfig, "_GCConfig");
            this._GCConfig.MostrarCabecera = true;
            this._GCConfig.MostrarColumnaChecks = false;
            this._GCConfig.Name = "_GCConfig";
            origenDatos_Objeto1.ClaseOrigenString = "BD.SAT_ReglaAlarma,BD";
            origenDatos_Objeto1.Objeto = null;
            this._GCConfig.OrigenDatos = origenDatos_Objeto1;
            this._GCConfig.SeparacionCabecera = 13;
            this._GCConfig.SeparacionVertical = 3;
            this._GCConfig.SoloLectura = false;
            // 
            // _GCAcciones
            // 
            this._GCAcciones.AutoValidate = AutoValidate.Disable;
            this._GCAcciones.BackColor = Color.Transparent;
            this._GCAcciones.ImagenCabecera = null;
            resources.ApplyResources(this._GCAcciones, "_GCAcciones");
            this._GCAcciones.MostrarCabecera = true;
            this._GCAcciones.MostrarColumnaChecks = false;
            this._GCAcciones.Name = "_GCAcciones";
            this._GCAcciones.OrigenDatos = null;
            this._GCAcciones.SeparacionCabecera = 13;
            this._GCAcciones.SeparacionVertical = 3;
            this._GCAcciones.SoloLectura = false;
            // 
            // FEditarReglaAlarma
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.kryptonPanel1);
            this.Name = "FEditarReglaAlarma";
            this.Load += new EventHandler(this.FEditarRegla_Load);
            ((ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.pgFlowLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this._GCConfig)).EndInit();
            ((ISupportInitialize)(this._GCAcciones)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
