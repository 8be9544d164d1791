// Stand-in for the shared domain library (PAComun): extension methods on the data layer's
// entities. Each configuration column (XElement) holds one object serialized with
// PGObjetoSerializableXML; reading deserializes it, writing serializes it back.
using System;
using System.Xml.Linq;
using BD;
using PAComun.ConfiguracionRecursosXML;
using PAComun.ServicioAlarmas;
using PGNucleo;

namespace PAComun
{
    public static class ExtensionBD
    {
        static object Leer(Type tipo, XElement xml)
        {
            if (xml == null)
                return null;
            if (tipo == null)
                throw new Exception("No se encuentra la clase de la configuración " + xml.Name.LocalName);
            return PGObjetoSerializableXML.Deserializar(tipo, xml.ToString());
        }

        static XElement Escribir(PGObjetoSerializableXML objeto)
        {
            if (objeto == null)
                return null;
            return XElement.Parse(objeto.Serializar());
        }

        public static ConfiguracionGrupoTrabajador LeerConfiguracion(this SAT_GrupoTrabajador e)
        {
            return (ConfiguracionGrupoTrabajador)Leer(typeof(ConfiguracionGrupoTrabajador), e.Configuracion);
        }

        public static void EscribirConfiguracion(this SAT_GrupoTrabajador e, ConfiguracionGrupoTrabajador c)
        {
            e.Configuracion = Escribir(c);
        }

        /// <summary>
        /// The module's configuration class is the one named by the stored XML's root element;
        /// null when nothing is stored.
        /// </summary>
        public static PGConfiguracion LeerConfiguracion(this PGT_Modulo e)
        {
            if (e.Configuracion == null)
                return null;
            return (PGConfiguracion)Leer(PGObjetoSerializableXML.BuscarTipoPorNombre(e.Configuracion.Name.LocalName), e.Configuracion);
        }

        public static void EscribirConfiguracion(this PGT_Modulo e, PGConfiguracion c)
        {
            e.Configuracion = Escribir(c);
        }

        /// <summary>
        /// The class is the one REC_TipoRecurso.ClaseXML names (the XML's root element when the
        /// type has none); null when the resource has no configuration.
        /// </summary>
        public static ConfiguracionRecursoXML LeerConfiguracion(this REC_Recurso e)
        {
            if (e.Configuracion == null)
                return null;
            string clase = e.REC_TipoRecurso != null && !string.IsNullOrEmpty(e.REC_TipoRecurso.ClaseXML)
                ? e.REC_TipoRecurso.ClaseXML
                : e.Configuracion.Name.LocalName;
            return (ConfiguracionRecursoXML)Leer(PGObjetoSerializableXML.BuscarTipoPorNombre(clase), e.Configuracion);
        }

        public static void EscribirConfiguracion(this REC_Recurso e, ConfiguracionRecursoXML c)
        {
            e.Configuracion = Escribir(c);
        }

        public static ConfiguracionAccionesAlarma LeerConfiguracion(this SAT_ReglaAlarma e)
        {
            return (ConfiguracionAccionesAlarma)Leer(typeof(ConfiguracionAccionesAlarma), e.Configuracion);
        }

        public static void EscribirConfiguracion(this SAT_ReglaAlarma e, ConfiguracionAccionesAlarma c)
        {
            e.Configuracion = Escribir(c);
        }
    }
}
