/*
 * Lets the user choose which protocol configuration parameters and which terminals of one model to
 * teleprogram. On load the form picks a protocol configuration object by TipoTerminal and fills it
 * from the global parameters stored in the database. It then binds that object to _GCParametros
 * with a check column and turns some fields into value-less labels. Terminals are added to the
 * grid through a modal search over ListaTerminales. The caller sets TipoTerminal and
 * ListaTerminales before showing the form, then calls Validar and LeerDatosDeControles to fill the
 * two output lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PAComun;
using Protocolo;
using PAComun.ConfiguracionRecursosXML;
using PGNucleo.Clases.Areas.PGBuscador;
using PGNucleo.PGFContenedorCliente;
using PGNucleo;
using Terminales = PAComun.ConfiguracionRecursosXML.Terminal;

namespace Modulo_Telefonia
{
    public partial class FTeleprogramacion : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Pool of candidate terminals: the search dialog is built from it, and selected IDs are
        /// resolved back to entities from it.
        /// </summary>
        private List<BD.REC_Recurso> _ListaTerminales = null;
        public List<BD.REC_Recurso> ListaTerminales { get { return _ListaTerminales; } set { _ListaTerminales = value; } }

        /// <summary>
        /// Read in FTeleprogramacion_Load to choose the protocol object and to filter
        /// SAT_ParametroGlobals by its integer value.
        /// </summary>
        private Terminales.TipoModeloTerminal _TipoTerminal;
        public Terminales.TipoModeloTerminal TipoTerminal { get { return _TipoTerminal; } set { _TipoTerminal = value; } }

        /// <summary>
        /// Siempre contiene datos cuando se acepta.
        /// </summary>
        public List<BD.REC_Recurso> ListaTerminalesATeleprogramar
        { get { return _ListaTerminalesATeleprogramar; } }
        /// <summary>
        /// Siempre contiene datos cuando se acepta.
        /// </summary>
        public List<Protocolo.Configuracion.ParConfig> ListaParametrosATeleprogramar
        { get { return _ListaParametrosATeleprogramar; } }
        /// <summary>
        /// Both output lists stay null until LeerDatosDeControles passes its checks, and each
        /// successful call replaces them with new lists.
        /// </summary>
        private List<BD.REC_Recurso> _ListaTerminalesATeleprogramar = null;
        private List<Protocolo.Configuracion.ParConfig> _ListaParametrosATeleprogramar = null;
        /// <summary>
        /// Shared between the field manager, which reads and writes its properties, and
        /// Protocolo.Configuracion.Serializar, which turns it into parameter ID/value pairs.
        /// </summary>
        private Protocolo.Configuracion _Configuracion = null;

        /// <summary>
        /// Created in FTeleprogramacion_Load and used only there to read the global parameter rows.
        /// </summary>
        private BD.BDDataContext _BD = null;

        public FTeleprogramacion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a label field that keeps the original field's name, caption and help text but
        /// hides the value, and puts it in place of the original field. The parameter can still be
        /// checked for sending but shows nothing to edit.
        /// </summary>
        private void CambiarCampoPorEtiqueta(PGNucleo.GestorClase gc, string nombre)
        {
            GestorClase.CampoEtiqueta ce = new GestorClase.CampoEtiqueta();
            ce.Nombre = gc[nombre].Nombre;
            ce.Etiqueta = gc[nombre].Etiqueta;
            ce.TextoAyuda = gc[nombre].TextoAyuda;
            ce.MostrarCampoValor = false;

            gc.Configuracion.Replace(gc[nombre], ce);
        }

        private void FTeleprogramacion_Load(object sender, EventArgs e)
        {
            _BD = new BD.BDDataContext();

            // RELES and TITANIUM share one protocol class, and CPP uses another.
            switch (_TipoTerminal)
            {
                case Terminales.TipoModeloTerminal.RELES:
                case Terminales.TipoModeloTerminal.TITANIUM:
                    _Configuracion = new Protocolo.ConfiguracionSentel();
                    break;

                case Terminales.TipoModeloTerminal.CPP:
                    _Configuracion = new Protocolo.ConfiguracionIbernex();
                    break;

                // Any other model leaves _Configuracion null and skips all the setup below, so the
                // parameter panel, grid headers and panel texts are left as they are.
                default:
                    return;
            }

            // El objeto de configuración de protocolo tiene que estar inicializado ANTES de asignarlo al objeto origen de datos.
            Protocolo.Configuracion.Deserializar(
                (from x in _BD.SAT_ParametroGlobals.Where(x => x.IDTipoTerminal == (int)_TipoTerminal).ToList()
                 select new Protocolo.Configuracion.ParConfig(x.IDParametro, x.Valor)).ToList(),
                _Configuracion
                );

            // Repainting stays off while the field list is rebuilt and edited, and is turned back
            // on once the label swaps are done.
            _GCParametros.SuspenderRepintado = true;

            _PanelParams.Titulo = Properties.Resources.ApartadoTeleprogramacion_SeleccioneParametros;

            _PanelParams.BotonNuevoTexto = Properties.Resources.ApartadoTeleprogramacion_BotonNuevoParams;
            _PanelParams.BotonNuevoTooltip = Properties.Resources.ApartadoTeleprogramacion_BotonNuevoParams_Desc;
            _PanelParams.BotonEliminarTexto = Properties.Resources.ApartadoTeleprogramacion_BotonEliminarParams;
            _PanelParams.BotonEliminarTooltip = Properties.Resources.ApartadoTeleprogramacion_BotonEliminarParams_Desc;

            // The data source must be set before RegenerarConfiguracionDefecto, which builds the
            // field list from the bound object. The check column is what MarcarCampos and
            // LeerDatosDeControles rely on to know which parameters to send.
            _GCParametros.OrigenDatos = new GestorClase.OrigenDatos_Objeto(_Configuracion.GetType(), _Configuracion);
            _GCParametros.RegenerarConfiguracionDefecto();
            _GCParametros.MostrarColumnaChecks = true;

            // Field names come from NombrePorParametro. With Ibernex, parameters 1, 1100 and 1000
            // become labels and 1200 is dropped from the list. With other protocols, parameters 0
            // and 1 become labels.
            if (_Configuracion is Protocolo.ConfiguracionIbernex)
            {
                CambiarCampoPorEtiqueta(_GCParametros, Protocolo.Configuracion.NombrePorParametro(_Configuracion, 1));

                CambiarCampoPorEtiqueta(_GCParametros, Protocolo.Configuracion.NombrePorParametro(_Configuracion, 1100));

                CambiarCampoPorEtiqueta(_GCParametros, Protocolo.Configuracion.NombrePorParametro(_Configuracion, 1000));

                _GCParametros.Configuracion.Remove(_GCParametros[Protocolo.Configuracion.NombrePorParametro(_Configuracion, 1200)]);
            }
            else
            {
                CambiarCampoPorEtiqueta(_GCParametros, Protocolo.Configuracion.NombrePorParametro(_Configuracion, 0));

                CambiarCampoPorEtiqueta(_GCParametros, Protocolo.Configuracion.NombrePorParametro(_Configuracion, 1));
            }

            _GCParametros.SuspenderRepintado = false;

            // Recursos:
            _PanelTerminales.Titulo = Properties.Resources.ApartadoTeleprogramacion_ListaTerminalesTelep;
            _PanelTerminales.BotonNuevoTexto = Properties.Resources.ApartadoSistemaAlarmas_Añadir;
            _PanelTerminales.BotonNuevoTooltip = Properties.Resources.ApartadoSistemaAlarmas_Añadir_Desc;
            _PanelTerminales.BotonEliminarTooltip = Properties.Resources.ApartadoTeleprogramacion_Eliminar_Desc;

            // Column headers are looked up by each column's Name and localized here rather than in
            // the designer.
            _DGVTerminales.Columns[Col_CIU.Name].HeaderText = Properties.Resources.BuscadorTerminales_Extension;
            _DGVTerminales.Columns[Col_NSerie.Name].HeaderText = Properties.Resources.ApartadoTeleprogramacion_NSerie;
            _DGVTerminales.Columns[Col_Descripcion.Name].HeaderText = Properties.Resources.ApartadoSistemaAlarmas_Descripcion;

            // Pushes the values just deserialized into _Configuracion into the field controls.
            EscribirDatosEnControles();
        }

        private void EscribirDatosEnControles()
        {
            _GCParametros.EscribirDatosEnControles();
        }

        /// <summary>
        /// Removes only the current row and does nothing when no row is current.
        /// </summary>
        private void _PanelTerminales_BotonEliminarPulsado(object sender)
        {
            if (_DGVTerminales.CurrentRow == null)
                return;

            _DGVTerminales.Rows.Remove(_DGVTerminales.CurrentRow);
        }

        private void _PanelTerminales_BotonNuevoPulsado(object sender)
        {
            // Crear config. buscador.
            var l = from x in _ListaTerminales select new { ID = x.ID, NSerie = x.NSerie, Descripcion = x.Descripcion, IDTipoEstadoRecurso = x.REC_TipoEstadoRecurso.ID, EstadoRecurso = x.REC_TipoEstadoRecurso.Nombre };

            // A LINQ query is never null, so the effective test is FirstOrDefault returning null,
            // meaning ListaTerminales is empty. In that case the user is warned and no search
            // opens.
            if (l == null || l.FirstOrDefault() == null)
            {
                PGMessageBox.Avisar(
                    Properties.Resources.ApartadoTeleprogramacion_NoTerminalesTipo,
                    Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwarePerifericos
                    );
                return;
            }

            // The anonymous projection is converted to a DataTable. Its column names (ID, NSerie,
            // Descripcion, IDTipoEstadoRecurso, EstadoRecurso) must match the search and result
            // field names below.
            PGConfigBuscadorDataTable cb = new PGConfigBuscadorDataTable(BD.BDDataContext.LINQToDataTable("Terminales", l));
            cb.Titulo = string.Format(Properties.Resources.ApartadoTeleprogramacion_SeleccioneTerminalTipo, TipoTerminal.ToString());
            cb.Descripcion = string.Format(Properties.Resources.ApartadoTeleprogramacion_SeleccioneTerminalTipo_Desc, TipoTerminal.ToString());

            cb.CamposBusqueda.Add(PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_Cadena("NSerie", Properties.Resources.ApartadoTeleprogramacion_NSerie, ""), Properties.Resources.BuscadorTerminales_IntroduzcaElNumeroDeSerieOUnaParteDelTerminal));
            cb.CamposBusqueda.Add(PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_Cadena("Descripcion", Properties.Resources.ApartadoSistemaAlarmas_Descripcion, ""), Properties.Resources.BuscadorTerminales_IntroduzcaLaDescripcionOUnaParteDelTerminal));
            cb.CamposBusqueda.Add(PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_ComboBox("IDTipoEstadoRecurso", Properties.Resources.ApartadoTeleprogramacion_EstadoTerminal, null, PGCampoBusqueda.TipoOperadorCampoBusqueda.Igual, typeof(BD.REC_TipoEstadoRecurso), "ID", "Nombre"), Properties.Resources.BuscadorTerminales_SeleccioneElEstadoDeLosRecursosQueDeseaMostrar));

            cb.CampoID = "ID";
            cb.CamposResultado.Add(new PGCampoResultado("ID", "ID", false));
            cb.CamposResultado.Add(new PGCampoResultado("NSerie", Properties.Resources.ApartadoTeleprogramacion_NSerie));
            cb.CamposResultado.Add(new PGCampoResultado("Descripcion", Properties.Resources.ApartadoSistemaAlarmas_Descripcion));
            cb.CamposResultado.Add(new PGCampoResultado("EstadoRecurso", Properties.Resources.ApartadoTeleprogramacion_EstadoTerminal));
            cb.CampoOrden = "NSerie";
            cb.BusquedaPorCamposActiva = true;
            cb.BusquedaPorCamposVisible = true;

            // Ir a buscador.
            List<int> ids = IContenedorCliente.BuscarElementosModal(cb);
            // A null or empty result means nothing was chosen, and the grid is left untouched.
            if (ids == null || ids.Count <= 0) return;

            // Añadir terminal en lista inferior.
            foreach (int i in ids)
            {
                // Each returned ID is mapped back to its entity. An ID with no match yields null,
                // which InsertarTerminalEnLista ignores.
                InsertarTerminalEnLista((from x in _ListaTerminales where x.ID == i select x).FirstOrDefault());
            }
        }

        /// <summary>
        /// Adds one row per terminal and keeps the entity in the row Tag. The Tag is what the
        /// duplicate check compares and what LeerDatosDeControles returns. A terminal whose ID is
        /// already in the grid is skipped.
        /// </summary>
        private void InsertarTerminalEnLista(BD.REC_Recurso terminal)
        {
            if (terminal == null)
                return;

            foreach (DataGridViewRow r in _DGVTerminales.Rows)
            {
                if ((r.Tag as BD.REC_Recurso).ID == terminal.ID)
                    return;
            }

            // Rows.Add(1) returns the index of the new row, which is used to fetch it.
            DataGridViewRow r1 = _DGVTerminales.Rows[_DGVTerminales.Rows.Add(1)];
            r1.Tag = terminal;

            r1.Cells[Col_Descripcion.Name].Value = terminal.Descripcion;
            r1.Cells[Col_NSerie.Name].Value = terminal.NSerie;

            // CIU.
            ConfiguracionRecursoXML cx = PAComun.ExtensionBD.LeerConfiguracion(terminal);
            // The extension column shows Telefono from the terminal's XML configuration, read as
            // Dispositivo_Telefonico.
            r1.Cells[Col_CIU.Name].Value = (cx as Dispositivo_Telefonico).Telefono;
        }
        private void _PanelParams_BotonEliminarPulsado(object sender)
        {
            MarcarCampos(false);
        }
        private void _PanelParams_BotonNuevoPulsado(object sender)
        {
            MarcarCampos(true);
        }

        /// <summary>
        /// Checks or unchecks every field except headings, buttons and column breaks, which carry
        /// no parameter. The panel's New and Delete buttons map to select-all and clear-all.
        /// </summary>
        private void MarcarCampos(bool marcar)
        {
            foreach (PGNucleo.GestorClase.Campo c in _GCParametros.Configuracion)
            {
                if (c is PGNucleo.GestorClase.CampoRotulo) continue;
                if (c is PGNucleo.GestorClase.CampoBoton) continue;
                if (c is PGNucleo.GestorClase.CampoSaltoColumna) continue;

                _GCParametros.Marcar(c.Nombre, marcar);
            }
        }

        /// <summary>
        /// Only the parameter fields are validated here; terminal selection is checked in
        /// LeerDatosDeControles.
        /// </summary>
        public bool Validar()
        {
            if (!_GCParametros.ValidarCampos())
                return false;

            return true;
        }

        /// <summary>
        /// Returns false with a warning if no field is checked or the grid is empty. Otherwise it
        /// copies the control values into _Configuracion, serializes it, and keeps only the checked
        /// parameters. Finally it collects the terminals from the row Tags.
        /// </summary>
        public bool LeerDatosDeControles()
        {
            bool hayMarcado = false;

            foreach (PGNucleo.GestorClase.Campo c in _GCParametros.Configuracion)
            {
                if (_GCParametros.EstaMarcado(c.Nombre))
                {
                    hayMarcado = true;
                    break;
                }
            }

            if (!hayMarcado)
            {
                PGMessageBox.Avisar(
                    Properties.Resources.ApartadoTeleprogramacion_NoParametrosTelep,
                    Properties.Resources.ApartadoTeleprogramacion_Teleprogramar
                );
                return false;
            }


            if (_DGVTerminales.Rows.Count == 0)
            {
                PGMessageBox.Avisar(
                    Properties.Resources.ApartadoTeleprogramacion_NoTerminalSeleccionado,
                    Properties.Resources.ApartadoTeleprogramacion_Teleprogramar
                );
                return false;
            }

            try
            {
                // Parámetros en controles -> objeto configuración.
                _GCParametros.LeerDatosDeControles();

                // Parámetros en objeto configuración terminal-modelo-por defecto -> lista parámetros.
                List<Protocolo.Configuracion.ParConfig> param = Protocolo.Configuracion.Serializar(_Configuracion);

                // De los campos marcados por el usuario, desde los que están en el objeto configuración -> lista parámetros a teleprogramar.
                _ListaParametrosATeleprogramar = new List<Protocolo.Configuracion.ParConfig>();
                // Example: if the checked fields map to parameters 1100 and 7, with 7 serialized
                // as "5", the result is [(1100, ""), (7, "5")].
                foreach (PGNucleo.GestorClase.Campo c in _GCParametros.Configuracion)
                {
                    if (!_GCParametros.EstaMarcado(c.Nombre)) continue;

                    // A return of -1 means the field name matches no protocol parameter, and that
                    // field is skipped.
                    int IDParam = Protocolo.Configuracion.ParametroPorNombre(_Configuracion, c.Nombre);

                    if (IDParam == -1) continue;

                    // Parámetros que no tienen valor.
                    if (IDParam == 1 || IDParam == 1000 || IDParam == 1100)
                    {
                        // Parameters 1, 1000 and 1100 are sent with an empty value, whatever is in
                        // the object.
                        _ListaParametrosATeleprogramar.Add(new Protocolo.Configuracion.ParConfig(IDParam, ""));
                    }
                    // Parámetros con valor.
                    else
                    {
                        try
                        {
                            // If the serialized list has no entry for IDParam, FirstOrDefault
                            // returns null and the resulting exception is caught. That parameter
                            // is then left out of the list without any message.
                            _ListaParametrosATeleprogramar.Add(new Protocolo.Configuracion.ParConfig(IDParam, param.Where(x => x.IDParametro == IDParam).FirstOrDefault().Valor));
                        }
                        catch { }
                    }

                }
                // Recursos.
                _ListaTerminalesATeleprogramar = new List<BD.REC_Recurso>();
                // Terminals are added in the grid's current row order.
                foreach (DataGridViewRow r in _DGVTerminales.Rows)
                {
                    _ListaTerminalesATeleprogramar.Add(r.Tag as BD.REC_Recurso);
                }
                return true;
            }
            catch (ArgumentOutOfRangeException e)
            {
                // ParamName from an ArgumentOutOfRangeException thrown in the try block is used as
                // a field name, and the exception message is shown as that field's error.
                _GCParametros[e.ParamName].Error = e.Message;
                return false;
            }
        }
    }
}
