namespace Modulo_Telefonia
{
	partial class BuscadorTerminales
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuscadorTerminales));
			this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this._PanelTerminales = new PGNucleo.PGControlPanelGestion();
			this._DGVTerminales = new PGNucleo.Controles.PGDataGridEnPanel();
			this.Col_CIU = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Col_NSerie = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Col_Descripcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Col_Firmware = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._GCCargar = new PGNucleo.GestorClase();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
			this.kryptonPanel1.SuspendLayout();
			this._PanelTerminales.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._DGVTerminales)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._GCCargar)).BeginInit();
			this.SuspendLayout();
			// 
			// kryptonPanel1
			// 
			this.kryptonPanel1.Controls.Add(this._PanelTerminales);
			this.kryptonPanel1.Controls.Add(this._GCCargar);
			resources.ApplyResources(this.kryptonPanel1, "kryptonPanel1");
			this.kryptonPanel1.Name = "kryptonPanel1";
			this.kryptonPanel1.StateCommon.Color1 = System.Drawing.Color.White;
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
			this._PanelTerminales.BotonExtra1Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelTerminales.BotonExtra1Imagen")));
			this._PanelTerminales.BotonExtra1Visible = false;
			this._PanelTerminales.BotonExtra2Enabled = true;
			this._PanelTerminales.BotonExtra2Imagen = ((System.Drawing.Image)(resources.GetObject("_PanelTerminales.BotonExtra2Imagen")));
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
			this._DGVTerminales.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this._DGVTerminales.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Col_CIU,
			this.Col_NSerie,
			this.Col_Descripcion,
			this.Col_Firmware});
			resources.ApplyResources(this._DGVTerminales, "_DGVTerminales");
			this._DGVTerminales.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.Custom1;
			this._DGVTerminales.GridStyles.StyleBackground = (ComponentFactory.Krypton.Toolkit.PaletteBackStyle)47;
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
			// Col_Firmware
			// 
			resources.ApplyResources(this.Col_Firmware, "Col_Firmware");
			this.Col_Firmware.Name = "Col_Firmware";
			this.Col_Firmware.ReadOnly = true;
			// 
			// _GCCargar
			// 
			this._GCCargar.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this._GCCargar.BackColor = System.Drawing.Color.Transparent;
			this._GCCargar.ImagenCabecera = null;
			resources.ApplyResources(this._GCCargar, "_GCCargar");
			this._GCCargar.MostrarCabecera = false;
			this._GCCargar.MostrarColumnaChecks = false;
			this._GCCargar.Name = "_GCCargar";
			this._GCCargar.OrigenDatos = null;
			this._GCCargar.SeparacionCabecera = 13;
			this._GCCargar.SeparacionVertical = 3;
			this._GCCargar.SoloLectura = false;
			// 
			// BuscadorTerminales
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.kryptonPanel1);
			this.Name = "BuscadorTerminales";
			this.Load += new System.EventHandler(this.BuscadorTerminales_Load);
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
			this.kryptonPanel1.ResumeLayout(false);
			this._PanelTerminales.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._DGVTerminales)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._GCCargar)).EndInit();
			this.ResumeLayout(false);
		}

		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
		private PGNucleo.GestorClase _GCCargar;
		private PGNucleo.PGControlPanelGestion _PanelTerminales;
		private PGNucleo.Controles.PGDataGridEnPanel _DGVTerminales;
		private System.Windows.Forms.DataGridViewTextBoxColumn Col_CIU;
		private System.Windows.Forms.DataGridViewTextBoxColumn Col_NSerie;
		private System.Windows.Forms.DataGridViewTextBoxColumn Col_Descripcion;
		private System.Windows.Forms.DataGridViewTextBoxColumn Col_Firmware;
	}
}
