// Stand-in for the host's UI framework (PGNucleo): the section windows. A PGVentana is a Form whose content
// is split into categories: a strip of category buttons on the left, and one of the panels
// PanelCategoria1..20 (the one of the chosen category) on the right, all inside _PanelFondo.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using PGNucleo.PGFContenedorCliente;

namespace PGNucleo
{
    public class PGVentana : Form
    {
        public class PGCategoriaVentana
        {
            public string Titulo { get; set; }

            public string Descripcion { get; set; }

            public bool IncluirTituloEnDescripcion { get; set; }

            public int NumPanel { get; set; }

            public Control Panel { get; set; }

            public bool SoloLectura { get; set; }

            public bool Visible { get; set; } = true;
        }

        // Tooltips of the window's controls: a title and a text per control.
        public class PGToolTipVentana : Component
        {
            private readonly ToolTip _ToolTip = new ToolTip();
            private readonly Dictionary<Control, string> _Titulos = new Dictionary<Control, string>();
            private readonly Dictionary<Control, string> _Textos = new Dictionary<Control, string>();

            public void SetTitulo(Control control, string titulo)
            {
                _Titulos[control] = titulo;
                Actualizar(control);
            }

            public void SetTexto(Control control, string texto)
            {
                _Textos[control] = texto;
                Actualizar(control);
            }

            private void Actualizar(Control control)
            {
                string titulo, texto;
                _Titulos.TryGetValue(control, out titulo);
                _Textos.TryGetValue(control, out texto);
                string s = string.IsNullOrEmpty(titulo) ? texto : (string.IsNullOrEmpty(texto) ? titulo : titulo + Environment.NewLine + texto);
                _ToolTip.SetToolTip(control, s ?? "");
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    _ToolTip.Dispose();
                base.Dispose(disposing);
            }
        }

        public static bool InicializarComponentes { get; } = true;

        protected KryptonPanel _PanelFondo;
        protected KryptonPanel PanelCategoria1, PanelCategoria2, PanelCategoria3, PanelCategoria4, PanelCategoria5,
            PanelCategoria6, PanelCategoria7, PanelCategoria8, PanelCategoria9, PanelCategoria10,
            PanelCategoria11, PanelCategoria12, PanelCategoria13, PanelCategoria14, PanelCategoria15,
            PanelCategoria16, PanelCategoria17, PanelCategoria18, PanelCategoria19, PanelCategoria20;

        private readonly Panel _PanelCategorias;
        private readonly FlowLayoutPanel _BotonesCategorias;
        private readonly Label _CabeceraCategoria;
        private readonly Label _Errores;
        private PGCategoriaVentana _CategoriaSeleccionada;

        public PGVentana()
        {
            ToolTipVentana = new PGToolTipVentana();
            Categorias = new List<PGCategoriaVentana>();

            _PanelFondo = new KryptonPanel();
            _PanelFondo.Dock = DockStyle.Fill;

            _PanelCategorias = new Panel();
            _PanelCategorias.Dock = DockStyle.Fill;
            KryptonPanel[] paneles = new KryptonPanel[20];
            for (int i = 0; i < paneles.Length; i++)
            {
                paneles[i] = new KryptonPanel();
                paneles[i].Dock = DockStyle.Fill;
                paneles[i].Visible = false;
                _PanelCategorias.Controls.Add(paneles[i]);
            }
            PanelCategoria1 = paneles[0]; PanelCategoria2 = paneles[1]; PanelCategoria3 = paneles[2]; PanelCategoria4 = paneles[3];
            PanelCategoria5 = paneles[4]; PanelCategoria6 = paneles[5]; PanelCategoria7 = paneles[6]; PanelCategoria8 = paneles[7];
            PanelCategoria9 = paneles[8]; PanelCategoria10 = paneles[9]; PanelCategoria11 = paneles[10]; PanelCategoria12 = paneles[11];
            PanelCategoria13 = paneles[12]; PanelCategoria14 = paneles[13]; PanelCategoria15 = paneles[14]; PanelCategoria16 = paneles[15];
            PanelCategoria17 = paneles[16]; PanelCategoria18 = paneles[17]; PanelCategoria19 = paneles[18]; PanelCategoria20 = paneles[19];

            _CabeceraCategoria = new Label();
            _CabeceraCategoria.Dock = DockStyle.Top;
            _CabeceraCategoria.Height = 40;
            _CabeceraCategoria.Padding = new Padding(6, 4, 6, 4);

            _Errores = new Label();
            _Errores.Dock = DockStyle.Bottom;
            _Errores.Height = 40;
            _Errores.ForeColor = Color.DarkRed;
            _Errores.Visible = false;

            _BotonesCategorias = new FlowLayoutPanel();
            _BotonesCategorias.Dock = DockStyle.Left;
            _BotonesCategorias.Width = 170;
            _BotonesCategorias.FlowDirection = FlowDirection.TopDown;
            _BotonesCategorias.WrapContents = false;

            // The filling control first: docking lays out the last added control first.
            _PanelFondo.Controls.Add(_PanelCategorias);
            _PanelFondo.Controls.Add(_CabeceraCategoria);
            _PanelFondo.Controls.Add(_Errores);
            _PanelFondo.Controls.Add(_BotonesCategorias);
            Controls.Add(_PanelFondo);
        }

        protected PGToolTipVentana ToolTipVentana { get; }

        public string Titulo
        {
            get { return Text; }
            set { Text = value; }
        }

        public List<PGCategoriaVentana> Categorias { get; }

        public PGCategoriaVentana CategoriaSeleccionada
        {
            get { return _CategoriaSeleccionada; }
        }

        // Shows the category's panel (and hides the others).
        public void SeleccionarCategoria(PGCategoriaVentana categoria)
        {
            _CategoriaSeleccionada = categoria;
            foreach (Control c in _PanelCategorias.Controls)
                c.Visible = categoria != null && c == categoria.Panel;
            if (categoria == null)
            {
                _CabeceraCategoria.Text = "";
                return;
            }
            if (categoria.Panel != null)
                categoria.Panel.Enabled = !categoria.SoloLectura;
            string descripcion = categoria.Descripcion ?? "";
            if (categoria.IncluirTituloEnDescripcion)
                _CabeceraCategoria.Text = (categoria.Titulo ?? "") + Environment.NewLine + descripcion;
            else
                _CabeceraCategoria.Text = descripcion;
        }

        public void MostrarErrorGeneral(string mensaje)
        {
            _Errores.Text = string.IsNullOrEmpty(_Errores.Text) || !_Errores.Visible ? mensaje : _Errores.Text + Environment.NewLine + mensaje;
            _Errores.Visible = true;
        }

        public void OcultarErrores()
        {
            _Errores.Text = "";
            _Errores.Visible = false;
        }

        // The derived window fills Categorias in its InitializeComponent; the strip is built here, before
        // the Load handlers run, and the first visible category is shown.
        protected override void OnLoad(EventArgs e)
        {
            _BotonesCategorias.Controls.Clear();
            PGCategoriaVentana primera = null;
            foreach (PGCategoriaVentana categoria in Categorias)
            {
                if (!categoria.Visible)
                    continue;
                if (primera == null)
                    primera = categoria;
                Button b = new Button();
                b.Width = _BotonesCategorias.Width - 8;
                b.Height = 32;
                b.Text = categoria.Titulo;
                b.Tag = categoria;
                b.Click += (s, a) => SeleccionarCategoria((PGCategoriaVentana)((Button)s).Tag);
                _BotonesCategorias.Controls.Add(b);
            }
            SeleccionarCategoria(primera);
            base.OnLoad(e);
            // Titles given in the Load handlers.
            foreach (Button b in _BotonesCategorias.Controls)
                b.Text = ((PGCategoriaVentana)b.Tag).Titulo;
            SeleccionarCategoria(_CategoriaSeleccionada);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ToolTipVentana.Dispose();
            base.Dispose(disposing);
        }
    }

    public class PGVentanaCliente : PGVentana
    {
        public FContenedorCliente ContenedorCliente { get; internal set; }
    }

    public class PGVentanaConfiguracion : PGVentanaCliente
    {
    }
}
