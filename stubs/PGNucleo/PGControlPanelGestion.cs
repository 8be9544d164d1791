// Stand-in for the host's UI framework (PGNucleo): a management panel: a title bar with an image, a row of
// buttons (new, edit, delete, up, down and two extra ones) that raise events, and the content the window
// adds (a grid), which fills the rest.
using System.Drawing;
using System.Windows.Forms;

namespace PGNucleo
{
    public class PGControlPanelGestion : Panel
    {
        public delegate void Delegate_BotonPulsado(object sender);

        public event Delegate_BotonPulsado BotonNuevoPulsado;
        public event Delegate_BotonPulsado BotonEditarPulsado;
        public event Delegate_BotonPulsado BotonEliminarPulsado;
        public event Delegate_BotonPulsado BotonSubirPulsado;
        public event Delegate_BotonPulsado BotonBajarPulsado;
        public event Delegate_BotonPulsado BotonExtra1Pulsado;
        public event Delegate_BotonPulsado BotonExtra2Pulsado;

        private readonly Label _Cabecera;
        private readonly FlowLayoutPanel _Botones;
        private readonly Button _Nuevo, _Editar, _Eliminar, _Subir, _Bajar, _Extra1, _Extra2;
        private bool _NuevoEnabled = true, _EditarEnabled = true, _EliminarEnabled = true, _SubirEnabled = true,
            _BajarEnabled = true, _Extra1Enabled = true, _Extra2Enabled = true;
        private bool _SoloLectura;
        private readonly ToolTip _Ayuda = new ToolTip();
        private DataGridView _Grid;

        public PGControlPanelGestion()
        {
            _Cabecera = new Label();
            _Cabecera.Dock = DockStyle.Top;
            _Cabecera.Height = 24;
            _Cabecera.Font = new Font(Font, FontStyle.Bold);
            _Cabecera.ImageAlign = ContentAlignment.MiddleLeft;
            _Cabecera.TextAlign = ContentAlignment.MiddleLeft;

            _Botones = new FlowLayoutPanel();
            _Botones.Dock = DockStyle.Top;
            _Botones.Height = 30;
            _Botones.WrapContents = false;

            _Nuevo = CrearBoton("Nuevo", () => BotonNuevoPulsado?.Invoke(this));
            _Editar = CrearBoton("Editar", () => BotonEditarPulsado?.Invoke(this));
            _Eliminar = CrearBoton("Eliminar", () => BotonEliminarPulsado?.Invoke(this));
            _Subir = CrearBoton("Subir", () => BotonSubirPulsado?.Invoke(this));
            _Bajar = CrearBoton("Bajar", () => BotonBajarPulsado?.Invoke(this));
            _Extra1 = CrearBoton("", () => BotonExtra1Pulsado?.Invoke(this));
            _Extra2 = CrearBoton("", () => BotonExtra2Pulsado?.Invoke(this));

            Controls.Add(_Botones);
            Controls.Add(_Cabecera);
        }

        private Button CrearBoton(string texto, System.Action pulsado)
        {
            Button b = new Button();
            b.Text = texto;
            b.AutoSize = true;
            b.Click += (s, e) => pulsado();
            _Botones.Controls.Add(b);
            return b;
        }

        // The content the window adds fills what the title and the buttons leave: docking lays out the
        // front-most control last.
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != _Cabecera && e.Control != _Botones)
                e.Control.BringToFront();
            _Grid = e.Control as DataGridView ?? _Grid;
            if (e.Control == _Grid)
                _Grid.SelectionChanged += (s, a) => ActualizarBotones();
        }

        public string Titulo
        {
            get { return _Cabecera.Text; }
            set { _Cabecera.Text = value; }
        }

        public Image Imagen
        {
            get { return _Cabecera.Image; }
            set { _Cabecera.Image = value; }
        }

        public bool SoloLectura
        {
            get { return _SoloLectura; }
            set { _SoloLectura = value; ActualizarBotones(); }
        }

        public bool BotonNuevoVisible { get { return _Nuevo.Visible; } set { _Nuevo.Visible = value; } }
        public bool BotonEditarVisible { get { return _Editar.Visible; } set { _Editar.Visible = value; } }
        public bool BotonEliminarVisible { get { return _Eliminar.Visible; } set { _Eliminar.Visible = value; } }
        public bool BotonSubirVisible { get { return _Subir.Visible; } set { _Subir.Visible = value; } }
        public bool BotonBajarVisible { get { return _Bajar.Visible; } set { _Bajar.Visible = value; } }
        public bool BotonExtra1Visible { get { return _Extra1.Visible; } set { _Extra1.Visible = value; } }
        public bool BotonExtra2Visible { get { return _Extra2.Visible; } set { _Extra2.Visible = value; } }

        public bool BotonNuevoEnabled { get { return _NuevoEnabled; } set { _NuevoEnabled = value; ActualizarBotones(); } }
        public bool BotonEditarEnabled { get { return _EditarEnabled; } set { _EditarEnabled = value; ActualizarBotones(); } }
        public bool BotonEliminarEnabled { get { return _EliminarEnabled; } set { _EliminarEnabled = value; ActualizarBotones(); } }
        public bool BotonSubirEnabled { get { return _SubirEnabled; } set { _SubirEnabled = value; ActualizarBotones(); } }
        public bool BotonBajarEnabled { get { return _BajarEnabled; } set { _BajarEnabled = value; ActualizarBotones(); } }
        public bool BotonExtra1Enabled { get { return _Extra1Enabled; } set { _Extra1Enabled = value; ActualizarBotones(); } }
        public bool BotonExtra2Enabled { get { return _Extra2Enabled; } set { _Extra2Enabled = value; ActualizarBotones(); } }

        public string BotonNuevoTexto { get { return _Nuevo.Text; } set { _Nuevo.Text = value; } }
        public string BotonEliminarTexto { get { return _Eliminar.Text; } set { _Eliminar.Text = value; } }
        public string BotonExtra1Texto { get { return _Extra1.Text; } set { _Extra1.Text = value; } }
        public string BotonExtra2Texto { get { return _Extra2.Text; } set { _Extra2.Text = value; } }
        public string BotonNuevoTooltip { get { return _Ayuda.GetToolTip(_Nuevo); } set { _Ayuda.SetToolTip(_Nuevo, value); } }
        public string BotonEliminarTooltip { get { return _Ayuda.GetToolTip(_Eliminar); } set { _Ayuda.SetToolTip(_Eliminar, value); } }

        public Image BotonExtra1Imagen { get { return _Extra1.Image; } set { _Extra1.Image = value; } }
        public Image BotonExtra2Imagen { get { return _Extra2.Image; } set { _Extra2.Image = value; } }

        // In read-only mode only the extra buttons stay usable. Edit, up and down are also usable while the
        // panel's grid has a selected row.
        private void ActualizarBotones()
        {
            bool haySeleccion = _Grid != null && (_Grid.CurrentRow != null || _Grid.SelectedRows.Count > 0);
            _Nuevo.Enabled = _NuevoEnabled && !_SoloLectura;
            _Editar.Enabled = (_EditarEnabled || haySeleccion) && !_SoloLectura;
            _Eliminar.Enabled = _EliminarEnabled && !_SoloLectura;
            _Subir.Enabled = (_SubirEnabled || haySeleccion) && !_SoloLectura;
            _Bajar.Enabled = (_BajarEnabled || haySeleccion) && !_SoloLectura;
            _Extra1.Enabled = _Extra1Enabled;
            _Extra2.Enabled = _Extra2Enabled;
        }
    }
}
