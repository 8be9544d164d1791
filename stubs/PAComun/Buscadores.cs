// Stand-in for the shared domain library (PAComun): ready-made search configurations and lists
// read from the data layer.
using System.Collections.Generic;
using System.Linq;
using BD;
using PGNucleo.Clases.Areas.PGBuscador;

namespace PAComun
{
    public static class Buscadores
    {
        public static List<REC_TipoRecurso> GetListaTiposRecurso(BDDataContext dc)
        {
            return dc.REC_TipoRecursos.OrderBy(x => x.Referencia).ToList();
        }

        /// <summary>
        /// Search of one resource; the result column "ID" is REC_Recurso.ID.
        /// </summary>
        public static PGConfigBuscadorDataTable DeRecursos()
        {
            using (BDDataContext dc = new BDDataContext())
            {
                var filas = dc.REC_Recursos.ToList().Select(x => new
                {
                    x.ID,
                    x.Nombre,
                    x.NSerie,
                    Tipo = x.REC_TipoRecurso == null ? "" : x.REC_TipoRecurso.Referencia,
                    Zona = x.PLA_Zona == null ? "" : x.PLA_Zona.Nombre,
                }).ToList();
                var b = new PGConfigBuscadorDataTable(BDDataContext.LINQToDataTable("Recursos", filas));
                b.Titulo = "Recursos";
                b.Descripcion = "Seleccione un recurso";
                b.CampoID = "ID";
                b.CampoOrden = "Nombre";
                b.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("Nombre", "Nombre", ""));
                b.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("Zona", "Zona", ""));
                b.CamposResultado.Add(new PGCampoResultado("ID", "ID", false));
                b.CamposResultado.Add(new PGCampoResultado("Nombre", "Nombre"));
                b.CamposResultado.Add(new PGCampoResultado("NSerie", "Nº de serie"));
                b.CamposResultado.Add(new PGCampoResultado("Tipo", "Tipo"));
                b.CamposResultado.Add(new PGCampoResultado("Zona", "Zona"));
                return b;
            }
        }

        /// <summary>
        /// Search of one zone; the result column "ID" is PLA_Zona.ID.
        /// </summary>
        public static PGConfigBuscadorDataTable DeZonas()
        {
            using (BDDataContext dc = new BDDataContext())
            {
                var filas = dc.PLA_Zonas.ToList().Select(x => new { x.ID, x.Nombre }).ToList();
                var b = new PGConfigBuscadorDataTable(BDDataContext.LINQToDataTable("Zonas", filas));
                b.Titulo = "Zonas";
                b.Descripcion = "Seleccione una zona";
                b.CampoID = "ID";
                b.CampoOrden = "Nombre";
                b.CamposBusqueda.Add(new PGCampoBusqueda_Cadena("Nombre", "Nombre", ""));
                b.CamposResultado.Add(new PGCampoResultado("ID", "ID", false));
                b.CamposResultado.Add(new PGCampoResultado("Nombre", "Nombre"));
                return b;
            }
        }
    }
}
