// Stand-in for the host's UI framework (PGNucleo): the search configurations the host's search dialog
// (FBuscador) and report views take: search fields, result columns, the id column, and the data
// (an SQL view, or a DataTable).
using System;
using System.Collections.Generic;
using System.Data;

namespace PGNucleo.Clases.Areas.PGBuscador
{
    public abstract class PGConfigBuscador
    {
        public string Titulo { get; set; }

        public string Descripcion { get; set; }

        public List<PGCampoBusqueda> CamposBusqueda { get; } = new List<PGCampoBusqueda>();

        public List<PGCampoResultado> CamposResultado { get; } = new List<PGCampoResultado>();

        public string CampoID { get; set; }

        public string CampoOrden { get; set; }

        public bool BusquedaPorCamposActiva { get; set; } = true;

        public bool BusquedaPorCamposVisible { get; set; } = true;
    }

    public class PGConfigBuscadorSQL : PGConfigBuscador
    {
        public string VistaSQL { get; set; }

        public bool OpcionBD_ConcactNullYieldsNull { get; set; }
    }

    public class PGConfigBuscadorDataTable : PGConfigBuscador
    {
        public PGConfigBuscadorDataTable(DataTable tabla)
        {
            Tabla = tabla;
        }

        public DataTable Tabla { get; }

        public bool BuscarAlIniciar { get; set; }
    }

    public class PGCampoResultado
    {
        public PGCampoResultado(string campo, string titulo)
            : this(campo, titulo, true)
        {
        }

        public PGCampoResultado(string campo, string titulo, bool visible)
        {
            Campo = campo;
            Titulo = titulo;
            Visible = visible;
        }

        public string Campo { get; }

        public string Titulo { get; }

        public bool Visible { get; }
    }

    public abstract class PGCampoBusqueda
    {
        public enum TipoOperadorCampoBusqueda
        {
            Igual
        }

        protected PGCampoBusqueda(string campo, string titulo)
        {
            Campo = campo;
            Titulo = titulo;
        }

        public string Campo { get; }

        public string Titulo { get; }

        public string Descripcion { get; set; }

        public static PGCampoBusqueda InsertarDescripcion(PGCampoBusqueda campo, string descripcion)
        {
            campo.Descripcion = descripcion;
            return campo;
        }
    }

    // Text field: rows whose column contains the text (case-insensitive).
    public class PGCampoBusqueda_Cadena : PGCampoBusqueda
    {
        public PGCampoBusqueda_Cadena(string campo, string titulo, string valorInicial)
            : base(campo, titulo)
        {
            ValorInicial = valorInicial;
        }

        public string ValorInicial { get; }
    }

    // Combo field: rows whose column equals the chosen value. The options come from an SQL query
    // (needs the product's SQL Server database) or from the rows of an entity table of BD.
    public class PGCampoBusqueda_ComboBox : PGCampoBusqueda
    {
        public PGCampoBusqueda_ComboBox(string campo, string titulo, object valorInicial, TipoOperadorCampoBusqueda operador, string consultaSQL, string campoValor, string campoTexto)
            : base(campo, titulo)
        {
            ValorInicial = valorInicial;
            Operador = operador;
            ConsultaSQL = consultaSQL;
            CampoValor = campoValor;
            CampoTexto = campoTexto;
        }

        public PGCampoBusqueda_ComboBox(string campo, string titulo, object valorInicial, TipoOperadorCampoBusqueda operador, Type tipoEntidad, string campoValor, string campoTexto)
            : base(campo, titulo)
        {
            ValorInicial = valorInicial;
            Operador = operador;
            TipoEntidad = tipoEntidad;
            CampoValor = campoValor;
            CampoTexto = campoTexto;
        }

        public object ValorInicial { get; }

        public TipoOperadorCampoBusqueda Operador { get; }

        public string ConsultaSQL { get; }

        public Type TipoEntidad { get; }

        public string CampoValor { get; }

        public string CampoTexto { get; }
    }

    // Date range field: rows whose date lies between the two dates given (either may be left open).
    public class PGCampoBusqueda_RangoFecha : PGCampoBusqueda
    {
        public PGCampoBusqueda_RangoFecha(string campo, string titulo)
            : base(campo, titulo)
        {
        }
    }

    // Number field: rows whose column equals the number.
    public class PGCampoBusqueda_Numero : PGCampoBusqueda
    {
        public PGCampoBusqueda_Numero(string campo, string titulo)
            : base(campo, titulo)
        {
        }
    }
}
