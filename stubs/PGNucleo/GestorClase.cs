// Stand-in for the host's UI framework (PGNucleo): GestorClase, the host's reflective field editor.
// A scrolling panel with one row per field (label + editor), bold rows for headings/categories and new
// columns at CampoSaltoColumna. Fields come from the designer (Configuracion.Add) or from the bound
// object's public properties (RegenerarConfiguracionDefecto); values move between fields and the bound
// object's properties by field name (EscribirDatosEnControles / LeerDatosDeControles).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace PGNucleo
{
    public partial class GestorClase : UserControl, ISupportInitialize
    {
        internal const int AnchoMarca = 20;
        internal const int AnchoEtiqueta = 170;
        internal const int AnchoEditor = 220;
        internal const int AnchoError = 24;
        const int Margen = 4;
        const int AltoMaximo = 600;

        /// <summary>
        /// Test hook: when set, list items are edited by this function (return true to accept)
        /// instead of the modal item editor.
        /// </summary>
        public static Func<object, bool> EditarElementoLista;

        readonly Label _Cabecera;
        readonly Panel _Panel;
        internal readonly ToolTip Ayuda;
        internal readonly ErrorProvider Errores;
        bool _Inicializando;
        bool _SuspenderRepintado;
        bool _MostrarCabecera = true;
        bool _MostrarColumnaChecks;
        bool _SoloLectura;
        string _TextoCabecera;
        int _SeparacionCabecera = 13;

        public GestorClase()
        {
            Configuracion = new ListaCampos(this);
            SeparacionVertical = 3;
            _Panel = new Panel();
            _Panel.Dock = DockStyle.Fill;
            _Panel.AutoScroll = true;
            _Cabecera = new Label();
            _Cabecera.Dock = DockStyle.Top;
            _Cabecera.Font = new Font(Font, FontStyle.Bold);
            _Cabecera.Visible = false;
            Controls.Add(_Panel);
            Controls.Add(_Cabecera);
            Ayuda = new ToolTip();
            Errores = new ErrorProvider();
            Errores.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public event Delegate_BotonClick BotonClick;

        public event Delegate_ValorCambiado ValorCambiado;

        public ListaCampos Configuracion { get; }

        public OrigenDatos_Objeto OrigenDatos { get; set; }

        /// <summary>True once LeerDatosDeControles changed a property since the last EscribirDatosEnControles.</summary>
        public bool DatosModificados { get; private set; }

        /// <summary>The field with that name; an unknown name throws.</summary>
        public Campo this[string nombre]
        {
            get
            {
                Campo c = Buscar(nombre);
                if (c == null)
                    throw new KeyNotFoundException("No existe el campo '" + nombre + "'");
                return c;
            }
        }

        public string TextoCabecera
        {
            get { return _TextoCabecera; }
            set
            {
                _TextoCabecera = value;
                Redibujar();
            }
        }

        public Image ImagenCabecera { get; set; }

        public bool MostrarCabecera
        {
            get { return _MostrarCabecera; }
            set
            {
                _MostrarCabecera = value;
                Redibujar();
            }
        }

        public bool MostrarColumnaChecks
        {
            get { return _MostrarColumnaChecks; }
            set
            {
                _MostrarColumnaChecks = value;
                Redibujar();
            }
        }

        public int SeparacionCabecera
        {
            get { return _SeparacionCabecera; }
            set
            {
                _SeparacionCabecera = value;
                Redibujar();
            }
        }

        public int SeparacionVertical { get; set; }

        public bool SoloLectura
        {
            get { return _SoloLectura; }
            set
            {
                _SoloLectura = value;
                Redibujar();
            }
        }

        /// <summary>While true, field changes do not redraw; setting it back to false redraws once.</summary>
        public bool SuspenderRepintado
        {
            get { return _SuspenderRepintado; }
            set
            {
                _SuspenderRepintado = value;
                Redibujar();
            }
        }

        internal int AnchoColumna
        {
            get { return (MostrarColumnaChecks ? AnchoMarca : 0) + AnchoEtiqueta + AnchoEditor + AnchoError; }
        }

        public void BeginInit()
        {
            _Inicializando = true;
        }

        public void EndInit()
        {
            _Inicializando = false;
            Redibujar();
        }

        internal Campo Buscar(string nombre)
        {
            if (nombre == null)
                return null;
            return Configuracion.FirstOrDefault(x => x.Nombre == nombre);
        }

        /// <summary>
        /// Replaces the fields with one per public property of the bound type, grouped by Category (one
        /// CampoRotulo named after each category, categories in name order, uncategorised first).
        /// </summary>
        public void RegenerarConfiguracionDefecto()
        {
            bool suspendido = _SuspenderRepintado;
            _SuspenderRepintado = true;
            Configuracion.Clear();
            Type tipo = OrigenDatos?.Tipo;
            if (tipo != null)
            {
                List<KeyValuePair<string, Campo>> campos = new List<KeyValuePair<string, Campo>>();
                foreach (PropertyInfo p in tipo.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (p.GetIndexParameters().Length > 0 || p.GetGetMethod() == null)
                        continue;
                    BrowsableAttribute b = (BrowsableAttribute)Attribute.GetCustomAttribute(p, typeof(BrowsableAttribute));
                    if (b != null && !b.Browsable)
                        continue;
                    Campo c = CrearCampo(p);
                    if (c == null)
                        continue;
                    DisplayNameAttribute dn = (DisplayNameAttribute)Attribute.GetCustomAttribute(p, typeof(DisplayNameAttribute));
                    DescriptionAttribute de = (DescriptionAttribute)Attribute.GetCustomAttribute(p, typeof(DescriptionAttribute));
                    CategoryAttribute ca = (CategoryAttribute)Attribute.GetCustomAttribute(p, typeof(CategoryAttribute));
                    c.Nombre = p.Name;
                    c.Etiqueta = dn != null && !string.IsNullOrEmpty(dn.DisplayName) ? dn.DisplayName : p.Name;
                    c.TextoAyuda = de?.Description;
                    c.EnOrigenDatos = true;
                    c.Tipo = p.PropertyType;
                    c.SeparacionVertical = SeparacionVertical;
                    campos.Add(new KeyValuePair<string, Campo>(ca?.Category ?? "", c));
                }
                foreach (var grupo in campos.GroupBy(x => x.Key).OrderBy(x => x.Key, StringComparer.Ordinal))
                {
                    if (grupo.Key != "")
                    {
                        CampoRotulo r = new CampoRotulo();
                        r.Nombre = grupo.Key;
                        r.Etiqueta = grupo.Key.TrimStart('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
                        r.SeparacionVertical = SeparacionVertical;
                        Configuracion.Add(r);
                    }
                    foreach (var c in grupo)
                        Configuracion.Add(c.Value);
                }
            }
            _SuspenderRepintado = suspendido;
            Redibujar();
        }

        static Campo CrearCampo(PropertyInfo p)
        {
            Type t = p.PropertyType;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (typeof(IList).IsAssignableFrom(t) && !t.IsArray && t.IsGenericType && t.GetGenericArguments().Length == 1)
            {
                Type e = t.GetGenericArguments()[0];
                if (e.IsClass && e != typeof(string))
                    return new CampoLista(e);
                return null;
            }
            if (!p.CanWrite || p.GetSetMethod() == null)
                return null;
            if (u == typeof(string))
                return new CampoTexto();
            if (u == typeof(bool))
                return new CampoCheck();
            if (u.IsEnum)
            {
                CampoCombo c = new CampoCombo();
                c.SetDataSource(Enum.GetValues(u).Cast<Enum>().Select(x => new ParCombo(x.ToStringTrans(), x)).ToList(), "Texto", "Valor");
                return c;
            }
            switch (Type.GetTypeCode(u))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return new CampoNumero();
            }
            if (TypeDescriptor.GetConverter(u).CanConvertFrom(typeof(string)))
                return new CampoTexto();
            return null;
        }

        /// <summary>Removes the headings that have no field under them.</summary>
        public void EliminarCategoriasVacias()
        {
            bool suspendido = _SuspenderRepintado;
            _SuspenderRepintado = true;
            for (int i = Configuracion.Count - 1; i >= 0; i--)
            {
                if (!(Configuracion[i] is CampoRotulo))
                    continue;
                int j = i + 1;
                while (j < Configuracion.Count && Configuracion[j] is CampoSaltoColumna)
                    j++;
                if (j == Configuracion.Count || Configuracion[j] is CampoRotulo)
                    Configuracion.RemoveAt(i);
            }
            _SuspenderRepintado = suspendido;
            Redibujar();
        }

        static PropertyInfo Propiedad(object objeto, string nombre)
        {
            return objeto.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == nombre && x.GetIndexParameters().Length == 0);
        }

        /// <summary>Copies the bound object's properties into the EnOrigenDatos fields of the same name.</summary>
        public void EscribirDatosEnControles()
        {
            DatosModificados = false;
            object objeto = OrigenDatos?.Objeto;
            if (objeto == null)
                return;
            foreach (Campo c in Configuracion)
            {
                if (!c.EnOrigenDatos || string.IsNullOrEmpty(c.Nombre))
                    continue;
                PropertyInfo p = Propiedad(objeto, c.Nombre);
                if (p == null || p.GetGetMethod() == null)
                    continue;
                c.Valor = p.GetValue(objeto, null);
            }
        }

        /// <summary>
        /// Copies the EnOrigenDatos fields into the bound object's properties. Exceptions of the
        /// property setters (e.g. ArgumentOutOfRangeException) reach the caller unwrapped.
        /// </summary>
        public void LeerDatosDeControles()
        {
            object objeto = OrigenDatos?.Objeto;
            if (objeto == null)
                return;
            foreach (Campo c in Configuracion)
            {
                if (!c.EnOrigenDatos || string.IsNullOrEmpty(c.Nombre))
                    continue;
                PropertyInfo p = Propiedad(objeto, c.Nombre);
                if (p == null || p.GetGetMethod() == null)
                    continue;
                object actual = p.GetValue(objeto, null);
                try
                {
                    if (c is CampoLista lista)
                    {
                        if (lista.Escribir(objeto, p, actual))
                            DatosModificados = true;
                        continue;
                    }
                    if (!p.CanWrite)
                        continue;
                    object nuevo;
                    try
                    {
                        if (!Convertir(c.Valor, p.PropertyType, out nuevo))
                            continue;
                    }
                    catch (Exception ex) when (!(ex is TargetInvocationException))
                    {
                        throw new ArgumentOutOfRangeException(c.Nombre, c.Valor, "Valor no válido: " + ex.Message);
                    }
                    if (ValoresIguales(actual, nuevo))
                        continue;
                    p.SetValue(objeto, nuevo, null);
                    DatosModificados = true;
                }
                catch (TargetInvocationException ex) when (ex.InnerException != null)
                {
                    ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
        }

        /// <summary>Converts a field value to a property type; false when it cannot be stored (null into a value type).</summary>
        static bool Convertir(object valor, Type tipo, out object resultado)
        {
            resultado = null;
            Type u = Nullable.GetUnderlyingType(tipo) ?? tipo;
            if (valor == null || (valor is string s0 && s0 == "" && u != typeof(string)))
                return !tipo.IsValueType || u != tipo;
            if (tipo.IsInstanceOfType(valor) || u.IsInstanceOfType(valor))
                resultado = valor;
            else if (u == typeof(string))
                resultado = Convert.ToString(valor, CultureInfo.CurrentCulture);
            else if (valor is string s)
                resultado = TypeDescriptor.GetConverter(u).ConvertFromString(s);
            else if (u.IsEnum)
                resultado = Enum.ToObject(u, Convert.ChangeType(valor, Enum.GetUnderlyingType(u), CultureInfo.InvariantCulture));
            else
                resultado = Convert.ChangeType(valor, u, CultureInfo.CurrentCulture);
            return true;
        }

        /// <summary>Equality of field values: null equals "", and numbers/enums compare by value.</summary>
        internal static bool ValoresIguales(object a, object b)
        {
            if (Equals(a, b))
                return true;
            if ((a == null || "".Equals(a)) && (b == null || "".Equals(b)))
                return true;
            if (a == null || b == null || a is string || b is string || !(a is IConvertible) || !(b is IConvertible))
                return false;
            try
            {
                return Convert.ToDecimal(a, CultureInfo.InvariantCulture) == Convert.ToDecimal(b, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Checks Obligatorio, number format and Minimo/Maximo of the visible fields; sets and shows Campo.Error.</summary>
        public bool ValidarCampos()
        {
            bool correcto = true;
            foreach (Campo c in Configuracion)
            {
                string error = null;
                if (c.Visible)
                {
                    error = c.ValidarValor();
                    if (error == null && c.Obligatorio && c.EstaVacio)
                        error = "Este campo es obligatorio";
                }
                c.Error = error;
                if (error != null)
                    correcto = false;
            }
            return correcto;
        }

        /// <summary>Sets the check-column box of a field (ignored for unknown names).</summary>
        public void Marcar(string nombre, bool marcar)
        {
            Campo c = Buscar(nombre);
            if (c == null || !c.Marcable)
                return;
            c.Marcado = marcar;
            if (c.ControlMarca != null)
                c.ControlMarca.Checked = marcar;
        }

        /// <summary>Whether the field's check-column box is set (false for unknown names and fields without box).</summary>
        public bool EstaMarcado(string nombre)
        {
            Campo c = Buscar(nombre);
            return c != null && c.Marcable && c.Marcado;
        }

        internal void AlCambiarValor(Campo campo)
        {
            ValorCambiado?.Invoke(this, campo, EventArgs.Empty);
        }

        internal void AlPulsarBoton(CampoBoton campo, EventArgs e)
        {
            BotonClick?.Invoke(this, campo, e);
        }

        internal void MostrarAyuda(Campo c)
        {
            if (c.ControlEtiqueta != null)
                Ayuda.SetToolTip(c.ControlEtiqueta, c.TextoAyuda);
            if (c.Editor != null)
                Ayuda.SetToolTip(c.Editor, c.TextoAyuda);
        }

        internal void MostrarError(Campo c)
        {
            Control control = c.Editor ?? c.ControlEtiqueta;
            if (control != null)
                Errores.SetError(control, c.Error ?? "");
        }

        /// <summary>Rebuilds the rows from Configuracion (not while initialising or suspended).</summary>
        internal void Redibujar()
        {
            if (_Inicializando || _SuspenderRepintado)
                return;
            _Cabecera.Text = TextoCabecera ?? "";
            // Its own flag: Visible reads false while the editor's window or category is hidden.
            bool cabecera = MostrarCabecera && !string.IsNullOrEmpty(TextoCabecera);
            _Cabecera.Visible = cabecera;
            _Cabecera.Height = _Cabecera.Font.Height + 4 + Math.Max(0, SeparacionCabecera - 4);

            _Panel.SuspendLayout();
            Errores.Clear();
            Ayuda.RemoveAll();
            while (_Panel.Controls.Count > 0)
                _Panel.Controls[0].Dispose();
            _Panel.AutoScrollPosition = new Point(0, 0);

            int x = Margen;
            int y = Margen;
            int alto = 0;
            int columnas = 1;
            foreach (Campo c in Configuracion)
            {
                c.QuitarControles();
                if (c is CampoSaltoColumna)
                {
                    alto = Math.Max(alto, y);
                    x += AnchoColumna;
                    y = Margen;
                    columnas++;
                    continue;
                }
                if (!c.Visible)
                    continue;
                int altoFila = c.Colocar(this, _Panel, x, y);
                y += altoFila + Math.Max(c.SeparacionVertical, SeparacionVertical);
                c.MostrarValorEnControl();
                MostrarAyuda(c);
                MostrarError(c);
            }
            alto = Math.Max(alto, y);
            _Panel.ResumeLayout();

            int altoTotal = alto + Margen + (cabecera ? _Cabecera.Height : 0);
            if (Dock == DockStyle.None || Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                Height = Math.Min(altoTotal, AltoMaximo);
            if (Dock == DockStyle.None)
                Width = Math.Max(Width, columnas * AnchoColumna + 2 * Margen + (altoTotal > AltoMaximo ? SystemInformation.VerticalScrollBarWidth : 0));
        }
    }
}
