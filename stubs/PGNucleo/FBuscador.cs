// Stand-in for the host program's client container (PGFContenedorCliente): the modal search dialog. One
// input per search field, a grid with the result columns, and the ids (CampoID) of the chosen rows as the
// result. It searches the rows of a PGConfigBuscadorDataTable; a PGConfigBuscadorSQL's query is SQL Server's
// own and needs the product's database, so for it the dialog says so and lists nothing. AlMostrar, when set
// (tests, tries), is called once the dialog is shown, so the caller can fill fields, pick rows and call
// Aceptar() or Cancelar().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BD;
using PGNucleo.Clases.Areas.PGBuscador;

namespace PGNucleo.PGFContenedorCliente
{
    public class FBuscador : Form
    {
        public const string MensajeSQL = "Esta búsqueda ejecuta una consulta SQL que necesita la base de datos SQL Server del producto; aquí no se ejecuta.";

        public static Action<FBuscador> AlMostrar;

        private class Opcion
        {
            public object Valor;
            public string Texto;

            public override string ToString()
            {
                return Texto;
            }
        }

        private readonly Dictionary<string, Control[]> _Entradas = new Dictionary<string, Control[]>();
        private readonly DataGridView _Rejilla;
        private readonly Label _Mensaje;

        public FBuscador(PGConfigBuscador config, bool variosElementos)
        {
            Config = config;
            Text = config.Titulo ?? "Buscar";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(760, 560);
            MinimizeBox = false;
            ShowInTaskbar = false;

            Label descripcion = new Label();
            descripcion.Dock = DockStyle.Top;
            descripcion.Height = 28;
            descripcion.Padding = new Padding(6);
            descripcion.Text = config.Descripcion ?? "";
            descripcion.Visible = !string.IsNullOrEmpty(config.Descripcion);

            TableLayoutPanel campos = new TableLayoutPanel();
            campos.Dock = DockStyle.Top;
            campos.AutoSize = true;
            campos.ColumnCount = 3;
            campos.Visible = config.BusquedaPorCamposVisible;
            foreach (PGCampoBusqueda campo in config.CamposBusqueda)
            {
                Label etiqueta = new Label();
                etiqueta.Text = campo.Titulo;
                etiqueta.AutoSize = true;
                etiqueta.Anchor = AnchorStyles.Left;
                Control[] entradas = CrearEntradas(campo);
                campos.Controls.Add(etiqueta);
                campos.Controls.Add(entradas[0]);
                if (entradas.Length > 1)
                    campos.Controls.Add(entradas[1]);
                else
                    campos.Controls.Add(new Label { AutoSize = true, Text = campo.Descripcion ?? "" });
                _Entradas[campo.Campo] = entradas;
            }

            _Mensaje = new Label();
            _Mensaje.Dock = DockStyle.Top;
            _Mensaje.Height = 36;
            _Mensaje.ForeColor = Color.DarkRed;
            _Mensaje.Padding = new Padding(6);
            _Mensaje.Visible = config is PGConfigBuscadorSQL;
            if (_Mensaje.Visible)
                _Mensaje.Text = MensajeSQL;

            _Rejilla = new DataGridView();
            _Rejilla.Dock = DockStyle.Fill;
            _Rejilla.AllowUserToAddRows = false;
            _Rejilla.AllowUserToDeleteRows = false;
            _Rejilla.ReadOnly = true;
            _Rejilla.RowHeadersVisible = false;
            _Rejilla.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _Rejilla.MultiSelect = variosElementos;
            _Rejilla.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (PGCampoResultado r in config.CamposResultado)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = r.Campo;
                col.HeaderText = r.Titulo;
                col.Visible = r.Visible;
                _Rejilla.Columns.Add(col);
            }
            _Rejilla.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Aceptar(); };

            FlowLayoutPanel botones = new FlowLayoutPanel();
            botones.Dock = DockStyle.Bottom;
            botones.Height = 36;
            botones.FlowDirection = FlowDirection.RightToLeft;
            Button cancelar = new Button { Text = "Cancelar" };
            cancelar.Click += (s, e) => Cancelar();
            Button aceptar = new Button { Text = "Aceptar" };
            aceptar.Click += (s, e) => Aceptar();
            Button buscar = new Button { Text = "Buscar" };
            buscar.Click += (s, e) => Buscar();
            botones.Controls.Add(cancelar);
            botones.Controls.Add(aceptar);
            botones.Controls.Add(buscar);
            CancelButton = cancelar;

            // The filling control first: docking lays out the last added control first.
            Controls.Add(_Rejilla);
            Controls.Add(_Mensaje);
            Controls.Add(campos);
            Controls.Add(descripcion);
            Controls.Add(botones);

            PGConfigBuscadorDataTable configTabla = config as PGConfigBuscadorDataTable;
            if (configTabla != null && configTabla.BuscarAlIniciar)
                Buscar();
        }

        public PGConfigBuscador Config { get; }

        // The ids chosen when accepted (empty when cancelled).
        public List<int> Seleccion { get; private set; } = new List<int>();

        public string Mensaje
        {
            get { return _Mensaje.Text; }
        }

        // The ids of the rows the grid lists now, in order.
        public List<int> IDsMostrados
        {
            get { return _Rejilla.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Tag).ToList(); }
        }

        internal static List<int> Mostrar(PGConfigBuscador config, bool variosElementos)
        {
            using (FBuscador f = new FBuscador(config, variosElementos))
            {
                if (f.ShowDialog() != DialogResult.OK)
                    return new List<int>();
                return f.Seleccion;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            AlMostrar?.Invoke(this);
        }

        private Control[] CrearEntradas(PGCampoBusqueda campo)
        {
            if (campo is PGCampoBusqueda_Cadena)
                return new Control[] { new TextBox { Width = 240, Text = ((PGCampoBusqueda_Cadena)campo).ValorInicial ?? "" } };
            if (campo is PGCampoBusqueda_Numero)
                return new Control[] { new TextBox { Width = 120 } };
            if (campo is PGCampoBusqueda_RangoFecha)
                return new Control[] { CrearFecha("Desde"), CrearFecha("Hasta") };

            PGCampoBusqueda_ComboBox cc = (PGCampoBusqueda_ComboBox)campo;
            ComboBox combo = new ComboBox { Width = 240, DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.Add(new Opcion { Valor = null, Texto = "" });
            if (cc.TipoEntidad != null)
            {
                foreach (Opcion o in OpcionesEntidad(cc.TipoEntidad, cc.CampoValor, cc.CampoTexto))
                    combo.Items.Add(o);
            }
            combo.SelectedIndex = 0;
            if (cc.ValorInicial != null)
                EscribirCombo(combo, cc.ValorInicial);
            return new Control[] { combo };
        }

        private static Control CrearFecha(string texto)
        {
            FlowLayoutPanel p = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            CheckBox activo = new CheckBox { Text = texto, AutoSize = true };
            DateTimePicker fecha = new DateTimePicker { Width = 140, Format = DateTimePickerFormat.Short };
            p.Controls.Add(activo);
            p.Controls.Add(fecha);
            return p;
        }

        // The rows of the BD table of that entity type (value and text read from the named properties).
        private static List<Opcion> OpcionesEntidad(Type tipo, string campoValor, string campoTexto)
        {
            List<Opcion> lista = new List<Opcion>();
            using (BDDataContext dc = new BDDataContext())
            {
                PropertyInfo tabla = typeof(BDDataContext).GetProperties()
                    .FirstOrDefault(p => typeof(IEnumerable<>).MakeGenericType(tipo).IsAssignableFrom(p.PropertyType));
                if (tabla == null)
                    return lista;
                PropertyInfo pValor = tipo.GetProperty(campoValor);
                PropertyInfo pTexto = tipo.GetProperty(campoTexto);
                foreach (object fila in (IEnumerable)tabla.GetValue(dc, null))
                    lista.Add(new Opcion { Valor = pValor.GetValue(fila, null), Texto = Convert.ToString(pTexto.GetValue(fila, null)) });
            }
            return lista.OrderBy(o => o.Texto).ToList();
        }

        private static void EscribirCombo(ComboBox combo, object valor)
        {
            for (int i = 0; i < combo.Items.Count; i++)
                if (Equals(((Opcion)combo.Items[i]).Valor, valor) || (valor != null && ((Opcion)combo.Items[i]).Valor != null && ((Opcion)combo.Items[i]).Valor.ToString() == valor.ToString()))
                    combo.SelectedIndex = i;
        }

        // Fills a search input: text for a text or number field, the value for a combo.
        public void EscribirCampo(string campo, object valor)
        {
            Control entrada = _Entradas[campo][0];
            if (entrada is ComboBox)
                EscribirCombo((ComboBox)entrada, valor);
            else
                entrada.Text = valor == null ? "" : Convert.ToString(valor, CultureInfo.CurrentCulture);
        }

        // Fills a date range field; null leaves that end open.
        public void EscribirRangoFecha(string campo, DateTime? desde, DateTime? hasta)
        {
            EscribirFecha(_Entradas[campo][0], desde);
            EscribirFecha(_Entradas[campo][1], hasta);
        }

        private static void EscribirFecha(Control p, DateTime? fecha)
        {
            ((CheckBox)p.Controls[0]).Checked = fecha.HasValue;
            if (fecha.HasValue)
                ((DateTimePicker)p.Controls[1]).Value = fecha.Value;
        }

        private static DateTime? LeerFecha(Control p)
        {
            if (!((CheckBox)p.Controls[0]).Checked)
                return null;
            return ((DateTimePicker)p.Controls[1]).Value.Date;
        }

        // Lists the rows that match every filled search field, in CampoOrden order.
        public void Buscar()
        {
            _Rejilla.Rows.Clear();
            PGConfigBuscadorDataTable config = Config as PGConfigBuscadorDataTable;
            if (config == null)
                return;

            IEnumerable<DataRow> filas = config.Tabla.Rows.Cast<DataRow>();
            if (config.BusquedaPorCamposActiva)
            {
                foreach (PGCampoBusqueda campo in config.CamposBusqueda)
                {
                    Control[] e = _Entradas[campo.Campo];
                    filas = filas.Where(f => Cumple(campo, e, f[campo.Campo])).ToList();
                }
            }
            if (!string.IsNullOrEmpty(config.CampoOrden))
                filas = filas.OrderBy(f => f[config.CampoOrden] == DBNull.Value ? null : f[config.CampoOrden]).ToList();

            foreach (DataRow f in filas)
            {
                int i = _Rejilla.Rows.Add();
                DataGridViewRow fila = _Rejilla.Rows[i];
                fila.Tag = Convert.ToInt32(f[config.CampoID]);
                foreach (PGCampoResultado r in config.CamposResultado)
                    fila.Cells[r.Campo].Value = f.Table.Columns.Contains(r.Campo) && f[r.Campo] != DBNull.Value ? f[r.Campo] : null;
            }
            _Rejilla.ClearSelection();
        }

        private static bool Cumple(PGCampoBusqueda campo, Control[] entradas, object valor)
        {
            if (valor == DBNull.Value)
                valor = null;
            if (campo is PGCampoBusqueda_Cadena)
            {
                string texto = entradas[0].Text;
                return texto == "" || (valor != null && valor.ToString().IndexOf(texto, StringComparison.CurrentCultureIgnoreCase) >= 0);
            }
            if (campo is PGCampoBusqueda_Numero)
            {
                decimal numero;
                if (entradas[0].Text.Trim() == "" || !decimal.TryParse(entradas[0].Text, NumberStyles.Number, CultureInfo.CurrentCulture, out numero))
                    return true;
                return valor != null && Convert.ToDecimal(valor) == numero;
            }
            if (campo is PGCampoBusqueda_RangoFecha)
            {
                DateTime? desde = LeerFecha(entradas[0]);
                DateTime? hasta = LeerFecha(entradas[1]);
                if (desde == null && hasta == null)
                    return true;
                if (valor == null)
                    return false;
                DateTime fecha = Convert.ToDateTime(valor);
                return (desde == null || fecha >= desde.Value) && (hasta == null || fecha < hasta.Value.AddDays(1));
            }
            Opcion o = (Opcion)((ComboBox)entradas[0]).SelectedItem;
            if (o == null || o.Valor == null)
                return true;
            return valor != null && (Equals(valor, o.Valor) || valor.ToString() == o.Valor.ToString());
        }

        // Selects the listed rows with these ids.
        public void Seleccionar(params int[] ids)
        {
            _Rejilla.ClearSelection();
            foreach (DataGridViewRow r in _Rejilla.Rows)
                if (ids.Contains((int)r.Tag))
                    r.Selected = true;
        }

        // Accepts the selected rows (the current row when none is selected).
        public void Aceptar()
        {
            List<int> ids = _Rejilla.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => (int)r.Tag).ToList();
            if (ids.Count == 0 && _Rejilla.CurrentRow != null)
                ids.Add((int)_Rejilla.CurrentRow.Tag);
            Seleccion = ids;
            DialogResult = DialogResult.OK;
        }

        public void Cancelar()
        {
            Seleccion = new List<int>();
            DialogResult = DialogResult.Cancel;
        }
    }
}
