namespace Modulo_Telefonia
{
    partial class FTeleprogramacion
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTeleprogramacion));
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this._PanelParams = new PGNucleo.PGControlPanelGestion();
            this._GCParametros = new PGNucleo.GestorClase();
            this._PanelTerminales = new PGNucleo.PGControlPanelGestion();
            this._DGVTerminales = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.Col_CIU = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_NSerie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Descripcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            this._PanelParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GCParametros)).BeginInit();
            this._PanelTerminales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._DGVTerminales)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this._PanelParams);
            this.kryptonPanel1.Controls.Add(this._PanelTerminales);
            resources.ApplyResources(this.kryptonPanel1, "kryptonPanel1");
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.StateCommon.Color1 = System.Drawing.Color.White;
            // 
            // _PanelParams
            // 
            resources.ApplyResources(this._PanelParams, "_PanelParams");
            this._PanelParams.BackColor = System.Drawing.Color.Transparent;
            this._PanelParams.BotonBajarEnabled = true;
            this._PanelParams.BotonBajarVisible = false;
            this._PanelParams.BotonEditarEnabled = true;
            this._PanelParams.BotonEditarVisible = false;
            this._PanelParams.BotonEliminarEnabled = true;
            this._PanelParams.BotonEliminarVisible = true;
            this._PanelParams.BotonExtra1Enabled = true;
            this._PanelParams.BotonExtra1Imagen = null;
            this._PanelParams.BotonExtra1Visible = false;
            this._PanelParams.BotonExtra2Enabled = true;
            this._PanelParams.BotonExtra2Imagen = null;
            this._PanelParams.BotonExtra2Visible = false;
            this._PanelParams.BotonNuevoEnabled = true;
            this._PanelParams.BotonNuevoVisible = true;
            this._PanelParams.BotonSubirEnabled = true;
            this._PanelParams.BotonSubirVisible = false;
            this._PanelParams.Controls.Add(this._GCParametros);
            this._PanelParams.Imagen = null;
            this._PanelParams.Name = "_PanelParams";
            this._PanelParams.SoloLectura = false;
            this._PanelParams.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelParams_BotonEliminarPulsado);
            this._PanelParams.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelParams_BotonNuevoPulsado);
            // 
            // _GCParametros
            // 
            resources.ApplyResources(this._GCParametros, "_GCParametros");
            this._GCParametros.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this._GCParametros.BackColor = System.Drawing.Color.Transparent;
            this._GCParametros.ImagenCabecera = null;
            this._GCParametros.MostrarCabecera = false;
            this._GCParametros.MostrarColumnaChecks = false;
            this._GCParametros.Name = "_GCParametros";
            this._GCParametros.OrigenDatos = null;
            this._GCParametros.SeparacionCabecera = 13;
            this._GCParametros.SeparacionVertical = 3;
            this._GCParametros.SoloLectura = false;
            // 
            // _PanelTerminales
            // 
            resources.ApplyResources(this._PanelTerminales, "_PanelTerminales");
            this._PanelTerminales.BackColor = System.Drawing.Color.Transparent;
            this._PanelTerminales.BotonBajarEnabled = true;
            this._PanelTerminales.BotonBajarVisible = false;
            this._PanelTerminales.BotonEditarEnabled = true;
            this._PanelTerminales.BotonEditarVisible = false;
            this._PanelTerminales.BotonEliminarEnabled = true;
            this._PanelTerminales.BotonEliminarVisible = true;
            this._PanelTerminales.BotonExtra1Enabled = true;
            this._PanelTerminales.BotonExtra1Imagen = null;
            this._PanelTerminales.BotonExtra1Visible = false;
            this._PanelTerminales.BotonExtra2Enabled = true;
            this._PanelTerminales.BotonExtra2Imagen = null;
            this._PanelTerminales.BotonExtra2Visible = false;
            this._PanelTerminales.BotonNuevoEnabled = true;
            this._PanelTerminales.BotonNuevoVisible = true;
            this._PanelTerminales.BotonSubirEnabled = true;
            this._PanelTerminales.BotonSubirVisible = false;
            this._PanelTerminales.Controls.Add(this._DGVTerminales);
            this._PanelTerminales.Imagen = null;
            this._PanelTerminales.Name = "_PanelTerminales";
            this._PanelTerminales.SoloLectura = false;
            this._PanelTerminales.BotonEliminarPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelTerminales_BotonEliminarPulsado);
            this._PanelTerminales.BotonNuevoPulsado += new PGNucleo.PGControlPanelGestion.Delegate_BotonPulsado(this._PanelTerminales_BotonNuevoPulsado);
            // 
            // _DGVTerminales
            // 
            this._DGVTerminales.AllowUserToAddRows = false;
            this._DGVTerminales.AllowUserToDeleteRows = false;
            this._DGVTerminales.AllowUserToResizeRows = false;
            this._DGVTerminales.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_CIU,
            this.Col_NSerie,
            this.Col_Descripcion});
            resources.ApplyResources(this._DGVTerminales, "_DGVTerminales");
            this._DGVTerminales.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
            this._DGVTerminales.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this._DGVTerminales.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVTerminales.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVTerminales.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.Custom1;
            this._DGVTerminales.MultiSelect = false;
            this._DGVTerminales.Name = "_DGVTerminales";
            this._DGVTerminales.ReadOnly = true;
            this._DGVTerminales.RowHeadersVisible = false;
            this._DGVTerminales.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this._DGVTerminales.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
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
            // Col_Descripcion
            // 
            this.Col_Descripcion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Col_Descripcion, "Col_Descripcion");
            this.Col_Descripcion.Name = "Col_Descripcion";
            this.Col_Descripcion.ReadOnly = true;
            // 
            // FTeleprogramacion
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kryptonPanel1);
            this.Name = "FTeleprogramacion";
            this.Load += new System.EventHandler(this.FTeleprogramacion_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this._PanelParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GCParametros)).EndInit();
            this._PanelTerminales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._DGVTerminales)).EndInit();
            this.ResumeLayout(false);
        }

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private PGNucleo.GestorClase _GCParametros;
        private PGNucleo.PGControlPanelGestion _PanelTerminales;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView _DGVTerminales;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_CIU;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_NSerie;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Descripcion;
        private PGNucleo.PGControlPanelGestion _PanelParams;
    }
}
