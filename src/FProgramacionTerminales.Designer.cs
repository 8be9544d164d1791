namespace Modulo_Telefonia
{
    partial class FProgramacionTerminales
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PGNucleo.GestorClase.CampoCombo campoCombo1 = new PGNucleo.GestorClase.CampoCombo();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FProgramacionTerminales));
            PGNucleo.GestorClase.CampoBoton campoBoton1 = new PGNucleo.GestorClase.CampoBoton();
            PGNucleo.GestorClase.CampoBoton campoBoton2 = new PGNucleo.GestorClase.CampoBoton();
            PGNucleo.GestorClase.CampoBoton campoBoton3 = new PGNucleo.GestorClase.CampoBoton();
            PGNucleo.GestorClase.CampoBoton campoBoton4 = new PGNucleo.GestorClase.CampoBoton();
            PGNucleo.GestorClase.CampoCombo campoCombo2 = new PGNucleo.GestorClase.CampoCombo();
            PGNucleo.GestorClase.CampoBoton campoBoton5 = new PGNucleo.GestorClase.CampoBoton();
            PGNucleo.GestorClase.CampoBoton campoBoton6 = new PGNucleo.GestorClase.CampoBoton();
            PGNucleo.GestorClase.CampoCombo campoCombo3 = new PGNucleo.GestorClase.CampoCombo();
            PGNucleo.GestorClase.CampoBoton campoBoton7 = new PGNucleo.GestorClase.CampoBoton();
            PGNucleo.GestorClase.CampoBoton campoBoton8 = new PGNucleo.GestorClase.CampoBoton();
            PGNucleo.GestorClase.CampoCombo campoCombo4 = new PGNucleo.GestorClase.CampoCombo();
            PGNucleo.GestorClase.CampoBoton campoBoton9 = new PGNucleo.GestorClase.CampoBoton();
            PGNucleo.GestorClase.CampoBoton campoBoton10 = new PGNucleo.GestorClase.CampoBoton();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana1 = new PGNucleo.PGVentana.PGCategoriaVentana();
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana2 = new PGNucleo.PGVentana.PGCategoriaVentana();
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana3 = new PGNucleo.PGVentana.PGCategoriaVentana();
            this.pgFlowLayoutPanel1 = new PGNucleo.PGFlowLayoutPanel();
            this._GCTipoTerminal = new PGNucleo.GestorClase();
            this._GCParamsGlobales = new PGNucleo.GestorClase();
            this._GCTeleprogramar = new PGNucleo.GestorClase();
            this._GCSincronizacion = new PGNucleo.GestorClase();
            this.pgFlowLayoutPanel3 = new PGNucleo.PGFlowLayoutPanel();
            this._GCFirmware = new PGNucleo.GestorClase();
            this._GCDataFlash = new PGNucleo.GestorClase();
            this._GCPerifericos = new PGNucleo.GestorClase();
            this._PanelEstado = new PGNucleo.PGControlPanelGestion();
            this._DGVEstado = new PGNucleo.Controles.PGDataGridEnPanel();
            this.Col_CIU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_NSerie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Parametro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Valor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Estado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Progreso = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Eliminable = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewCheckBoxColumn();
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
            this.pgFlowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GCTipoTerminal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCParamsGlobales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCTeleprogramar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCSincronizacion)).BeginInit();
            this.pgFlowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GCFirmware)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCDataFlash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCPerifericos)).BeginInit();
            this._PanelEstado.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._DGVEstado)).BeginInit();
            this.SuspendLayout();
            // 
            // PanelCategoria1
            // 
            this.PanelCategoria1.Controls.Add(this.pgFlowLayoutPanel1);
            // 
            // PanelCategoria2
            // 
            this.PanelCategoria2.Controls.Add(this.pgFlowLayoutPanel3);
            // 
            // PanelCategoria3
            // 
            this.PanelCategoria3.Controls.Add(this._PanelEstado);
            // 
            // pgFlowLayoutPanel1
            // 
            this.pgFlowLayoutPanel1.Controls.Add(this._GCTipoTerminal);
            this.pgFlowLayoutPanel1.Controls.Add(this._GCParamsGlobales);
            this.pgFlowLayoutPanel1.Controls.Add(this._GCTeleprogramar);
            this.pgFlowLayoutPanel1.Controls.Add(this._GCSincronizacion);
            resources.ApplyResources(this.pgFlowLayoutPanel1, "pgFlowLayoutPanel1");
            this.pgFlowLayoutPanel1.Name = "pgFlowLayoutPanel1";
            // 
            // _GCTipoTerminal
            // 
            this._GCTipoTerminal.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCTipoTerminal.BackColor = System.Drawing.Color.Transparent;
            campoCombo1.DisplayMember = "";
            resources.ApplyResources(campoCombo1, "campoCombo1");
            campoCombo1.Nombre = "TipoTerminal";
            campoCombo1.Obligatorio = true;
            campoCombo1.SeparacionVertical = 3;
            campoCombo1.Tag = null;
            campoCombo1.ValueMember = "";
            this._GCTipoTerminal.Configuracion.Add(campoCombo1);
            this._GCTipoTerminal.ImagenCabecera = null;
            resources.ApplyResources(this._GCTipoTerminal, "_GCTipoTerminal");
            this._GCTipoTerminal.MostrarCabecera = true;
            this._GCTipoTerminal.MostrarColumnaChecks = false;
            this._GCTipoTerminal.Name = "_GCTipoTerminal";
            this._GCTipoTerminal.OrigenDatos = null;
            this._GCTipoTerminal.SeparacionCabecera = 13;
            this._GCTipoTerminal.SeparacionVertical = 3;
            this._GCTipoTerminal.SoloLectura = false;
            this._GCTipoTerminal.ValorCambiado += new PGNucleo.GestorClase.Delegate_ValorCambiado(this._GCTipoTerminal_ValorCambiado);
            // 
            // _GCParamsGlobales
            // 
            this._GCParamsGlobales.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCParamsGlobales.BackColor = System.Drawing.Color.Transparent;
            campoBoton1.CentrarTexto = false;
            resources.ApplyResources(campoBoton1, "campoBoton1");
            campoBoton1.Nombre = "CargarParamsGlobales";
            campoBoton1.SeparacionVertical = 3;
            campoBoton1.Tag = null;
            campoBoton2.CentrarTexto = false;
            resources.ApplyResources(campoBoton2, "campoBoton2");
            campoBoton2.Nombre = "ParamsGlobales";
            campoBoton2.SeparacionVertical = 3;
            campoBoton2.Tag = null;
            this._GCParamsGlobales.Configuracion.Add(campoBoton1);
            this._GCParamsGlobales.Configuracion.Add(campoBoton2);
            this._GCParamsGlobales.ImagenCabecera = null;
            resources.ApplyResources(this._GCParamsGlobales, "_GCParamsGlobales");
            this._GCParamsGlobales.MostrarCabecera = true;
            this._GCParamsGlobales.MostrarColumnaChecks = false;
            this._GCParamsGlobales.Name = "_GCParamsGlobales";
            this._GCParamsGlobales.OrigenDatos = null;
            this._GCParamsGlobales.SeparacionCabecera = 13;
            this._GCParamsGlobales.SeparacionVertical = 3;
            this._GCParamsGlobales.SoloLectura = false;
            this._GCParamsGlobales.BotonClick += new PGNucleo.GestorClase.Delegate_BotonClick(this._GCParamsGlobales_BotonClick);
            // 
            // _GCTeleprogramar
            // 
            this._GCTeleprogramar.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCTeleprogramar.BackColor = System.Drawing.Color.Transparent;
            campoBoton3.CentrarTexto = false;
            resources.ApplyResources(campoBoton3, "campoBoton3");
            campoBoton3.Nombre = "Teleprogramacion";
            campoBoton3.SeparacionVertical = 3;
            campoBoton3.Tag = null;
            this._GCTeleprogramar.Configuracion.Add(campoBoton3);
            this._GCTeleprogramar.ImagenCabecera = null;
            resources.ApplyResources(this._GCTeleprogramar, "_GCTeleprogramar");
            this._GCTeleprogramar.MostrarCabecera = true;
            this._GCTeleprogramar.MostrarColumnaChecks = false;
            this._GCTeleprogramar.Name = "_GCTeleprogramar";
            this._GCTeleprogramar.OrigenDatos = null;
            this._GCTeleprogramar.SeparacionCabecera = 13;
            this._GCTeleprogramar.SeparacionVertical = 3;
            this._GCTeleprogramar.SoloLectura = false;
            this._GCTeleprogramar.BotonClick += new PGNucleo.GestorClase.Delegate_BotonClick(this._GCTeleprogramar_BotonClick);
            // 
            // _GCSincronizacion
            // 
            this._GCSincronizacion.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCSincronizacion.BackColor = System.Drawing.Color.Transparent;
            campoBoton4.CentrarTexto = false;
            resources.ApplyResources(campoBoton4, "campoBoton4");
            campoBoton4.Nombre = "Sincronizacion";
            campoBoton4.SeparacionVertical = 3;
            campoBoton4.Tag = null;
            this._GCSincronizacion.Configuracion.Add(campoBoton4);
            this._GCSincronizacion.ImagenCabecera = null;
            resources.ApplyResources(this._GCSincronizacion, "_GCSincronizacion");
            this._GCSincronizacion.MostrarCabecera = true;
            this._GCSincronizacion.MostrarColumnaChecks = false;
            this._GCSincronizacion.Name = "_GCSincronizacion";
            this._GCSincronizacion.OrigenDatos = null;
            this._GCSincronizacion.SeparacionCabecera = 13;
            this._GCSincronizacion.SeparacionVertical = 3;
            this._GCSincronizacion.SoloLectura = false;
            this._GCSincronizacion.BotonClick += new PGNucleo.GestorClase.Delegate_BotonClick(this._GCSincronizacion_BotonClick);
            // 
            // pgFlowLayoutPanel3
            // 
            this.pgFlowLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.pgFlowLayoutPanel3.Controls.Add(this._GCFirmware);
            this.pgFlowLayoutPanel3.Controls.Add(this._GCDataFlash);
            this.pgFlowLayoutPanel3.Controls.Add(this._GCPerifericos);
            resources.ApplyResources(this.pgFlowLayoutPanel3, "pgFlowLayoutPanel3");
            this.pgFlowLayoutPanel3.Name = "pgFlowLayoutPanel3";
            // 
            // _GCFirmware
            // 
            this._GCFirmware.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCFirmware.BackColor = System.Drawing.Color.Transparent;
            campoCombo2.DisplayMember = "";
            resources.ApplyResources(campoCombo2, "campoCombo2");
            campoCombo2.Nombre = "IDTipoTerminalFirmware";
            campoCombo2.SeparacionVertical = 3;
            campoCombo2.Tag = null;
            campoCombo2.ValueMember = "";
            campoBoton5.CentrarTexto = false;
            resources.ApplyResources(campoBoton5, "campoBoton5");
            campoBoton5.Nombre = "CargarFirmware";
            campoBoton5.SeparacionVertical = 3;
            campoBoton5.Tag = null;
            campoBoton6.CentrarTexto = false;
            resources.ApplyResources(campoBoton6, "campoBoton6");
            campoBoton6.Nombre = "ActualizarFirmware";
            campoBoton6.SeparacionVertical = 3;
            campoBoton6.Tag = null;
            this._GCFirmware.Configuracion.Add(campoCombo2);
            this._GCFirmware.Configuracion.Add(campoBoton5);
            this._GCFirmware.Configuracion.Add(campoBoton6);
            this._GCFirmware.ImagenCabecera = null;
            resources.ApplyResources(this._GCFirmware, "_GCFirmware");
            this._GCFirmware.MostrarCabecera = true;
            this._GCFirmware.MostrarColumnaChecks = false;
            this._GCFirmware.Name = "_GCFirmware";
            this._GCFirmware.OrigenDatos = null;
            this._GCFirmware.SeparacionCabecera = 13;
            this._GCFirmware.SeparacionVertical = 3;
            this._GCFirmware.SoloLectura = false;
            this._GCFirmware.BotonClick += new PGNucleo.GestorClase.Delegate_BotonClick(this._GCFirmware_BotonClick);
            // 
            // _GCDataFlash
            // 
            this._GCDataFlash.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCDataFlash.BackColor = System.Drawing.Color.Transparent;
            campoCombo3.DisplayMember = "";
            resources.ApplyResources(campoCombo3, "campoCombo3");
            campoCombo3.Nombre = "IDTipoTerminalDataFlash";
            campoCombo3.SeparacionVertical = 3;
            campoCombo3.Tag = null;
            campoCombo3.ValueMember = "";
            campoBoton7.CentrarTexto = false;
            resources.ApplyResources(campoBoton7, "campoBoton7");
            campoBoton7.Nombre = "CargarDataFlash";
            campoBoton7.SeparacionVertical = 3;
            campoBoton7.Tag = null;
            campoBoton7.TextoBoton = null;
            campoBoton8.CentrarTexto = false;
            resources.ApplyResources(campoBoton8, "campoBoton8");
            campoBoton8.Nombre = "ActualizarDataFlash";
            campoBoton8.SeparacionVertical = 3;
            campoBoton8.Tag = null;
            campoBoton8.TextoBoton = null;
            this._GCDataFlash.Configuracion.Add(campoCombo3);
            this._GCDataFlash.Configuracion.Add(campoBoton7);
            this._GCDataFlash.Configuracion.Add(campoBoton8);
            this._GCDataFlash.ImagenCabecera = null;
            resources.ApplyResources(this._GCDataFlash, "_GCDataFlash");
            this._GCDataFlash.MostrarCabecera = true;
            this._GCDataFlash.MostrarColumnaChecks = false;
            this._GCDataFlash.Name = "_GCDataFlash";
            this._GCDataFlash.OrigenDatos = null;
            this._GCDataFlash.SeparacionCabecera = 13;
            this._GCDataFlash.SeparacionVertical = 3;
            this._GCDataFlash.SoloLectura = false;
            this._GCDataFlash.BotonClick += new PGNucleo.GestorClase.Delegate_BotonClick(this._GCDataFlash_BotonClick);
            // 
            // _GCPerifericos
            // 
            this._GCPerifericos.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCPerifericos.BackColor = System.Drawing.Color.Transparent;
            campoCombo4.DisplayMember = "";
            resources.ApplyResources(campoCombo4, "campoCombo4");
            campoCombo4.Nombre = "TipoPeriferico";
            campoCombo4.SeparacionVertical = 3;
            campoCombo4.Tag = null;
            campoCombo4.ValueMember = "";
            campoBoton9.CentrarTexto = false;
            resources.ApplyResources(campoBoton9, "campoBoton9");
            campoBoton9.Nombre = "CargarFirmware";
            campoBoton9.SeparacionVertical = 3;
            campoBoton9.Tag = null;
            campoBoton9.TextoBoton = null;
            campoBoton10.CentrarTexto = false;
            resources.ApplyResources(campoBoton10, "campoBoton10");
            campoBoton10.Nombre = "ActualizarFirmware";
            campoBoton10.SeparacionVertical = 3;
            campoBoton10.Tag = null;
            campoBoton10.TextoBoton = null;
            this._GCPerifericos.Configuracion.Add(campoCombo4);
            this._GCPerifericos.Configuracion.Add(campoBoton9);
            this._GCPerifericos.Configuracion.Add(campoBoton10);
            this._GCPerifericos.ImagenCabecera = null;
            resources.ApplyResources(this._GCPerifericos, "_GCPerifericos");
            this._GCPerifericos.MostrarCabecera = true;
            this._GCPerifericos.MostrarColumnaChecks = false;
            this._GCPerifericos.Name = "_GCPerifericos";
            this._GCPerifericos.OrigenDatos = null;
            this._GCPerifericos.SeparacionCabecera = 13;
            this._GCPerifericos.SeparacionVertical = 3;
            this._GCPerifericos.SoloLectura = false;
            this._GCPerifericos.BotonClick += new PGNucleo.GestorClase.Delegate_BotonClick(this._GCPerifericos_BotonClick);
            // 
            // _PanelEstado
            // 
            resources.ApplyResources(this._PanelEstado, "_PanelEstado");
            this._PanelEstado.BackColor = System.Drawing.Color.Transparent;
            this._PanelEstado.BotonBajarEnabled = true;
            this._PanelEstado.BotonBajarVisible = false;
            this._PanelEstado.BotonEditarEnabled = true;
            this._PanelEstado.BotonEditarVisible = false;
            this._PanelEstado.BotonEliminarEnabled = true;
            this._PanelEstado.BotonEliminarVisible = true;
            this._PanelEstado.BotonExtra1Enabled = true;
            this._PanelEstado.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelEstado.BotonExtra1Imagen")));
            this._PanelEstado.BotonExtra1Visible = false;
            this._PanelEstado.BotonExtra2Enabled = true;
            this._PanelEstado.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelEstado.BotonExtra2Imagen")));
            this._PanelEstado.BotonExtra2Visible = false;
            this._PanelEstado.BotonNuevoEnabled = true;
            this._PanelEstado.BotonNuevoVisible = true;
            this._PanelEstado.BotonSubirEnabled = true;
            this._PanelEstado.BotonSubirVisible = false;
            this._PanelEstado.Controls.Add(this._DGVEstado);
            this._PanelEstado.Imagen = null;
            this._PanelEstado.Name = "_PanelEstado";
            this._PanelEstado.SoloLectura = false;
            this._PanelEstado.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelEstado_BotonEliminarPulsado);
            this._PanelEstado.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelEstado_BotonNuevoPulsado);
            // 
            // _DGVEstado
            // 
            this._DGVEstado.AllowUserToAddRows = false;
            this._DGVEstado.AllowUserToDeleteRows = false;
            this._DGVEstado.AllowUserToResizeRows = false;
            this._DGVEstado.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._DGVEstado.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_CIU,
            this.Col_NSerie,
            this.Col_Parametro,
            this.Col_Valor,
            this.Col_Estado,
            this.Col_Progreso,
            this.Col_Eliminable});
            resources.ApplyResources(this._DGVEstado, "_DGVEstado");
            this._DGVEstado.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._DGVEstado.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this._DGVEstado.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVEstado.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVEstado.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVEstado.MultiSelect = false;
            this._DGVEstado.Name = "_DGVEstado";
            this._DGVEstado.ReadOnly = true;
            this._DGVEstado.RowHeadersVisible = false;
            this._DGVEstado.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._DGVEstado.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._DGVEstado.SelectionChanged += new System.EventHandler(this._DGVEstado_SelectionChanged);
            // 
            // Col_CIU
            // 
            resources.ApplyResources(this.Col_CIU, "Col_CIU");
            this.Col_CIU.Name = "Col_CIU";
            this.Col_CIU.ReadOnly = true;
            // 
            // Col_NSerie
            // 
            resources.ApplyResources(this.Col_NSerie, "Col_NSerie");
            this.Col_NSerie.Name = "Col_NSerie";
            this.Col_NSerie.ReadOnly = true;
            // 
            // Col_Parametro
            // 
            this.Col_Parametro.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Col_Parametro, "Col_Parametro");
            this.Col_Parametro.Name = "Col_Parametro";
            this.Col_Parametro.ReadOnly = true;
            // 
            // Col_Valor
            // 
            resources.ApplyResources(this.Col_Valor, "Col_Valor");
            this.Col_Valor.Name = "Col_Valor";
            this.Col_Valor.ReadOnly = true;
            // 
            // Col_Estado
            // 
            resources.ApplyResources(this.Col_Estado, "Col_Estado");
            this.Col_Estado.Name = "Col_Estado";
            this.Col_Estado.ReadOnly = true;
            // 
            // Col_Progreso
            // 
            resources.ApplyResources(this.Col_Progreso, "Col_Progreso");
            this.Col_Progreso.Name = "Col_Progreso";
            this.Col_Progreso.ReadOnly = true;
            // 
            // Col_Eliminable
            // 
            this.Col_Eliminable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = false;
            this.Col_Eliminable.DefaultCellStyle = dataGridViewCellStyle1;
            this.Col_Eliminable.FalseValue = null;
            resources.ApplyResources(this.Col_Eliminable, "Col_Eliminable");
            this.Col_Eliminable.IndeterminateValue = null;
            this.Col_Eliminable.Name = "Col_Eliminable";
            this.Col_Eliminable.ReadOnly = true;
            this.Col_Eliminable.TrueValue = null;
            // 
            // FProgramacionTerminales
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            pgCategoriaVentana1.Descripcion = null;
            pgCategoriaVentana1.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana1.NumPanel = 0;
            pgCategoriaVentana1.Panel = this.PanelCategoria1;
            pgCategoriaVentana1.SoloLectura = false;
            resources.ApplyResources(pgCategoriaVentana1, "pgCategoriaVentana1");
            pgCategoriaVentana2.Descripcion = null;
            pgCategoriaVentana2.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana2.NumPanel = 1;
            pgCategoriaVentana2.Panel = this.PanelCategoria2;
            pgCategoriaVentana2.SoloLectura = false;
            resources.ApplyResources(pgCategoriaVentana2, "pgCategoriaVentana2");
            pgCategoriaVentana3.Descripcion = null;
            pgCategoriaVentana3.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana3.NumPanel = 2;
            pgCategoriaVentana3.Panel = this.PanelCategoria3;
            pgCategoriaVentana3.SoloLectura = false;
            resources.ApplyResources(pgCategoriaVentana3, "pgCategoriaVentana3");
            this.Categorias.Add(pgCategoriaVentana1);
            this.Categorias.Add(pgCategoriaVentana2);
            this.Categorias.Add(pgCategoriaVentana3);
            this.Name = "FProgramacionTerminales";
            this.Load += new System.EventHandler(this.FProgramacionTerminales_Load);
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
            this.pgFlowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GCTipoTerminal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCParamsGlobales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCTeleprogramar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCSincronizacion)).EndInit();
            this.pgFlowLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GCFirmware)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCDataFlash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._GCPerifericos)).EndInit();
            this._PanelEstado.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._DGVEstado)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PGNucleo.PGFlowLayoutPanel pgFlowLayoutPanel1;
        private PGNucleo.GestorClase _GCTipoTerminal;
        private PGNucleo.GestorClase _GCParamsGlobales;
        private PGNucleo.GestorClase _GCTeleprogramar;
        private PGNucleo.GestorClase _GCSincronizacion;
        private PGNucleo.PGFlowLayoutPanel pgFlowLayoutPanel3;
        private PGNucleo.GestorClase _GCFirmware;
        private PGNucleo.GestorClase _GCDataFlash;
        private PGNucleo.GestorClase _GCPerifericos;
        private PGNucleo.PGControlPanelGestion _PanelEstado;
        private PGNucleo.Controles.PGDataGridEnPanel _DGVEstado;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_CIU;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_NSerie;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Parametro;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Valor;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Estado;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Progreso;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewCheckBoxColumn Col_Eliminable;
    }
}
