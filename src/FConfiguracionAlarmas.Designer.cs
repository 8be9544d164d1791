namespace Modulo_Telefonia
{
    partial class FConfiguracionAlarmas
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

        #region Código generado por el Diseñador

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FConfiguracionAlarmas));
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana1 = new PGNucleo.PGVentana.PGCategoriaVentana();
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana2 = new PGNucleo.PGVentana.PGCategoriaVentana();
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana3 = new PGNucleo.PGVentana.PGCategoriaVentana();
            PGNucleo.PGVentana.PGCategoriaVentana pgCategoriaVentana4 = new PGNucleo.PGVentana.PGCategoriaVentana();
            this._Menu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            this.pgFlowLayoutPanel2 = new PGNucleo.PGFlowLayoutPanel();
            this._DGVReglasAlarma = new PGNucleo.Controles.PGDataGridEnPanel();
            this.Col_Info = new PGNucleo.PGDataGridViewColumn_Extra();
            this.Col_Acciones = new PGNucleo.PGDataGridViewColumn_Extra();
            this._PanelReglasAlarma = new PGNucleo.PGControlPanelGestion();
            this._GCLucesPasillo = new PGNucleo.GestorClase();
            this._PanelReglasCicloVida = new PGNucleo.PGControlPanelGestion();
            this._DGVReglasCicloVida = new PGNucleo.Controles.PGDataGridEnPanel();
            this.Col_Reglas = new PGNucleo.PGDataGridViewColumn_Extra();
            this._PanelTipoAlarma = new PGNucleo.PGControlPanelGestion();
            this._DGV_TipoAlarma = new PGNucleo.Controles.PGDataGridEnPanel();
            this.Col_TA_Nombre = new ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn();
            this.pgFlowLayoutPanel1 = new PGNucleo.PGFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria1)).BeginInit();
            this.PanelCategoria1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria2)).BeginInit();
            this.PanelCategoria2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria3)).BeginInit();
            this.PanelCategoria3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria4)).BeginInit();
            this.PanelCategoria4.SuspendLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this._DGVReglasAlarma)).BeginInit();
            this._PanelReglasAlarma.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GCLucesPasillo)).BeginInit();
            this._PanelReglasCicloVida.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._DGVReglasCicloVida)).BeginInit();
            this._PanelTipoAlarma.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._DGV_TipoAlarma)).BeginInit();
            this.pgFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelCategoria1
            // 
            this.PanelCategoria1.Controls.Add(this._PanelReglasAlarma);
            // 
            // PanelCategoria2
            // 
            this.PanelCategoria2.Controls.Add(this._PanelReglasCicloVida);
            // 
            // PanelCategoria3
            // 
            this.PanelCategoria3.Controls.Add(this.pgFlowLayoutPanel1);
            // 
            // PanelCategoria4
            // 
            this.PanelCategoria4.Controls.Add(this._PanelTipoAlarma);
            // 
            // pgFlowLayoutPanel2
            // 
            resources.ApplyResources(this.pgFlowLayoutPanel2, "pgFlowLayoutPanel2");
            this.pgFlowLayoutPanel2.Name = "pgFlowLayoutPanel2";
            // 
            // _DGVReglasAlarma
            // 
            this._DGVReglasAlarma.AllowUserToAddRows = false;
            this._DGVReglasAlarma.AllowUserToDeleteRows = false;
            this._DGVReglasAlarma.AllowUserToResizeRows = false;
            this._DGVReglasAlarma.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._DGVReglasAlarma.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_Info,
            this.Col_Acciones});
            resources.ApplyResources(this._DGVReglasAlarma, "_DGVReglasAlarma");
            this._DGVReglasAlarma.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._DGVReglasAlarma.GridStyles.StyleBackground = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(47));
            this._DGVReglasAlarma.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVReglasAlarma.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVReglasAlarma.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVReglasAlarma.MultiSelect = false;
            this._DGVReglasAlarma.Name = "_DGVReglasAlarma";
            this._DGVReglasAlarma.ReadOnly = true;
            this._DGVReglasAlarma.RowHeadersVisible = false;
            this._DGVReglasAlarma.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._DGVReglasAlarma.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._DGVReglasAlarma.SuspenderRepintado = false;
            // 
            // Col_Info
            // 
            this.Col_Info.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Col_Info, "Col_Info");
            this.Col_Info.Name = "Col_Info";
            this.Col_Info.ReadOnly = true;
            // 
            // Col_Acciones
            // 
            resources.ApplyResources(this.Col_Acciones, "Col_Acciones");
            this.Col_Acciones.Name = "Col_Acciones";
            this.Col_Acciones.ReadOnly = true;
            this.Col_Acciones.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // _PanelReglasAlarma
            // 
            resources.ApplyResources(this._PanelReglasAlarma, "_PanelReglasAlarma");
            this._PanelReglasAlarma.BackColor = System.Drawing.Color.Transparent;
            this._PanelReglasAlarma.BotonBajarEnabled = false;
            this._PanelReglasAlarma.BotonBajarVisible = true;
            this._PanelReglasAlarma.BotonEditarEnabled = false;
            this._PanelReglasAlarma.BotonEditarVisible = true;
            this._PanelReglasAlarma.BotonEliminarEnabled = false;
            this._PanelReglasAlarma.BotonEliminarVisible = true;
            this._PanelReglasAlarma.BotonExtra1Enabled = true;
            this._PanelReglasAlarma.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelReglasAlarma.BotonExtra1Imagen")));
            this._PanelReglasAlarma.BotonExtra1Visible = true;
            this._PanelReglasAlarma.BotonExtra2Enabled = true;
            this._PanelReglasAlarma.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelReglasAlarma.BotonExtra2Imagen")));
            this._PanelReglasAlarma.BotonExtra2Visible = false;
            this._PanelReglasAlarma.BotonNuevoEnabled = true;
            this._PanelReglasAlarma.BotonNuevoVisible = true;
            this._PanelReglasAlarma.BotonSubirEnabled = false;
            this._PanelReglasAlarma.BotonSubirVisible = true;
            this._PanelReglasAlarma.Controls.Add(this._DGVReglasAlarma);
            this._PanelReglasAlarma.Imagen = null;
            this._PanelReglasAlarma.Name = "_PanelReglasAlarma";
            this._PanelReglasAlarma.SoloLectura = false;
            this.ToolTipVentana.SetTitulo(this._PanelReglasAlarma, resources.GetString("_PanelReglasAlarma.Titulo1"));
            this._PanelReglasAlarma.BotonBajarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelReglas_BotonBajarPulsado);
            this._PanelReglasAlarma.BotonExtra1Pulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelReglasAlarma_BotonExtra1Pulsado);
            this._PanelReglasAlarma.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelReglas_BotonEliminarPulsado);
            this._PanelReglasAlarma.BotonEditarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelReglas_BotonEditarPulsado);
            this._PanelReglasAlarma.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelReglas_BotonNuevoPulsado);
            this._PanelReglasAlarma.BotonSubirPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelReglas_BotonSubirPulsado);
            // 
            // _GCLucesPasillo
            // 
            this._GCLucesPasillo.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCLucesPasillo.BackColor = System.Drawing.Color.Transparent;
            this._GCLucesPasillo.ImagenCabecera = null;
            resources.ApplyResources(this._GCLucesPasillo, "_GCLucesPasillo");
            this._GCLucesPasillo.MostrarCabecera = true;
            this._GCLucesPasillo.MostrarColumnaChecks = false;
            this._GCLucesPasillo.Name = "_GCLucesPasillo";
            this._GCLucesPasillo.OrigenDatos = null;
            this._GCLucesPasillo.SeparacionCabecera = 13;
            this._GCLucesPasillo.SeparacionVertical = 3;
            this._GCLucesPasillo.SoloLectura = false;
            // 
            // _PanelReglasCicloVida
            // 
            this._PanelReglasCicloVida.BackColor = System.Drawing.Color.Transparent;
            this._PanelReglasCicloVida.BotonBajarEnabled = true;
            resources.ApplyResources(this._PanelReglasCicloVida, "_PanelReglasCicloVida");
            this._PanelReglasCicloVida.BotonBajarVisible = true;
            this._PanelReglasCicloVida.BotonEditarEnabled = true;
            this._PanelReglasCicloVida.BotonEditarVisible = true;
            this._PanelReglasCicloVida.BotonEliminarEnabled = true;
            this._PanelReglasCicloVida.BotonEliminarVisible = true;
            this._PanelReglasCicloVida.BotonExtra1Enabled = true;
            this._PanelReglasCicloVida.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelReglasCicloVida.BotonExtra1Imagen")));
            this._PanelReglasCicloVida.BotonExtra1Visible = false;
            this._PanelReglasCicloVida.BotonExtra2Enabled = true;
            this._PanelReglasCicloVida.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelReglasCicloVida.BotonExtra2Imagen")));
            this._PanelReglasCicloVida.BotonExtra2Visible = false;
            this._PanelReglasCicloVida.BotonNuevoEnabled = true;
            this._PanelReglasCicloVida.BotonNuevoVisible = true;
            this._PanelReglasCicloVida.BotonSubirEnabled = true;
            this._PanelReglasCicloVida.BotonSubirVisible = true;
            this._PanelReglasCicloVida.Controls.Add(this._DGVReglasCicloVida);
            this._PanelReglasCicloVida.Imagen = null;
            this._PanelReglasCicloVida.Name = "_PanelReglasCicloVida";
            this._PanelReglasCicloVida.SoloLectura = false;
            this._PanelReglasCicloVida.BotonBajarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelReglasCicloVida_BotonBajarPulsado);
            this._PanelReglasCicloVida.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelReglasCicloVida_BotonEliminarPulsado);
            this._PanelReglasCicloVida.BotonEditarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelReglasCicloVida_BotonEditarPulsado);
            this._PanelReglasCicloVida.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelReglasCicloVida_BotonNuevoPulsado);
            this._PanelReglasCicloVida.BotonSubirPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelReglasCicloVida_BotonSubirPulsado);
            // 
            // _DGVReglasCicloVida
            // 
            this._DGVReglasCicloVida.AllowUserToAddRows = false;
            this._DGVReglasCicloVida.AllowUserToDeleteRows = false;
            this._DGVReglasCicloVida.AllowUserToResizeRows = false;
            this._DGVReglasCicloVida.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._DGVReglasCicloVida.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_Reglas});
            resources.ApplyResources(this._DGVReglasCicloVida, "_DGVReglasCicloVida");
            this._DGVReglasCicloVida.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._DGVReglasCicloVida.GridStyles.StyleBackground = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(47));
            this._DGVReglasCicloVida.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVReglasCicloVida.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVReglasCicloVida.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVReglasCicloVida.MultiSelect = false;
            this._DGVReglasCicloVida.Name = "_DGVReglasCicloVida";
            this._DGVReglasCicloVida.ReadOnly = true;
            this._DGVReglasCicloVida.RowHeadersVisible = false;
            this._DGVReglasCicloVida.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._DGVReglasCicloVida.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._DGVReglasCicloVida.SuspenderRepintado = false;
            // 
            // Col_Reglas
            // 
            this.Col_Reglas.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Col_Reglas, "Col_Reglas");
            this.Col_Reglas.Name = "Col_Reglas";
            this.Col_Reglas.ReadOnly = true;
            // 
            // _PanelTipoAlarma
            // 
            this._PanelTipoAlarma.BackColor = System.Drawing.Color.Transparent;
            this._PanelTipoAlarma.BotonBajarEnabled = true;
            resources.ApplyResources(this._PanelTipoAlarma, "_PanelTipoAlarma");
            this._PanelTipoAlarma.BotonBajarVisible = true;
            this._PanelTipoAlarma.BotonEditarEnabled = true;
            this._PanelTipoAlarma.BotonEditarVisible = false;
            this._PanelTipoAlarma.BotonEliminarEnabled = true;
            this._PanelTipoAlarma.BotonEliminarVisible = false;
            this._PanelTipoAlarma.BotonExtra1Enabled = true;
            this._PanelTipoAlarma.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelTipoAlarma.BotonExtra1Imagen")));
            this._PanelTipoAlarma.BotonExtra1Visible = false;
            this._PanelTipoAlarma.BotonExtra2Enabled = true;
            this._PanelTipoAlarma.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelTipoAlarma.BotonExtra2Imagen")));
            this._PanelTipoAlarma.BotonExtra2Visible = false;
            this._PanelTipoAlarma.BotonNuevoEnabled = true;
            this._PanelTipoAlarma.BotonNuevoVisible = false;
            this._PanelTipoAlarma.BotonSubirEnabled = true;
            this._PanelTipoAlarma.BotonSubirVisible = true;
            this._PanelTipoAlarma.Controls.Add(this._DGV_TipoAlarma);
            this._PanelTipoAlarma.Imagen = null;
            this._PanelTipoAlarma.Name = "_PanelTipoAlarma";
            this._PanelTipoAlarma.SoloLectura = false;
            this._PanelTipoAlarma.BotonBajarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelTipoAlarma_BotonBajarPulsado);
            this._PanelTipoAlarma.BotonSubirPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelTipoAlarma_BotonSubirPulsado);
            // 
            // _DGV_TipoAlarma
            // 
            this._DGV_TipoAlarma.AllowUserToAddRows = false;
            this._DGV_TipoAlarma.AllowUserToDeleteRows = false;
            this._DGV_TipoAlarma.AllowUserToResizeRows = false;
            this._DGV_TipoAlarma.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this._DGV_TipoAlarma.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_TA_Nombre});
            resources.ApplyResources(this._DGV_TipoAlarma, "_DGV_TipoAlarma");
            this._DGV_TipoAlarma.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._DGV_TipoAlarma.GridStyles.StyleBackground = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(47));
            this._DGV_TipoAlarma.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGV_TipoAlarma.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGV_TipoAlarma.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGV_TipoAlarma.MultiSelect = false;
            this._DGV_TipoAlarma.Name = "_DGV_TipoAlarma";
            this._DGV_TipoAlarma.ReadOnly = true;
            this._DGV_TipoAlarma.RowHeadersVisible = false;
            this._DGV_TipoAlarma.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._DGV_TipoAlarma.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._DGV_TipoAlarma.SuspenderRepintado = false;
            // 
            // Col_TA_Nombre
            // 
            this.Col_TA_Nombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Col_TA_Nombre, "Col_TA_Nombre");
            this.Col_TA_Nombre.Name = "Col_TA_Nombre";
            this.Col_TA_Nombre.ReadOnly = true;
            // 
            // pgFlowLayoutPanel1
            // 
            this.pgFlowLayoutPanel1.Controls.Add(this._GCLucesPasillo);
            resources.ApplyResources(this.pgFlowLayoutPanel1, "pgFlowLayoutPanel1");
            this.pgFlowLayoutPanel1.Name = "pgFlowLayoutPanel1";
            // 
            // FConfiguracionAlarmas
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            pgCategoriaVentana1.Descripcion = null;
            pgCategoriaVentana1.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana1.NumPanel = 0;
            pgCategoriaVentana1.Panel = this.PanelCategoria1;
            pgCategoriaVentana1.SoloLectura = false;
            resources.ApplyResources(pgCategoriaVentana1, "pgCategoriaVentana1");
            resources.ApplyResources(pgCategoriaVentana2, "pgCategoriaVentana2");
            pgCategoriaVentana2.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana2.NumPanel = 3;
            pgCategoriaVentana2.Panel = this.PanelCategoria4;
            pgCategoriaVentana2.SoloLectura = false;
            resources.ApplyResources(pgCategoriaVentana3, "pgCategoriaVentana3");
            pgCategoriaVentana3.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana3.NumPanel = 1;
            pgCategoriaVentana3.Panel = this.PanelCategoria2;
            pgCategoriaVentana3.SoloLectura = false;
            resources.ApplyResources(pgCategoriaVentana4, "pgCategoriaVentana4");
            pgCategoriaVentana4.IncluirTituloEnDescripcion = true;
            pgCategoriaVentana4.NumPanel = 2;
            pgCategoriaVentana4.Panel = this.PanelCategoria3;
            pgCategoriaVentana4.SoloLectura = false;
            this.Categorias.Add(pgCategoriaVentana1);
            this.Categorias.Add(pgCategoriaVentana2);
            this.Categorias.Add(pgCategoriaVentana3);
            this.Categorias.Add(pgCategoriaVentana4);
            this.Name = "FConfiguracionAlarmas";
            this.Load += new System.EventHandler(this.FConfiguracionAlarmas_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria1)).EndInit();
            this.PanelCategoria1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria2)).EndInit();
            this.PanelCategoria2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria3)).EndInit();
            this.PanelCategoria3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PanelCategoria4)).EndInit();
            this.PanelCategoria4.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this._DGVReglasAlarma)).EndInit();
            this._PanelReglasAlarma.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GCLucesPasillo)).EndInit();
            this._PanelReglasCicloVida.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._DGVReglasCicloVida)).EndInit();
            this._PanelTipoAlarma.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._DGV_TipoAlarma)).EndInit();
            this.pgFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonContextMenu _Menu;
        private PGNucleo.PGFlowLayoutPanel pgFlowLayoutPanel2;
        private PGNucleo.PGControlPanelGestion _PanelReglasAlarma;
        private PGNucleo.Controles.PGDataGridEnPanel _DGVReglasAlarma;
        private PGNucleo.GestorClase _GCLucesPasillo;
        private PGNucleo.PGControlPanelGestion _PanelReglasCicloVida;
        private PGNucleo.Controles.PGDataGridEnPanel _DGVReglasCicloVida;
        private PGNucleo.PGDataGridViewColumn_Extra Col_Reglas;
        private PGNucleo.PGControlPanelGestion _PanelTipoAlarma;
        private PGNucleo.Controles.PGDataGridEnPanel _DGV_TipoAlarma;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridViewTextBoxColumn Col_TA_Nombre;
        private PGNucleo.PGDataGridViewColumn_Extra Col_Info;
        private PGNucleo.PGDataGridViewColumn_Extra Col_Acciones;
        private PGNucleo.PGFlowLayoutPanel pgFlowLayoutPanel1;
    }
}
