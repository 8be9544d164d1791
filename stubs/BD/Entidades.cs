// Stand-in for the product's LINQ to SQL entity classes (assembly BD): the tables, columns and
// navigation properties the module reads and writes. [Columna] marks stored columns; [Referencia]
// a to-one navigation (setting it sets the foreign key); [Coleccion] a to-many navigation.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Xml.Linq;

namespace BD
{
    public class PAC_Calendario
    {
        [Columna] public int ID { get; set; }
        [Columna] public string Nombre { get; set; }
    }

    public class PAC_Persona
    {
        [Columna] public int ID { get; set; }
        [Columna] public string Nombre { get; set; }

        [Coleccion("IDPersona")] public List<REC_Recurso> REC_Recursos { get; } = new List<REC_Recurso>();
    }

    public class PGT_Modulo
    {
        [Columna] public int ID { get; set; }
        [Columna] public string Nombre { get; set; }
        [Columna] public XElement Configuracion { get; set; }
    }

    public class PGT_Perfil
    {
        [Columna] public int ID { get; set; }
        [Columna] public string Nombre { get; set; }

        [Coleccion("IDPerfil")] public List<PGT_Usuario_Perfil> PGT_Usuario_Perfils { get; } = new List<PGT_Usuario_Perfil>();
    }

    public class PGT_Usuario
    {
        [Columna] public int ID { get; set; }
        [Columna] public string Nombre { get; set; }

        [Coleccion("IDUsuario")] public List<TRA_Trabajador> TRA_Trabajadors { get; } = new List<TRA_Trabajador>();
    }

    public class PGT_Usuario_Perfil
    {
        [Columna] public int IDUsuario { get; set; }
        [Columna] public int IDPerfil { get; set; }

        PGT_Usuario _PGT_Usuario;
        [Referencia("IDUsuario")]
        public PGT_Usuario PGT_Usuario { get { return _PGT_Usuario; } set { _PGT_Usuario = value; IDUsuario = value == null ? 0 : value.ID; } }
    }

    public class PLA_Zona
    {
        [Columna] public int ID { get; set; }
        [Columna] public string Nombre { get; set; }
        [Columna] public int? IDZonaPadre { get; set; }

        [Coleccion("IDZona")] public List<REC_Recurso> REC_Recursos { get; } = new List<REC_Recurso>();
    }

    public class REC_EstadoConfiguracionRecurso
    {
        [Columna] public int IDRecurso { get; set; }
        [Columna] public bool Nuevo { get; set; }
        [Columna] public bool CambioZona { get; set; }
        [Columna] public bool CambioConfiguracion { get; set; }
    }

    public class REC_Recurso
    {
        [Columna] public int ID { get; set; }
        [Columna] public string Nombre { get; set; }
        [Columna] public string Descripcion { get; set; }
        [Columna] public string NSerie { get; set; }
        [Columna] public int IDTipoRecurso { get; set; }
        [Columna] public int? IDTipoEstadoRecurso { get; set; }
        [Columna] public int? IDZona { get; set; }
        [Columna] public int? IDRecursoPadre { get; set; }
        [Columna] public int? IDPersona { get; set; }
        [Columna] public XElement Configuracion { get; set; }

        REC_TipoRecurso _REC_TipoRecurso;
        [Referencia("IDTipoRecurso")]
        public REC_TipoRecurso REC_TipoRecurso { get { return _REC_TipoRecurso; } set { _REC_TipoRecurso = value; IDTipoRecurso = value == null ? 0 : value.ID; } }

        REC_TipoEstadoRecurso _REC_TipoEstadoRecurso;
        [Referencia("IDTipoEstadoRecurso")]
        public REC_TipoEstadoRecurso REC_TipoEstadoRecurso { get { return _REC_TipoEstadoRecurso; } set { _REC_TipoEstadoRecurso = value; IDTipoEstadoRecurso = value?.ID; } }

        PLA_Zona _PLA_Zona;
        [Referencia("IDZona")]
        public PLA_Zona PLA_Zona { get { return _PLA_Zona; } set { _PLA_Zona = value; IDZona = value?.ID; } }

        REC_Recurso _IDRecursoPadreREC_Recurso;
        [Referencia("IDRecursoPadre")]
        public REC_Recurso IDRecursoPadreREC_Recurso { get { return _IDRecursoPadreREC_Recurso; } set { _IDRecursoPadreREC_Recurso = value; IDRecursoPadre = value?.ID; } }

        [Coleccion("IDRecurso")] public List<SAT_ProgramacionActual> SAT_ProgramacionActuals { get; } = new List<SAT_ProgramacionActual>();
    }

    public class REC_TipoEstadoRecurso
    {
        [Columna] public int ID { get; set; }
        [Columna] public string Nombre { get; set; }
    }

    public class REC_TipoRecurso
    {
        [Columna] public int ID { get; set; }
        [Columna] public string Referencia { get; set; }
        /// <summary>Simple class name of the resource's configuration class (PAComun).</summary>
        [Columna] public string ClaseXML { get; set; }

        /// <summary>Resource type ids of the seed data.</summary>
        public enum EnumTipoSistema
        {
            Terminal = -20,
            NX0015 = -44,
            Luz_Pasillo = -171,
            TerminalIP_500 = -500,
            TerminalIP_516 = -516
        }
    }

    /// <summary>Link "resource type IDTipoRecurso may hang under type IDTipoRecursoPadre".</summary>
    public class REC_TipoRecurso_TipoRecursoPadre
    {
        [Columna] public int IDTipoRecurso { get; set; }
        [Columna] public int IDTipoRecursoPadre { get; set; }

        REC_TipoRecurso _REC_TipoRecurso;
        [Referencia("IDTipoRecurso")]
        public REC_TipoRecurso REC_TipoRecurso { get { return _REC_TipoRecurso; } set { _REC_TipoRecurso = value; IDTipoRecurso = value == null ? 0 : value.ID; } }
    }

    public class SAT_Firmware
    {
        [Columna] public int IDTipoTerminal { get; set; }
        [Columna] public string Version { get; set; }
        [Columna] public DateTime? FechaFichero { get; set; }
        [Columna] public DateTime? FechaCarga { get; set; }
        [Columna] public Binary Firmware { get; set; }
        [Columna] public Binary Overlay { get; set; }
        [Columna] public Binary DataFlash { get; set; }
    }

    public class SAT_FirmwareDispositivo
    {
        [Columna] public int IDTipoDispositivo { get; set; }
        [Columna] public XElement Firmware { get; set; }
    }

    public class SAT_GrupoTrabajador
    {
        [Columna] public int IDGrupoTrabajador { get; set; }
        [Columna] public XElement Configuracion { get; set; }
    }

    public class SAT_ParametroGlobal
    {
        [Columna] public int IDTipoTerminal { get; set; }
        [Columna] public int IDParametro { get; set; }
        [Columna] public string Valor { get; set; }
    }

    public class SAT_ProgramacionActual
    {
        [Columna] public int IDRecurso { get; set; }
        [Columna] public int IDParametro { get; set; }
        [Columna] public string Valor { get; set; }
    }

    public class SAT_ProgramacionPendiente
    {
        [Columna] public int ID { get; set; }
        [Columna] public int IDRecurso { get; set; }
        [Columna] public int IDParametro { get; set; }
        [Columna] public string Valor { get; set; }

        REC_Recurso _REC_Recurso;
        [Referencia("IDRecurso")]
        public REC_Recurso REC_Recurso { get { return _REC_Recurso; } set { _REC_Recurso = value; IDRecurso = value == null ? 0 : value.ID; } }
    }

    public class SAT_ReglaAlarma
    {
        [Columna] public int ID { get; set; }
        [Columna] public int Orden { get; set; }
        [Columna] public string Nombre { get; set; }
        [Columna] public string Observaciones { get; set; }
        [Columna] public int? IDTipoAlarma { get; set; }
        [Columna] public int? IDRecurso { get; set; }
        [Columna] public int? IDCalendario { get; set; }
        [Columna] public int? IDZona { get; set; }
        [Columna] public int? IDTipoRecurso { get; set; }
        [Columna] public XElement Configuracion { get; set; }

        SBA_TipoAlarma _SBA_TipoAlarma;
        [Referencia("IDTipoAlarma")]
        public SBA_TipoAlarma SBA_TipoAlarma { get { return _SBA_TipoAlarma; } set { _SBA_TipoAlarma = value; IDTipoAlarma = value?.ID; } }

        REC_Recurso _REC_Recurso;
        [Referencia("IDRecurso")]
        public REC_Recurso REC_Recurso { get { return _REC_Recurso; } set { _REC_Recurso = value; IDRecurso = value?.ID; } }

        PAC_Calendario _PAC_Calendario;
        [Referencia("IDCalendario")]
        public PAC_Calendario PAC_Calendario { get { return _PAC_Calendario; } set { _PAC_Calendario = value; IDCalendario = value?.ID; } }

        PLA_Zona _PLA_Zona;
        [Referencia("IDZona")]
        public PLA_Zona PLA_Zona { get { return _PLA_Zona; } set { _PLA_Zona = value; IDZona = value?.ID; } }

        REC_TipoRecurso _REC_TipoRecurso;
        [Referencia("IDTipoRecurso")]
        public REC_TipoRecurso REC_TipoRecurso { get { return _REC_TipoRecurso; } set { _REC_TipoRecurso = value; IDTipoRecurso = value?.ID; } }

        /// <summary>A new, detached rule with the same values and references (no ID).</summary>
        public static SAT_ReglaAlarma Copiar(SAT_ReglaAlarma origen)
        {
            SAT_ReglaAlarma regla = new SAT_ReglaAlarma();
            regla.Orden = origen.Orden;
            regla.Nombre = origen.Nombre;
            regla.Observaciones = origen.Observaciones;
            regla.IDTipoAlarma = origen.IDTipoAlarma;
            regla.IDRecurso = origen.IDRecurso;
            regla.IDCalendario = origen.IDCalendario;
            regla.IDZona = origen.IDZona;
            regla.IDTipoRecurso = origen.IDTipoRecurso;
            regla._SBA_TipoAlarma = origen._SBA_TipoAlarma;
            regla._REC_Recurso = origen._REC_Recurso;
            regla._PAC_Calendario = origen._PAC_Calendario;
            regla._PLA_Zona = origen._PLA_Zona;
            regla._REC_TipoRecurso = origen._REC_TipoRecurso;
            regla.Configuracion = origen.Configuracion == null ? null : new XElement(origen.Configuracion);
            return regla;
        }

        /// <summary>Marks the rule for deletion in the context (a pending insert is just dropped).</summary>
        public void EliminarDeBD(BDDataContext dc)
        {
            dc.SAT_ReglaAlarmas.DeleteOnSubmit(this);
        }
    }

    public class SAT_ReglaCicloVidaAlarma
    {
        [Columna] public int ID { get; set; }
        [Columna] public int Orden { get; set; }
        [Columna] public bool Atender { get; set; }
        [Columna] public bool Codificar { get; set; }
        [Columna] public int? IDTipoAlarma { get; set; }
        [Columna] public int? IDTipoRecurso { get; set; }
        [Columna] public int? IDRecurso { get; set; }
        [Columna] public int? IDZona { get; set; }

        /// <summary>Marks the rule for deletion in the context (a pending insert is just dropped).</summary>
        public void EliminarDeBD(BDDataContext dc)
        {
            dc.SAT_ReglaCicloVidaAlarmas.DeleteOnSubmit(this);
        }
    }

    public class SAT_TipoDispositivo
    {
        [Columna] public int ID { get; set; }
        [Columna] public string Nombre { get; set; }
    }

    public class SBA_TipoAlarma
    {
        [Columna] public int ID { get; set; }
        [Columna] public string Nombre { get; set; }
        [Columna] public int Prioridad { get; set; }
    }

    public class TRA_GrupoTrabajador
    {
        [Columna] public int ID { get; set; }
        [Columna] public string Nombre { get; set; }
        [Columna] public int? IDPerfil { get; set; }

        PGT_Perfil _PGT_Perfil;
        [Referencia("IDPerfil")]
        public PGT_Perfil PGT_Perfil { get { return _PGT_Perfil; } set { _PGT_Perfil = value; IDPerfil = value?.ID; } }
    }

    public class TRA_Trabajador
    {
        [Columna] public int ID { get; set; }
        [Columna] public int IDPersona { get; set; }
        [Columna] public int? IDUsuario { get; set; }

        PAC_Persona _PAC_Persona;
        [Referencia("IDPersona")]
        public PAC_Persona PAC_Persona { get { return _PAC_Persona; } set { _PAC_Persona = value; IDPersona = value == null ? 0 : value.ID; } }
    }
}
