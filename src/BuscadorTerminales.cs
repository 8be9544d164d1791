/*
 * Lets the user build a list of terminals of one type and hands that list back to the caller. The
 * caller sets TipoTerminal, TipoTerminalNombre and ListaTerminalesTipo first. The new button then
 * opens a modal search over ListaTerminalesTipo, and each chosen ID is looked up and added once as
 * a grid row whose Tag holds the REC_Recurso. The delete button removes the current row.
 * LeerDatosDeControles then copies the rows' Tags into ListaTerminalesAActualizar.
 */
using System.Windows.Forms;
using BD;
using ComponentFactory.Krypton.Toolkit;
using PAComun;
using PGNucleo;
using PGNucleo.Controles;
using PGNucleo.Controles.PGDataGridView;
using PGNucleo.Clases.Areas.PGBuscador;
using PGNucleo.PGFContenedorCliente;
using PAComun.ConfiguracionRecursosXML;
using System.Collections.Generic;
using System;
using System.Linq;

namespace Modulo_Telefonia
{
	public partial class BuscadorTerminales : KryptonForm
	{
		/// <summary>
		/// Holds the IDTipoRecurso that the caller sets through TipoTerminal.
		/// </summary>
		private int _TipoTerminal;
		/// <summary>
		/// The search's only data source; it must be set before the new button is pressed, because
		/// the query and the later lookup by ID both read it.
		/// </summary>
		private List<REC_Recurso> _ListaTerminalesTipo;
		/// <summary>
		/// Stays null until LeerDatosDeControles runs, and is replaced with a new list on every
		/// call.
		/// </summary>
		private List<REC_Recurso> _ListaTerminalesAActualizar;

		public int TipoTerminal
		{
			get { return _TipoTerminal; }
			// The firmware column below compares this value with the NX0020 and NX0340 models.
			set { _TipoTerminal = value; }	  // Es el IDTipoRecurso
		}

		/// <summary>
		/// Is put into the search title and description through string.Format, so it should name
		/// the type that TipoTerminal identifies.
		/// </summary>
		public string TipoTerminalNombre
		{
			get;
			set;
		}

		public List<REC_Recurso> ListaTerminalesTipo
		{
			get { return _ListaTerminalesTipo; }
			set { _ListaTerminalesTipo = value; }
		}

		public List<REC_Recurso> ListaTerminalesAActualizar
		{
			get { return _ListaTerminalesAActualizar; }		// Es la lista que devolverá al final las instancias de REC_Recurso que fueron seleccionados y en la que se deben actualizar su Firmware, hay que hacer en otro lado la actualización del firmware ya que aquí no se intentará realiar ninguna conexión y la comprobación de que el terminal corresponda con el que está conectado a puesto.
		}

		public BuscadorTerminales()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Keeps grid order and adds one entry per row, so removed rows drop out; with an empty
		/// grid the result is an empty list, not null.
		/// </summary>
		public void LeerDatosDeControles()
		{
			_ListaTerminalesAActualizar = new List<REC_Recurso>();
			foreach (DataGridViewRow fila in _DGVTerminales.Rows)
			{
				// Each row gets its Tag in InsertarTerminalEnLista, so this reads back the
				// REC_Recurso shown in that row.
				_ListaTerminalesAActualizar.Add(fila.Tag as REC_Recurso);
			}
		}

		private void BuscadorTerminales_Load(object sender, EventArgs e)
		{
			// The title and all four headers come from resources, and each column is found by its
			// Name rather than by its index.
			_PanelTerminales.Titulo = Properties.Resources.ApartadoTeleprogramacion_ListaTerminalesTelep;

			_DGVTerminales.Columns[Col_CIU.Name].HeaderText = Properties.Resources.BuscadorTerminales_Extension;
			_DGVTerminales.Columns[Col_NSerie.Name].HeaderText = Properties.Resources.ApartadoTeleprogramacion_NSerie;
			_DGVTerminales.Columns[Col_Descripcion.Name].HeaderText = Properties.Resources.ApartadoSistemaAlarmas_Descripcion;
			_DGVTerminales.Columns[Col_Firmware.Name].HeaderText = Properties.Resources.ApartadoTeleprogramacion_Firmware;
		}

		private void _PanelTerminales_BotonEliminarPulsado(object sender)
		{
			// MultiSelect is off, so at most the current row is removed, and the button does
			// nothing when there is no current row.
			if (_DGVTerminales.CurrentRow == null) return;

			_DGVTerminales.Rows.Remove(_DGVTerminales.CurrentRow);
		}

		private void _PanelTerminales_BotonNuevoPulsado(object sender)
		{
			// Busco terminales del tipo correspondiente
			var queryTerminales = from x in _ListaTerminalesTipo
								  select new
								  {
									  // Flattens each resource into plain fields; the phone number
									  // and firmware version come from the "Telefono" and
									  // "VersionFW" entries of its configuration text.
									  ID = x.ID,
									  NSerie = x.NSerie,
									  CIU = PAComun.Clases.Recursos.GetCampoConfig(x.Configuracion.ToString(), "Telefono"),
									  Descripcion = x.Descripcion,
									  VersionFW = PAComun.Clases.Recursos.GetCampoConfig(x.Configuracion.ToString(), "VersionFW"),
									  IDTipoEstadoRecurso = x.REC_TipoEstadoRecurso.ID,
									  EstadoRecurso = x.REC_TipoEstadoRecurso.Nombre
								  };
			// FirstOrDefault runs the query, so an empty ListaTerminalesTipo shows the warning and
			// returns before the search opens.
			if (queryTerminales == null || queryTerminales.FirstOrDefault() == null)
			{
				PGMessageBox.Avisar(Properties.Resources.ApartadoTeleprogramacion_NoTerminalesTipo, Properties.Resources.ApartadoTeleprogramacion_ActualizacionFirmwarePerifericos);
				return;
			}

			// The anonymous field names become the table's column names, so every name used below
			// in CamposBusqueda, CampoID and CamposResultado must match one of them exactly.
			PGConfigBuscadorDataTable configBuscador = new PGConfigBuscadorDataTable(BDDataContext.LINQToDataTable("Terminales", queryTerminales));
			configBuscador.Titulo = string.Format(Properties.Resources.ApartadoTeleprogramacion_SeleccioneTerminalTipo, TipoTerminalNombre);
			configBuscador.Descripcion = string.Format(Properties.Resources.ApartadoTeleprogramacion_SeleccioneTerminalTipo_Desc, TipoTerminalNombre);

			configBuscador.CamposBusqueda.Add
			(
				PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_Cadena("NSerie", Properties.Resources.ApartadoTeleprogramacion_NSerie, ""), Properties.Resources.BuscadorTerminales_IntroduzcaElNumeroDeSerieOUnaParteDelTerminal)
			);

			configBuscador.CamposBusqueda.Add
			(
				PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_Cadena("Descripcion", Properties.Resources.ApartadoSistemaAlarmas_Descripcion, ""), Properties.Resources.BuscadorTerminales_IntroduzcaLaDescripcionOUnaParteDelTerminal)
			);

			// Filters by state ID with the Igual operator; the combo lists REC_TipoEstadoRecurso
			// items by ID and shows their Nombre.
			configBuscador.CamposBusqueda.Add
			(
				PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_ComboBox("IDTipoEstadoRecurso", Properties.Resources.ApartadoTeleprogramacion_EstadoTerminal, null, PGCampoBusqueda.TipoOperadorCampoBusqueda.Igual, typeof(REC_TipoEstadoRecurso), "ID", "Nombre"), Properties.Resources.BuscadorTerminales_SeleccioneElEstadoDeLosRecursosQueDeseaMostrar)
			);

			configBuscador.CamposBusqueda.Add
			(
				PGCampoBusqueda.InsertarDescripcion(new PGCampoBusqueda_Cadena("VersionFW", Properties.Resources.ApartadoTeleprogramacion_Firmware, ""), Properties.Resources.BuscadorTerminales_IntroduzcaLaVersionDelFirmwareQueDeseaBuscar)
			);

			// Sets ID as the field whose values the modal search returns.
			configBuscador.CampoID = "ID";
			// Unlike the other result fields, ID is passed false, while NSerie and the rest take
			// only a name and a title.
			configBuscador.CamposResultado.Add(new PGCampoResultado("ID", "ID", false));
			configBuscador.CamposResultado.Add(new PGCampoResultado("NSerie", Properties.Resources.ApartadoTeleprogramacion_NSerie));
			configBuscador.CamposResultado.Add(new PGCampoResultado("CIU", Properties.Resources.BuscadorTerminales_Extension));
			configBuscador.CamposResultado.Add(new PGCampoResultado("Descripcion", Properties.Resources.ApartadoSistemaAlarmas_Descripcion));
			configBuscador.CamposResultado.Add(new PGCampoResultado("VersionFW", Properties.Resources.ApartadoTeleprogramacion_Firmware));
			configBuscador.CamposResultado.Add(new PGCampoResultado("EstadoRecurso", Properties.Resources.ApartadoTeleprogramacion_EstadoTerminal));

			configBuscador.CampoOrden = "NSerie";
			configBuscador.BusquedaPorCamposActiva = true;
			configBuscador.BusquedaPorCamposVisible = true;

			// A null or empty result means nothing was chosen, and the grid stays as it was.
			List<int> listaIDsSeleccionados = PGNucleo.PGFContenedorCliente.IContenedorCliente.BuscarElementosModal(configBuscador);
			if (listaIDsSeleccionados != null && listaIDsSeleccionados.Count > 0)
			{
				foreach (int id in listaIDsSeleccionados)
				{
					// An ID not found in ListaTerminalesTipo yields null, which
					// InsertarTerminalEnLista ignores. For example, if 5 and 7 are chosen and ID 5
					// is already in the grid, only 7 is added.
					InsertarTerminalEnLista(_ListaTerminalesTipo.FirstOrDefault(x => x.ID == id));
				}
			}

		}

		private void InsertarTerminalEnLista(REC_Recurso terminal)
		{
            if (terminal == null) return;

            // Compares IDs, not references, so another REC_Recurso instance with the same ID still
            // counts as a duplicate.
            foreach (DataGridViewRow fila in _DGVTerminales.Rows)
            {
                // Ya se encuentra el mismo terminal insertado en la lista
                if (((fila.Tag as REC_Recurso).ID == terminal.ID))
                {
                    return;
                }
            }

            // Rows.Add(1) returns the index of the blank row it creates, and that index is used to
            // fetch the row.
            DataGridViewRow nuevaFila = _DGVTerminales.Rows[_DGVTerminales.Rows.Add(1)];
            // LeerDatosDeControles reads this Tag later, and the duplicate check above relies on
            // it too.
            nuevaFila.Tag = terminal;
            nuevaFila.Cells[this.Col_Descripcion.Name].Value = terminal.Descripcion;
            nuevaFila.Cells[this.Col_NSerie.Name].Value = terminal.NSerie;
            ConfiguracionRecursoXML config = PAComun.ExtensionBD.LeerConfiguracion(terminal);
            // NX0015 resources keep their address and firmware in an NX0015 configuration, so
            // the extension column shows the IP instead of a phone number; the cast throws if the
            // configuration read is of another class.
            if (terminal.IDTipoRecurso == (int)PAEnumTiposRecurso.NX0015)
            {
                nuevaFila.Cells[this.Col_CIU.Name].Value = ((PAComun.ConfiguracionRecursosXML.NX0015)config).IP;
                nuevaFila.Cells[this.Col_Firmware.Name].Value = ((PAComun.ConfiguracionRecursosXML.NX0015)config).VersionFW;
            }
            else
            {
                nuevaFila.Cells[this.Col_CIU.Name].Value = ((Terminal)config).Telefono;

                // The firmware cell depends on TipoTerminal, not on the terminal's own
                // IDTipoRecurso; with NX0020 or NX0340 the inner configuration is cast with
                // "as", so a mismatched type leaves null and reading VersionFW throws.
                if (TipoTerminal == (int)Terminal.TipoModeloTerminal.NX0020)
                {
                    nuevaFila.Cells[this.Col_Firmware.Name].Value = (((Terminal)config).ConfiguracionTerminal as ConfiguracionTerminalFenbenia).VersionFW;
                }
                else if (TipoTerminal == (int)Terminal.TipoModeloTerminal.NX0340)
                {
                    nuevaFila.Cells[this.Col_Firmware.Name].Value = (((Terminal)config).ConfiguracionTerminal as PAComun.ConfiguracionRecursosXML.ConfiguracionNX0340).VersionFW;
                }
                else
                {
                    nuevaFila.Cells[this.Col_Firmware.Name].Value = "";
                }
            }
        }

		/// <summary>
		/// Bundles one terminal's search fields as public fields. The constructor copies its seven
		/// arguments in order, so desc fills Descripcion and versionFirm fills VersionFirmware.
		/// </summary>
		public class Terminales
		{
			public int ID;
			public string NSerie;
			public string Descripcion;
			public int IDTipoEstadoRecurso;
			public string EstadoRecurso;
			public string CIU;
			public string VersionFirmware;

			public Terminales(int id, string nSerie, string desc, int idEstado, string estado, string ciu, string versionFirm)
			{
				ID = id;
				NSerie = nSerie;
				Descripcion = desc;
				IDTipoEstadoRecurso = idEstado;
				EstadoRecurso = estado;
				CIU = ciu;
				VersionFirmware = versionFirm;
			}
		}

    }
}
