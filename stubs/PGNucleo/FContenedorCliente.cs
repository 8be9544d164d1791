// Stand-in for the host program's client container (PGFContenedorCliente): the main window the host creates.
// The host registers modules; a module that requires a licence is shown only when the licence stand-in
// grants it, which it never does. Behind that check, the public methods below show a module (sections,
// report views, actions), open a section docked in the window and drive it from the toolbar, run an
// action, pass events to the server stand-in (ServidorEventos) and deliver its answers to the open window.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BD;
using PGNucleo.Clases.Areas.PGBuscador;

namespace PGNucleo.PGFContenedorCliente
{
    public class FContenedorCliente : Form
    {
        // The container the static IContenedorCliente forwards to: the last one created.
        public static FContenedorCliente Actual { get; private set; }

        private readonly TreeView _Arbol;
        private readonly ImageList _Imagenes;
        private readonly Panel _PanelContenido;
        private readonly Panel _PanelInformacion;
        private readonly PictureBox _ImagenInformacion;
        private readonly TextBox _Informacion;
        private readonly Panel _PanelProgreso;
        private readonly Label _EtiquetaProgreso;
        private readonly ProgressBar _BarraProgreso;
        private readonly Button _BGuardar, _BNuevo, _BBuscar, _BEliminar, _BActualizar, _BImprimir, _BDeshacer;

        private readonly Dictionary<PGModulo, List<PGApartado>> _ApartadosModulo = new Dictionary<PGModulo, List<PGApartado>>();
        private readonly Dictionary<PGModulo, List<PGAccionApartado>> _AccionesModulo = new Dictionary<PGModulo, List<PGAccionApartado>>();
        private readonly Dictionary<PGModulo, TreeNode> _Nodos = new Dictionary<PGModulo, TreeNode>();

        public FContenedorCliente()
        {
            Actual = this;
            Text = "Contenedor de cliente";
            Size = new Size(1100, 750);

            _Imagenes = new ImageList();
            _Imagenes.ImageSize = new Size(16, 16);

            _Arbol = new TreeView();
            _Arbol.Dock = DockStyle.Left;
            _Arbol.Width = 280;
            _Arbol.ImageList = _Imagenes;
            _Arbol.ShowNodeToolTips = true;
            _Arbol.HideSelection = false;
            _Arbol.AfterSelect += (s, e) => NodoSeleccionado(e.Node);

            FlowLayoutPanel barra = new FlowLayoutPanel();
            barra.Dock = DockStyle.Top;
            barra.Height = 34;
            _BGuardar = CrearBoton(barra, "Guardar", () => Guardar());
            _BNuevo = CrearBoton(barra, "Nuevo", Nuevo);
            _BBuscar = CrearBoton(barra, "Buscar", Buscar);
            _BEliminar = CrearBoton(barra, "Eliminar", Eliminar);
            _BActualizar = CrearBoton(barra, "Actualizar", Actualizar);
            _BImprimir = CrearBoton(barra, "Imprimir", Imprimir);
            _BDeshacer = CrearBoton(barra, "Deshacer", Deshacer);

            _PanelProgreso = new Panel();
            _PanelProgreso.Dock = DockStyle.Bottom;
            _PanelProgreso.Height = 28;
            _PanelProgreso.Visible = false;
            _BarraProgreso = new ProgressBar();
            _BarraProgreso.Dock = DockStyle.Right;
            _BarraProgreso.Width = 250;
            _EtiquetaProgreso = new Label();
            _EtiquetaProgreso.Dock = DockStyle.Fill;
            _EtiquetaProgreso.TextAlign = ContentAlignment.MiddleLeft;
            _PanelProgreso.Controls.Add(_EtiquetaProgreso);
            _PanelProgreso.Controls.Add(_BarraProgreso);

            _PanelInformacion = new Panel();
            _PanelInformacion.Dock = DockStyle.Fill;
            _Informacion = new TextBox();
            _Informacion.Multiline = true;
            _Informacion.ReadOnly = true;
            _Informacion.ScrollBars = ScrollBars.Vertical;
            _Informacion.Dock = DockStyle.Fill;
            _ImagenInformacion = new PictureBox();
            _ImagenInformacion.Dock = DockStyle.Top;
            _ImagenInformacion.Height = 72;
            _ImagenInformacion.SizeMode = PictureBoxSizeMode.Zoom;
            _PanelInformacion.Controls.Add(_Informacion);
            _PanelInformacion.Controls.Add(_ImagenInformacion);

            _PanelContenido = new Panel();
            _PanelContenido.Dock = DockStyle.Fill;
            _PanelContenido.Controls.Add(_PanelInformacion);

            // The filling control first: docking lays out the last added control first.
            Controls.Add(_PanelContenido);
            Controls.Add(_Arbol);
            Controls.Add(barra);
            Controls.Add(_PanelProgreso);

            ActualizarBarra();
        }

        private static Button CrearBoton(Control barra, string texto, Action pulsado)
        {
            Button b = new Button();
            b.Text = texto;
            b.AutoSize = true;
            b.Click += (s, e) => pulsado();
            barra.Controls.Add(b);
            return b;
        }

        #region Módulos y licencia

        public IServidorEventos ServidorEventos { get; set; }

        public Sesion Sesion { get; } = new Sesion();

        public List<PGModulo> Modulos { get; } = new List<PGModulo>();

        // What the information area of the window shows now.
        public string TextoInformacion
        {
            get { return _Informacion.Text; }
        }

        // The section window open in the container, if any.
        public Form VentanaAbierta { get; private set; }

        public PGApartado ApartadoAbierto { get; private set; }

        public void RegistrarModulo(PGModulo modulo)
        {
            Modulos.Add(modulo);
            if (modulo.RequiereLicencia && !Licencia.Concede(modulo))
            {
                string mensaje = "El módulo " + modulo.Nombre + " requiere una licencia que no está concedida";
                TreeNode nodo = new TreeNode(modulo.Nombre + " (sin licencia)");
                nodo.Tag = mensaje;
                _Arbol.Nodes.Add(nodo);
                MostrarInformacion(mensaje, modulo.Imagen);
                return;
            }
            MostrarModulo(modulo);
        }

        // Shows a (licensed) module: its node with its sections, report views and actions, and its
        // description. Its sections join the session.
        public void MostrarModulo(PGModulo modulo)
        {
            if (!_Nodos.ContainsKey(modulo))
            {
                TreeNode nodo = new TreeNode(modulo.Nombre);
                nodo.Tag = modulo;
                nodo.ToolTipText = modulo.Descripcion;
                nodo.ImageKey = nodo.SelectedImageKey = ClaveImagen(modulo.Imagen);

                TreeNode nApartados = nodo.Nodes.Add("Apartados");
                foreach (PGApartado a in Apartados(modulo))
                {
                    TreeNode n = nApartados.Nodes.Add(a.Nombre);
                    n.Tag = a;
                    n.ToolTipText = a.Descripcion;
                    n.ImageKey = n.SelectedImageKey = ClaveImagen(a.Imagen);
                }
                TreeNode nVistas = nodo.Nodes.Add("Vistas de informe");
                foreach (PGVistaInforme v in VistasInforme(modulo))
                {
                    TreeNode n = nVistas.Nodes.Add(v.Nombre);
                    n.Tag = v;
                    n.ToolTipText = v.Descripcion;
                }
                TreeNode nAcciones = nodo.Nodes.Add("Acciones");
                foreach (PGAccionApartado ac in Acciones(modulo))
                {
                    TreeNode n = nAcciones.Nodes.Add(ac.Grupo + " / " + ac.Nombre);
                    n.Tag = ac;
                    n.ToolTipText = ac.Descripcion;
                    n.ImageKey = n.SelectedImageKey = ClaveImagen(ac.Imagen);
                }
                _Nodos[modulo] = nodo;
                _Arbol.Nodes.Add(nodo);
                nodo.ExpandAll();
            }
            MostrarInformacion(DescripcionModulo(modulo), modulo.Imagen);
        }

        // The module's sections in Posicion order (read once; they are the session's sections).
        public List<PGApartado> Apartados(PGModulo modulo)
        {
            List<PGApartado> lista;
            if (!_ApartadosModulo.TryGetValue(modulo, out lista))
            {
                lista = modulo.LeerApartados().OrderBy(a => a.Posicion).ToList();
                _ApartadosModulo[modulo] = lista;
                foreach (PGApartado a in lista)
                    Sesion.AñadirApartado(a);
            }
            return lista;
        }

        public List<PGVistaInforme> VistasInforme(PGModulo modulo)
        {
            return modulo.LeerVistasInforme();
        }

        // The actions the module's assembly adds to sections: one instance of each PGAccionApartado subclass.
        public List<PGAccionApartado> Acciones(PGModulo modulo)
        {
            List<PGAccionApartado> lista;
            if (!_AccionesModulo.TryGetValue(modulo, out lista))
            {
                lista = modulo.GetType().Assembly.GetTypes()
                    .Where(t => typeof(PGAccionApartado).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                    .Select(t => (PGAccionApartado)Activator.CreateInstance(t))
                    .OrderBy(a => a.Grupo).ThenBy(a => a.Nombre)
                    .ToList();
                _AccionesModulo[modulo] = lista;
            }
            return lista;
        }

        public string DescripcionModulo(PGModulo modulo)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(modulo.Nombre);
            sb.AppendLine(modulo.Descripcion);
            sb.AppendLine("Manual: " + modulo.NombreFicheroManual);
            sb.AppendLine();
            sb.AppendLine("Apartados:");
            foreach (PGApartado a in Apartados(modulo))
                sb.AppendLine("  " + a.Nombre + ": " + a.Descripcion);
            sb.AppendLine("Vistas de informe:");
            foreach (PGVistaInforme v in VistasInforme(modulo))
                sb.AppendLine("  " + v.Nombre + ": " + v.Descripcion);
            sb.AppendLine("Acciones:");
            foreach (PGAccionApartado ac in Acciones(modulo))
                sb.AppendLine("  " + ac.Grupo + " / " + ac.Nombre + ": " + ac.Descripcion);
            return sb.ToString();
        }

        // Shows a report view: its search fields and result columns. Its SQL is SQL Server's own and is
        // not run here.
        public void MostrarVistaInforme(PGVistaInforme vista)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(vista.Nombre);
            sb.AppendLine(vista.Descripcion);
            sb.AppendLine();
            sb.AppendLine("Campos de búsqueda:");
            foreach (PGCampoBusqueda c in vista.ConfigBuscador.CamposBusqueda)
                sb.AppendLine("  " + c.Titulo + " (" + c.Campo + ")");
            sb.AppendLine("Columnas del resultado:");
            foreach (PGCampoResultado c in vista.ConfigBuscador.CamposResultado)
                sb.AppendLine("  " + c.Titulo + " (" + c.Campo + ")" + (c.Visible ? "" : " [oculta]"));
            sb.AppendLine();
            sb.AppendLine(FBuscador.MensajeSQL);
            MostrarInformacion(sb.ToString(), null);
        }

        private void MostrarInformacion(string texto, Image imagen)
        {
            _Informacion.Text = texto.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            _ImagenInformacion.Image = imagen;
            _ImagenInformacion.Visible = imagen != null;
            _PanelInformacion.Visible = true;
            _PanelInformacion.BringToFront();
        }

        private string ClaveImagen(Image imagen)
        {
            if (imagen == null)
                return null;
            string clave = "i" + _Imagenes.Images.Count;
            _Imagenes.Images.Add(clave, imagen);
            return clave;
        }

        private void NodoSeleccionado(TreeNode nodo)
        {
            if (nodo.Tag is string)
                MostrarInformacion((string)nodo.Tag, null);
            else if (nodo.Tag is PGModulo)
                MostrarModulo((PGModulo)nodo.Tag);
            else if (nodo.Tag is PGApartado)
                AbrirApartado((PGModulo)nodo.Parent.Parent.Tag, ((PGApartado)nodo.Tag).ID);
            else if (nodo.Tag is PGVistaInforme)
                MostrarVistaInforme((PGVistaInforme)nodo.Tag);
            else if (nodo.Tag is PGAccionApartado)
                EjecutarAccion((PGAccionApartado)nodo.Tag, null);
        }

        #endregion

        #region Apartados abiertos y barra de herramientas

        // Opens the module's section: creates its window, docks it in the container and shows it. A
        // configuration window is loaded (Cargar) before it is shown (its Load handler may use what Cargar
        // read) and its data written into its controls (EscribirDatosEnControles) once shown.
        public Form AbrirApartado(PGModulo modulo, int idApartado)
        {
            PGApartado apartado = Apartados(modulo).FirstOrDefault(a => a.ID == idApartado);
            if (apartado == null)
                throw new ArgumentException("El módulo " + modulo.Nombre + " no tiene el apartado " + idApartado);

            CerrarApartado();

            Form ventana = (Form)Activator.CreateInstance(apartado.ClaseFormulario);
            PGVentanaCliente ventanaCliente = ventana as PGVentanaCliente;
            if (ventanaCliente != null)
                ventanaCliente.ContenedorCliente = this;
            PGIFormularioConfiguracion configuracion = ventana as PGIFormularioConfiguracion;
            if (configuracion != null)
                configuracion.Cargar();

            ventana.TopLevel = false;
            ventana.FormBorderStyle = FormBorderStyle.None;
            ventana.Dock = DockStyle.Fill;
            VentanaAbierta = ventana;
            ApartadoAbierto = apartado;
            _PanelContenido.Controls.Add(ventana);
            ventana.BringToFront();
            _PanelInformacion.Visible = false;
            // The window loads (its Load and Shown handlers run) when shown inside a visible container.
            if (!Visible)
                Show();
            ventana.Show();

            if (configuracion != null)
                configuracion.EscribirDatosEnControles();
            ActualizarBarra();
            return ventana;
        }

        public void CerrarApartado()
        {
            if (VentanaAbierta == null)
                return;
            Form ventana = VentanaAbierta;
            VentanaAbierta = null;
            ApartadoAbierto = null;
            _PanelContenido.Controls.Remove(ventana);
            ventana.Close();
            ventana.Dispose();
            _PanelInformacion.Visible = true;
            ActualizarBarra();
        }

        private void ActualizarBarra()
        {
            PGIFormularioConfiguracion c = VentanaAbierta as PGIFormularioConfiguracion;
            PGIFormulario f = VentanaAbierta as PGIFormulario;
            _BGuardar.Enabled = c != null || (f != null && f.BotonGuardarActivo);
            _BActualizar.Enabled = c != null || (f != null && f.BotonActualizarActivo);
            _BDeshacer.Enabled = c != null || (f != null && f.BotonDeshacerActivo);
            _BNuevo.Enabled = f != null && f.BotonNuevoActivo;
            _BBuscar.Enabled = f != null && f.BotonBuscarActivo;
            _BEliminar.Enabled = f != null && f.BotonEliminarActivo;
            _BImprimir.Enabled = f != null && f.BotonImprimirActivo;
        }

        // Saves the open section. A configuration window: ValidarControles (stops when false),
        // LeerDatosDeControles, and when that leaves changes, Validar (an exception stops, with its
        // message) and Guardar. False when the data was not saved.
        public bool Guardar()
        {
            PGIFormularioConfiguracion c = VentanaAbierta as PGIFormularioConfiguracion;
            if (c != null)
            {
                if (!c.ValidarControles())
                    return false;
                c.LeerDatosDeControles();
                if (!c.HayDatosModificados())
                    return true;
                try
                {
                    c.Validar();
                }
                catch (Exception ex)
                {
                    PGMessageBox.Error(ex.Message);
                    return false;
                }
                c.Guardar();
                return true;
            }
            PGIFormulario f = VentanaAbierta as PGIFormulario;
            if (f != null && f.BotonGuardarActivo)
            {
                f.OnBotonGuardar();
                return true;
            }
            return false;
        }

        // Reloads a configuration window (its changes are discarded); on a PGIFormulario, its button.
        public void Actualizar()
        {
            PGIFormularioConfiguracion c = VentanaAbierta as PGIFormularioConfiguracion;
            if (c != null)
            {
                c.Cargar();
                c.EscribirDatosEnControles();
                c.CargarTrasDescartarCambiosOActualizar();
                return;
            }
            PGIFormulario f = VentanaAbierta as PGIFormulario;
            if (f != null && f.BotonActualizarActivo)
                f.OnBotonActualizar();
        }

        public void Deshacer()
        {
            PGIFormularioConfiguracion c = VentanaAbierta as PGIFormularioConfiguracion;
            if (c != null)
            {
                Actualizar();
                return;
            }
            PGIFormulario f = VentanaAbierta as PGIFormulario;
            if (f != null && f.BotonDeshacerActivo)
                f.OnBotonDeshacer();
        }

        public void Nuevo()
        {
            PGIFormulario f = VentanaAbierta as PGIFormulario;
            if (f != null && f.BotonNuevoActivo)
                f.OnBotonNuevo();
        }

        public void Buscar()
        {
            PGIFormulario f = VentanaAbierta as PGIFormulario;
            if (f != null && f.BotonBuscarActivo)
                f.OnBotonBuscar();
        }

        public void Eliminar()
        {
            PGIFormulario f = VentanaAbierta as PGIFormulario;
            if (f != null && f.BotonEliminarActivo)
                f.OnBotonEliminar();
        }

        public void Imprimir()
        {
            PGIFormulario f = VentanaAbierta as PGIFormulario;
            if (f != null && f.BotonImprimirActivo)
                f.OnBotonImprimir();
        }

        #endregion

        #region Acciones

        // Runs an action. When it needs an entity and none is given, the user picks it with the search
        // dialog over the entities of the action's section; false when none was picked.
        public bool EjecutarAccion(PGAccionApartado accion, int? idEntidad)
        {
            if (accion.RequiereIDEntidad && idEntidad == null)
            {
                PGConfigBuscador buscador = BuscadorEntidades(accion.IDApartado);
                if (buscador == null)
                {
                    PGMessageBox.Avisar("No se pueden elegir las entidades del apartado " + accion.IDApartado, accion.Nombre);
                    return false;
                }
                idEntidad = BuscarElementoModal(buscador);
                if (idEntidad == null)
                    return false;
            }
            PGVentanaCliente ventana = ApartadoAbierto != null && ApartadoAbierto.ID == accion.IDApartado ? VentanaAbierta as PGVentanaCliente : null;
            accion.EjecutarAccion(idEntidad, ventana);
            return true;
        }

        // The entities of the host's own sections that actions can be run on: 1001, worker groups.
        private static PGConfigBuscador BuscadorEntidades(int idApartado)
        {
            if (idApartado != 1001)
                return null;

            DataTable tabla = new DataTable("TRA_GrupoTrabajador");
            tabla.Columns.Add("ID", typeof(int));
            tabla.Columns.Add("Nombre", typeof(string));
            using (BDDataContext dc = new BDDataContext())
            {
                foreach (TRA_GrupoTrabajador g in dc.TRA_GrupoTrabajadors)
                    tabla.Rows.Add(g.ID, g.Nombre);
            }

            PGConfigBuscadorDataTable config = new PGConfigBuscadorDataTable(tabla);
            config.Titulo = "Grupos de trabajadores";
            config.Descripcion = "Elija el grupo de trabajadores";
            config.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("Nombre", "Nombre", ""));
            config.CamposResultado.Add(new PGCampoResultado("ID", "ID", false));
            config.CamposResultado.Add(new PGCampoResultado("Nombre", "Nombre"));
            config.CampoID = "ID";
            config.CampoOrden = "Nombre";
            config.BuscarAlIniciar = true;
            return config;
        }

        #endregion

        #region Servicios para las ventanas

        // Hands the event to the server stand-in; each answer goes, on the UI thread, to the open window
        // when it receives events and lists the answer's class.
        public void EnviarEventoAlServidor(PGEvento evento)
        {
            if (ServidorEventos == null)
            {
                PGLog.LogInfoDebug("Sin servidor: no se envía " + evento.GetType().Name);
                return;
            }
            ServidorEventos.EventoRecibido(evento, Responder);
        }

        private void Responder(PGEvento respuesta)
        {
            if (InvokeRequired)
                Invoke(new Action<PGEvento>(Entregar), respuesta);
            else
                Entregar(respuesta);
        }

        private void Entregar(PGEvento respuesta)
        {
            PGIReceptorEventos receptor = VentanaAbierta as PGIReceptorEventos;
            if (receptor != null && receptor.ClasesEventoRecepcion.Contains(respuesta.GetType()))
                receptor.ProcesarEvento(respuesta);
        }

        public int? BuscarElementoModal(PGConfigBuscador config)
        {
            List<int> ids = FBuscador.Mostrar(config, false);
            return ids.Count > 0 ? ids[0] : (int?)null;
        }

        public List<int> BuscarElementosModal(PGConfigBuscador config)
        {
            return FBuscador.Mostrar(config, true);
        }

        // What the progress area shows (the text and the percentage).
        public string TextoProgreso
        {
            get { return _EtiquetaProgreso.Text; }
        }

        public int ValorProgreso
        {
            get { return _BarraProgreso.Value; }
        }

        public void ComenzarProgresoAccion(string texto)
        {
            _EtiquetaProgreso.Text = texto;
            _BarraProgreso.Value = 0;
            _PanelProgreso.Visible = true;
            _PanelProgreso.Refresh();
        }

        public void ActualizarProgresoAccion(int porcentaje, string texto)
        {
            _EtiquetaProgreso.Text = texto;
            _BarraProgreso.Value = Math.Max(0, Math.Min(100, porcentaje));
            _PanelProgreso.Refresh();
        }

        public void FinalizarProgresoAccion()
        {
            _PanelProgreso.Visible = false;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (Actual == this)
                Actual = null;
            base.Dispose(disposing);
        }
    }
}
