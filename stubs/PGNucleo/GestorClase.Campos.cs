// Stand-in for the host's UI framework (PGNucleo): the field types of the field editor GestorClase.
// Each field keeps its value; while the editor is drawn it also owns one row of controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PGNucleo
{
    public partial class GestorClase
    {
        /// <summary>
        /// Base of every field: a label and an editor in one row of the editor.
        /// </summary>
        public abstract class Campo
        {
            internal GestorClase Gestor;
            internal Type Tipo;
            internal bool Marcado;
            internal bool Actualizando;
            internal Label ControlEtiqueta;
            internal Control Editor;
            internal CheckBox ControlMarca;
            protected object _Valor;
            string _Etiqueta;
            string _TextoAyuda;
            string _Error;
            bool _Visible = true;

            public string Nombre { get; set; }

            public string Etiqueta
            {
                get { return _Etiqueta; }
                set
                {
                    _Etiqueta = value;
                    if (ControlEtiqueta != null)
                        ControlEtiqueta.Text = TextoEtiqueta;
                }
            }

            public string TextoAyuda
            {
                get { return _TextoAyuda; }
                set
                {
                    _TextoAyuda = value;
                    Gestor?.MostrarAyuda(this);
                }
            }

            public virtual object Valor
            {
                get { return _Valor; }
                set
                {
                    _Valor = value;
                    MostrarValorEnControl();
                }
            }

            public string Error
            {
                get { return _Error; }
                set
                {
                    _Error = value;
                    Gestor?.MostrarError(this);
                }
            }

            public bool EnOrigenDatos { get; set; }

            public bool Obligatorio { get; set; }

            public int SeparacionVertical { get; set; }

            public object Tag { get; set; }

            public bool Visible
            {
                get { return _Visible; }
                set
                {
                    _Visible = value;
                    Gestor?.Redibujar();
                }
            }

            internal virtual string TextoEtiqueta
            {
                get { return Etiqueta ?? Nombre ?? ""; }
            }

            /// <summary>Whether the field gets a box in the check column.</summary>
            internal virtual bool Marcable
            {
                get { return true; }
            }

            internal virtual bool EstaVacio
            {
                get { return _Valor == null || (_Valor is string s && s.Trim() == ""); }
            }

            /// <summary>Type-specific error of the current value, or null.</summary>
            internal virtual string ValidarValor()
            {
                return null;
            }

            internal virtual Control CrearEditor()
            {
                return null;
            }

            internal virtual void MostrarValor()
            {
            }

            internal void MostrarValorEnControl()
            {
                if (Editor == null)
                    return;
                Actualizando = true;
                try
                {
                    MostrarValor();
                }
                finally
                {
                    Actualizando = false;
                }
            }

            internal void CambiadoPorUsuario()
            {
                if (Actualizando)
                    return;
                if (_Error != null)
                    Error = null;
                Gestor?.AlCambiarValor(this);
            }

            internal void QuitarControles()
            {
                ControlEtiqueta = null;
                Editor = null;
                ControlMarca = null;
            }

            /// <summary>Creates the row's controls at (x, y) and returns the row height.</summary>
            internal virtual int Colocar(GestorClase g, Control panel, int x, int y)
            {
                if (g.MostrarColumnaChecks)
                {
                    if (Marcable)
                    {
                        ControlMarca = new CheckBox();
                        ControlMarca.Location = new Point(x + 2, y + 3);
                        ControlMarca.Size = new Size(16, 16);
                        ControlMarca.Checked = Marcado;
                        ControlMarca.CheckedChanged += (s, e) => Marcado = ((CheckBox)s).Checked;
                        panel.Controls.Add(ControlMarca);
                    }
                    x += AnchoMarca;
                }
                ControlEtiqueta = new Label();
                ControlEtiqueta.Text = TextoEtiqueta;
                ControlEtiqueta.AutoEllipsis = true;
                ControlEtiqueta.Location = new Point(x, y + 4);
                ControlEtiqueta.Size = new Size(AnchoEtiqueta - 4, 17);
                panel.Controls.Add(ControlEtiqueta);
                int alto = 23;
                Editor = CrearEditor();
                if (Editor != null)
                {
                    Editor.Location = new Point(x + AnchoEtiqueta, y);
                    Editor.Width = AnchoEditor;
                    Editor.Enabled = !g.SoloLectura;
                    panel.Controls.Add(Editor);
                    alto = Math.Max(alto, Editor.Height);
                }
                return alto;
            }
        }

        /// <summary>Single or multi-line text.</summary>
        public class CampoTexto : Campo
        {
            object _ValorInicial;

            public char SeparadorMAC { get; set; }

            /// <summary>Maximum length (0: no limit).</summary>
            public int Tamano { get; set; }

            public int Altura { get; set; }

            public bool MultiLinea { get; set; }

            public object ValorInicial
            {
                get { return _ValorInicial; }
                set
                {
                    _ValorInicial = value;
                    if (_Valor == null)
                        _Valor = value;
                }
            }

            internal override Control CrearEditor()
            {
                TextBox t = new TextBox();
                t.MaxLength = Tamano > 0 ? Tamano : 32767;
                if (MultiLinea)
                {
                    t.Multiline = true;
                    t.ScrollBars = ScrollBars.Vertical;
                    t.Height = Altura > 0 ? Altura : 60;
                }
                t.TextChanged += (s, e) =>
                {
                    if (Actualizando)
                        return;
                    _Valor = t.Text;
                    CambiadoPorUsuario();
                };
                return t;
            }

            internal override void MostrarValor()
            {
                Editor.Text = Convert.ToString(_Valor, CultureInfo.CurrentCulture) ?? "";
            }
        }

        /// <summary>Number typed as text; the value has the bound property's type (int or decimal otherwise).</summary>
        public class CampoNumero : Campo
        {
            object _ValorInicial;
            bool _TextoInvalido;

            public decimal? Maximo { get; set; }

            public decimal? Minimo { get; set; }

            public char SeparadorMAC { get; set; }

            public object ValorInicial
            {
                get { return _ValorInicial; }
                set
                {
                    _ValorInicial = value;
                    if (_Valor == null)
                        _Valor = value;
                }
            }

            public override object Valor
            {
                get { return base.Valor; }
                set
                {
                    _TextoInvalido = false;
                    base.Valor = value;
                }
            }

            internal override Control CrearEditor()
            {
                TextBox t = new TextBox();
                t.TextAlign = HorizontalAlignment.Right;
                t.TextChanged += (s, e) =>
                {
                    if (Actualizando)
                        return;
                    LeerTexto(t.Text);
                    CambiadoPorUsuario();
                };
                return t;
            }

            void LeerTexto(string texto)
            {
                _TextoInvalido = false;
                texto = texto.Trim();
                if (texto == "")
                {
                    _Valor = null;
                    return;
                }
                decimal d;
                if (!decimal.TryParse(texto, NumberStyles.Number, CultureInfo.CurrentCulture, out d))
                {
                    _TextoInvalido = true;
                    _Valor = null;
                    return;
                }
                Type u = Tipo == null ? null : (Nullable.GetUnderlyingType(Tipo) ?? Tipo);
                try
                {
                    if (u != null)
                        _Valor = Convert.ChangeType(d, u, CultureInfo.CurrentCulture);
                    else if (d == decimal.Truncate(d) && d >= int.MinValue && d <= int.MaxValue)
                        _Valor = (int)d;
                    else
                        _Valor = d;
                }
                catch (OverflowException)
                {
                    _TextoInvalido = true;
                    _Valor = null;
                }
            }

            internal override void MostrarValor()
            {
                Editor.Text = Convert.ToString(_Valor, CultureInfo.CurrentCulture) ?? "";
            }

            internal override string ValidarValor()
            {
                if (_TextoInvalido)
                    return "El valor no es un número válido";
                if (_Valor == null)
                {
                    if (Tipo != null && Tipo.IsValueType && Nullable.GetUnderlyingType(Tipo) == null)
                        return "Este campo es obligatorio";
                    return null;
                }
                decimal v;
                try
                {
                    v = Convert.ToDecimal(_Valor, CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                    return "El valor no es un número válido";
                }
                if (Minimo.HasValue && v < Minimo.Value)
                    return "El valor mínimo es " + Minimo.Value;
                if (Maximo.HasValue && v > Maximo.Value)
                    return "El valor máximo es " + Maximo.Value;
                return null;
            }
        }

        /// <summary>Yes/no box; the value is a bool.</summary>
        public class CampoCheck : Campo
        {
            readonly string _TextoCheck;

            public CampoCheck()
            {
            }

            public CampoCheck(string etiqueta, string nombre, string textoAyuda, bool enOrigenDatos, string textoCheck)
            {
                Etiqueta = etiqueta;
                Nombre = nombre;
                TextoAyuda = textoAyuda;
                EnOrigenDatos = enOrigenDatos;
                _TextoCheck = textoCheck;
            }

            public override object Valor
            {
                get { return _Valor ?? false; }
                set { base.Valor = value; }
            }

            internal override bool EstaVacio
            {
                get { return false; }
            }

            internal override Control CrearEditor()
            {
                CheckBox c = new CheckBox();
                c.Text = _TextoCheck ?? "";
                c.CheckedChanged += (s, e) =>
                {
                    if (Actualizando)
                        return;
                    _Valor = c.Checked;
                    CambiadoPorUsuario();
                };
                return c;
            }

            internal override void MostrarValor()
            {
                ((CheckBox)Editor).Checked = _Valor is bool b && b;
            }
        }

        /// <summary>
        /// Drop-down list. The value is the selected item's ValueMember (the item itself when empty);
        /// an empty first entry stands for null ("any").
        /// </summary>
        public class CampoCombo : Campo
        {
            object _Origen;

            public CampoCombo()
            {
                DisplayMember = "";
                ValueMember = "";
            }

            public CampoCombo(string etiqueta, string nombre, string textoAyuda, object origen, string displayMember, string valueMember, bool enOrigenDatos)
            {
                Etiqueta = etiqueta;
                Nombre = nombre;
                TextoAyuda = textoAyuda;
                EnOrigenDatos = enOrigenDatos;
                _Origen = origen;
                DisplayMember = displayMember ?? "";
                ValueMember = valueMember ?? "";
            }

            public string DisplayMember { get; set; }

            public string ValueMember { get; set; }

            public void SetDataSource(object origen, string displayMember, string valueMember)
            {
                _Origen = origen;
                DisplayMember = displayMember ?? "";
                ValueMember = valueMember ?? "";
                if (Editor != null)
                {
                    Actualizando = true;
                    try
                    {
                        Rellenar((ComboBox)Editor);
                        MostrarValor();
                    }
                    finally
                    {
                        Actualizando = false;
                    }
                }
            }

            bool PermiteNulo
            {
                get { return Tipo == null || !Tipo.IsValueType || Nullable.GetUnderlyingType(Tipo) != null; }
            }

            static object LeerMiembro(object elemento, string miembro)
            {
                if (elemento == null || string.IsNullOrEmpty(miembro))
                    return elemento;
                PropertyInfo p = elemento.GetType().GetProperty(miembro);
                return p == null ? elemento : p.GetValue(elemento, null);
            }

            void Rellenar(ComboBox c)
            {
                c.Items.Clear();
                if (PermiteNulo)
                    c.Items.Add(new ParCombo("", null));
                if (_Origen is IEnumerable lista)
                {
                    foreach (object o in lista)
                        c.Items.Add(new ParCombo(Convert.ToString(LeerMiembro(o, DisplayMember), CultureInfo.CurrentCulture), LeerMiembro(o, ValueMember)));
                }
            }

            internal override Control CrearEditor()
            {
                ComboBox c = new ComboBox();
                c.DropDownStyle = ComboBoxStyle.DropDownList;
                Rellenar(c);
                c.SelectedIndexChanged += (s, e) =>
                {
                    if (Actualizando)
                        return;
                    _Valor = (c.SelectedItem as ParCombo)?.Valor;
                    CambiadoPorUsuario();
                };
                return c;
            }

            internal override void MostrarValor()
            {
                ComboBox c = (ComboBox)Editor;
                int indice = -1;
                for (int i = 0; i < c.Items.Count; i++)
                {
                    if (ValoresIguales(((ParCombo)c.Items[i]).Valor, _Valor))
                    {
                        indice = i;
                        break;
                    }
                }
                if (indice == -1 && PermiteNulo && c.Items.Count > 0)
                    indice = 0;
                c.SelectedIndex = indice;
            }
        }

        /// <summary>Button; the value (e.g. a chosen id) is kept but not shown, TextoBoton is.</summary>
        public class CampoBoton : Campo
        {
            string _TextoBoton;

            public CampoBoton()
            {
            }

            public CampoBoton(string etiqueta)
            {
                Etiqueta = etiqueta;
            }

            public event Delegate_BotonClick Click;

            public string TextoBoton
            {
                get { return _TextoBoton; }
                set
                {
                    _TextoBoton = value;
                    if (Editor != null)
                        Editor.Text = value ?? "";
                }
            }

            public bool CentrarTexto { get; set; }

            internal override bool Marcable
            {
                get { return false; }
            }

            /// <summary>Raises the field's Click and the editor's BotonClick, as a press of the button does.</summary>
            internal void Pulsar(EventArgs e)
            {
                Click?.Invoke(Gestor, this, e);
                Gestor?.AlPulsarBoton(this, e);
            }

            internal override Control CrearEditor()
            {
                Button b = new Button();
                b.Text = _TextoBoton ?? "";
                b.TextAlign = CentrarTexto ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
                b.Height = 23;
                b.Click += (s, e) => Pulsar(e);
                return b;
            }
        }

        /// <summary>Label-only field; it shows its value only when MostrarCampoValor.</summary>
        public class CampoEtiqueta : Campo
        {
            public bool MostrarCampoValor { get; set; } = true;

            internal override Control CrearEditor()
            {
                if (!MostrarCampoValor)
                    return null;
                Label l = new Label();
                l.AutoEllipsis = true;
                l.Height = 20;
                l.TextAlign = ContentAlignment.MiddleLeft;
                return l;
            }

            internal override void MostrarValor()
            {
                Editor.Text = Convert.ToString(_Valor, CultureInfo.CurrentCulture) ?? "";
            }
        }

        /// <summary>Heading; also the header of each category.</summary>
        public class CampoRotulo : Campo
        {
            internal override bool Marcable
            {
                get { return false; }
            }

            internal override int Colocar(GestorClase g, Control panel, int x, int y)
            {
                ControlEtiqueta = new Label();
                ControlEtiqueta.Text = TextoEtiqueta;
                ControlEtiqueta.Font = new Font(g.Font, FontStyle.Bold);
                ControlEtiqueta.Location = new Point(x, y + 4);
                ControlEtiqueta.Size = new Size(g.AnchoColumna - AnchoError, 18);
                ControlEtiqueta.BorderStyle = BorderStyle.None;
                panel.Controls.Add(ControlEtiqueta);
                return 23;
            }
        }

        /// <summary>Starts a new column.</summary>
        public class CampoSaltoColumna : Campo
        {
            internal override bool Marcable
            {
                get { return false; }
            }
        }

        /// <summary>
        /// List of configuration objects (List&lt;T&gt;): items of T's concrete classes can be added, edited in
        /// a modal editor and removed. The value is a working copy; LeerDatosDeControles copies it back.
        /// </summary>
        public class CampoLista : Campo
        {
            List<object> _Elementos = new List<object>();
            ListBox _Lista;
            ComboBox _Tipos;

            internal CampoLista(Type tipoElemento)
            {
                TipoElemento = tipoElemento;
            }

            public Type TipoElemento { get; }

            /// <summary>Concrete classes whose items can be added.</summary>
            public List<Type> TiposElemento
            {
                get { return PGObjetoSerializableXML.TiposDerivados(TipoElemento).OrderBy(x => TextoTipo(x)).ToList(); }
            }

            public override object Valor
            {
                get { return _Elementos; }
                set
                {
                    _Elementos = value is IEnumerable e && !(value is string) ? e.Cast<object>().ToList() : new List<object>();
                    MostrarValorEnControl();
                }
            }

            internal override bool Marcable
            {
                get { return false; }
            }

            internal override bool EstaVacio
            {
                get { return _Elementos.Count == 0; }
            }

            /// <summary>Adds a new item of the given class once it has been edited and accepted.</summary>
            public bool Añadir(Type tipo)
            {
                object nuevo = Activator.CreateInstance(tipo);
                if (!EditarElemento(nuevo))
                    return false;
                _Elementos.Add(nuevo);
                Cambiado();
                return true;
            }

            /// <summary>Edits a copy of the item; the copy replaces it when accepted.</summary>
            public bool Editar(int indice)
            {
                object copia = Clonar(_Elementos[indice]);
                if (!EditarElemento(copia))
                    return false;
                _Elementos[indice] = copia;
                Cambiado();
                return true;
            }

            public void Eliminar(int indice)
            {
                _Elementos.RemoveAt(indice);
                Cambiado();
            }

            // As the host's list editor, a change goes straight into the bound object's list (the
            // window may read it before LeerDatosDeControles) and counts as modified data.
            void Cambiado()
            {
                MostrarValorEnControl();
                object objeto = Gestor?.OrigenDatos?.Objeto;
                PropertyInfo p = objeto == null || !EnOrigenDatos ? null : Propiedad(objeto, Nombre);
                if (p != null && Escribir(objeto, p, p.GetValue(objeto, null)))
                    Gestor.DatosModificados = true;
                CambiadoPorUsuario();
            }

            static object Clonar(object elemento)
            {
                if (elemento is PGObjetoSerializableXML o)
                {
                    try
                    {
                        return PGObjetoSerializableXML.Deserializar(elemento.GetType(), o.Serializar());
                    }
                    catch (Exception)
                    {
                    }
                }
                return elemento;
            }

            bool EditarElemento(object elemento)
            {
                if (EditarElementoLista != null)
                    return EditarElementoLista(elemento);
                using (FormularioElemento f = new FormularioElemento(TextoTipo(elemento.GetType()), elemento))
                {
                    if (f.SinCampos)
                        return true;
                    return f.ShowDialog(Gestor?.FindForm()) == DialogResult.OK;
                }
            }

            static string TextoTipo(Type t)
            {
                var a = (System.ComponentModel.DisplayNameAttribute)Attribute.GetCustomAttribute(t, typeof(System.ComponentModel.DisplayNameAttribute));
                return a != null ? a.DisplayName : t.Name;
            }

            static string TextoElemento(object o)
            {
                MethodInfo m = o.GetType().GetMethod("ToString", Type.EmptyTypes);
                if (m != null && m.DeclaringType != typeof(object))
                    return o.ToString();
                return TextoTipo(o.GetType());
            }

            /// <summary>Copies the working list into the bound property; true when it differed.</summary>
            internal bool Escribir(object objeto, PropertyInfo p, object actual)
            {
                IList destino = actual as IList;
                bool distinto = destino == null || destino.Count != _Elementos.Count;
                for (int i = 0; !distinto && i < _Elementos.Count; i++)
                    distinto = !ReferenceEquals(destino[i], _Elementos[i]);
                if (!distinto)
                    return false;
                bool nueva = destino == null;
                if (nueva)
                {
                    if (!p.CanWrite)
                        return false;
                    destino = (IList)Activator.CreateInstance(p.PropertyType);
                }
                else
                    destino.Clear();
                foreach (object o in _Elementos)
                    destino.Add(o);
                if (nueva)
                    p.SetValue(objeto, destino, null);
                return true;
            }

            internal override int Colocar(GestorClase g, Control panel, int x, int y)
            {
                if (g.MostrarColumnaChecks)
                    x += AnchoMarca;
                int ancho = AnchoEtiqueta + AnchoEditor;
                ControlEtiqueta = new Label();
                ControlEtiqueta.Text = TextoEtiqueta;
                ControlEtiqueta.Location = new Point(x, y + 2);
                ControlEtiqueta.Size = new Size(ancho, 17);
                panel.Controls.Add(ControlEtiqueta);

                _Lista = new ListBox();
                _Lista.IntegralHeight = false;
                _Lista.Location = new Point(x, y + 20);
                _Lista.Size = new Size(ancho, 82);
                _Lista.DoubleClick += (s, e) =>
                {
                    if (_Lista.SelectedIndex >= 0)
                        Editar(_Lista.SelectedIndex);
                };
                panel.Controls.Add(_Lista);
                Editor = _Lista;

                const int anchoBoton = 70;
                _Tipos = new ComboBox();
                _Tipos.DropDownStyle = ComboBoxStyle.DropDownList;
                _Tipos.Location = new Point(x, y + 106);
                _Tipos.Width = ancho - 3 * (anchoBoton + 3);
                foreach (Type t in TiposElemento)
                    _Tipos.Items.Add(new ParCombo(TextoTipo(t), t));
                if (_Tipos.Items.Count > 0)
                    _Tipos.SelectedIndex = 0;
                panel.Controls.Add(_Tipos);

                string[] textos = { "Añadir", "Editar", "Eliminar" };
                for (int i = 0; i < textos.Length; i++)
                {
                    Button b = new Button();
                    b.Text = textos[i];
                    b.Location = new Point(x + _Tipos.Width + 3 + i * (anchoBoton + 3), y + 105);
                    b.Size = new Size(anchoBoton, 23);
                    b.Enabled = !g.SoloLectura;
                    int accion = i;
                    b.Click += (s, e) => Accion(accion);
                    panel.Controls.Add(b);
                }
                _Tipos.Enabled = !g.SoloLectura;
                return 130;
            }

            void Accion(int accion)
            {
                if (accion == 0)
                {
                    if (_Tipos.SelectedItem is ParCombo p)
                        Añadir((Type)p.Valor);
                }
                else if (_Lista.SelectedIndex >= 0)
                {
                    if (accion == 1)
                        Editar(_Lista.SelectedIndex);
                    else
                        Eliminar(_Lista.SelectedIndex);
                }
            }

            internal override void MostrarValor()
            {
                _Lista.Items.Clear();
                foreach (object o in _Elementos)
                    _Lista.Items.Add(TextoElemento(o));
            }
        }

        /// <summary>Plain modal editor of one list item (a nested GestorClase plus Aceptar/Cancelar).</summary>
        class FormularioElemento : Form
        {
            readonly GestorClase _GC;

            public FormularioElemento(string titulo, object elemento)
            {
                Text = titulo;
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterParent;
                MinimizeBox = false;
                MaximizeBox = false;
                ShowInTaskbar = false;

                _GC = new GestorClase();
                _GC.SuspenderRepintado = true;
                _GC.OrigenDatos = new OrigenDatos_Objeto(elemento.GetType(), elemento);
                _GC.RegenerarConfiguracionDefecto();
                _GC.SuspenderRepintado = false;
                _GC.EscribirDatosEnControles();
                SinCampos = _GC.Configuracion.Count == 0;

                FlowLayoutPanel botones = new FlowLayoutPanel();
                botones.FlowDirection = FlowDirection.RightToLeft;
                botones.Dock = DockStyle.Bottom;
                botones.Height = 32;
                Button cancelar = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel };
                Button aceptar = new Button { Text = "Aceptar" };
                aceptar.Click += (s, e) => Aceptar();
                botones.Controls.Add(cancelar);
                botones.Controls.Add(aceptar);
                AcceptButton = aceptar;
                CancelButton = cancelar;

                ClientSize = new Size(_GC.Width, _GC.Height + botones.Height);
                _GC.Dock = DockStyle.Fill;
                Controls.Add(_GC);
                Controls.Add(botones);
            }

            public bool SinCampos { get; }

            void Aceptar()
            {
                if (!_GC.ValidarCampos())
                    return;
                try
                {
                    _GC.LeerDatosDeControles();
                }
                catch (ArgumentException ex) when (ex.ParamName != null && _GC.Buscar(ex.ParamName) != null)
                {
                    _GC.Buscar(ex.ParamName).Error = ex.Message;
                    return;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Text);
                    return;
                }
                DialogResult = DialogResult.OK;
            }
        }
    }
}
