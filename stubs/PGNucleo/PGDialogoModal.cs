// Stand-in for the host's UI framework (PGNucleo): the modal dialog that hosts a control (or a form) with
// Aceptar/Cancelar buttons. OnAceptar handlers may refuse (return false) to keep it open. AlMostrar, when
// set (tests, tries), is called once the dialog is shown, so the caller can fill it and call Aceptar() or
// Cancelar().
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PGNucleo
{
    public class PGDialogoModal : Form
    {
        public delegate bool Delegate_General(object sender);

        public event Delegate_General OnAceptar;

        public static Action<PGDialogoModal> AlMostrar;

        private readonly Label _Descripcion;
        private readonly Panel _PanelContenido;
        private readonly Button _Aceptar;
        private readonly Button _Cancelar;

        public PGDialogoModal()
        {
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            _Descripcion = new Label();
            _Descripcion.Dock = DockStyle.Top;
            _Descripcion.Height = 48;
            _Descripcion.Padding = new Padding(6);

            _PanelContenido = new Panel();
            _PanelContenido.Dock = DockStyle.Fill;
            _PanelContenido.AutoScroll = true;

            FlowLayoutPanel botones = new FlowLayoutPanel();
            botones.Dock = DockStyle.Bottom;
            botones.Height = 36;
            botones.FlowDirection = FlowDirection.RightToLeft;

            _Cancelar = new Button();
            _Cancelar.Text = "Cancelar";
            _Cancelar.Click += (s, e) => Cancelar();
            _Aceptar = new Button();
            _Aceptar.Text = "Aceptar";
            _Aceptar.Click += (s, e) => Aceptar();
            botones.Controls.Add(_Cancelar);
            botones.Controls.Add(_Aceptar);

            Controls.Add(_PanelContenido);
            Controls.Add(_Descripcion);
            Controls.Add(botones);
            AcceptButton = _Aceptar;
            CancelButton = _Cancelar;
        }

        public Control Control { get; private set; }

        // Shows the content modally; true when accepted.
        public bool Mostrar(string titulo, string descripcion, Control contenido)
        {
            Text = titulo ?? "";
            _Descripcion.Text = descripcion ?? "";
            _Descripcion.Visible = !string.IsNullOrEmpty(descripcion);
            Control = contenido;

            Form formulario = contenido as Form;
            if (formulario != null)
            {
                formulario.TopLevel = false;
                formulario.FormBorderStyle = FormBorderStyle.None;
            }
            // The size the content asks for, before docking changes it.
            Size tamano = contenido.Size;
            contenido.Dock = DockStyle.Fill;
            _PanelContenido.Controls.Add(contenido);
            contenido.Visible = true;

            Rectangle pantalla = Screen.PrimaryScreen.WorkingArea;
            int ancho = Math.Min(Math.Max(tamano.Width, 420), pantalla.Width * 9 / 10);
            int alto = Math.Min(Math.Max(tamano.Height, 160) + 36 + (_Descripcion.Visible ? 48 : 0), pantalla.Height * 9 / 10);
            ClientSize = new Size(ancho, alto);

            return ShowDialog() == DialogResult.OK;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Mono's ShowDialog disables every other open form, the hosted form too.
            if (Control is Form)
                Control.Enabled = true;
            AlMostrar?.Invoke(this);
        }

        // Closes the dialog as accepted unless a handler refuses.
        public void Aceptar()
        {
            if (OnAceptar != null)
            {
                foreach (Delegate_General d in OnAceptar.GetInvocationList())
                    if (!d(this))
                        return;
            }
            DialogResult = DialogResult.OK;
        }

        public void Cancelar()
        {
            DialogResult = DialogResult.Cancel;
        }

        // Asks the user to choose one of the options: Control holds one radio button per option, in order;
        // the index of the chosen one, or null when the dialog is dismissed.
        public static int? PedirOpcion(string titulo, string descripcion, string texto, List<string> opciones, int indiceSeleccionado)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.FlowDirection = FlowDirection.TopDown;
            panel.WrapContents = false;
            panel.Width = 480;
            List<RadioButton> radios = new List<RadioButton>();
            for (int i = 0; i < opciones.Count; i++)
            {
                RadioButton r = new RadioButton();
                // Sized to the wrapped text: Mono does not wrap an AutoSize radio button.
                r.Size = new Size(460, TextRenderer.MeasureText(opciones[i], r.Font, new Size(440, 0), TextFormatFlags.WordBreak).Height + 8);
                r.Text = opciones[i];
                r.Checked = i == indiceSeleccionado;
                radios.Add(r);
                panel.Controls.Add(r);
            }
            panel.Height = 16 + radios.Sum(r => r.Height + r.Margin.Vertical);

            if (!string.IsNullOrEmpty(texto))
                descripcion = string.IsNullOrEmpty(descripcion) ? texto : descripcion + Environment.NewLine + texto;
            using (PGDialogoModal dialogo = new PGDialogoModal())
            {
                if (!dialogo.Mostrar(titulo, descripcion, panel))
                    return null;
                int indice = radios.FindIndex(r => r.Checked);
                return indice < 0 ? (int?)null : indice;
            }
        }

        // Edits the object's public properties in a GestorClase; false when cancelled (the object is
        // changed only when accepted and its fields validate).
        public static bool GestionarObjeto(string titulo, string descripcion, object objeto)
        {
            GestorClase gc = new GestorClase();
            gc.OrigenDatos = new GestorClase.OrigenDatos_Objeto(objeto.GetType(), objeto);
            gc.RegenerarConfiguracionDefecto();
            gc.EscribirDatosEnControles();

            using (PGDialogoModal dialogo = new PGDialogoModal())
            {
                dialogo.OnAceptar += s =>
                {
                    if (!gc.ValidarCampos())
                        return false;
                    gc.LeerDatosDeControles();
                    return true;
                };
                return dialogo.Mostrar(titulo, descripcion, gc);
            }
        }
    }
}
