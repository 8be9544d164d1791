// Stand-in for the host's UI framework (PGNucleo): PGObjetoSerializableXML, base of the XML-serializable
// configuration objects. Serialization is System.Xml.Serialization.XmlSerializer; the concrete subclasses
// of the element/property types reachable from the serialized type (e.g. the alarm actions of a
// List<AccionAlarma>) are found by reflection among the loaded assemblies and passed as extra types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace PGNucleo
{
    public class PGObjetoSerializableXML
    {
        static readonly Dictionary<Type, XmlSerializer> _Serializadores = new Dictionary<Type, XmlSerializer>();

        /// <summary>The object as an XML string (no declaration).</summary>
        public string Serializar()
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            XmlWriterSettings ajustes = new XmlWriterSettings();
            ajustes.OmitXmlDeclaration = true;
            ajustes.Indent = true;
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, ajustes))
                DarSerializador(GetType()).Serialize(w, this, ns);
            return sb.ToString();
        }

        public static object Deserializar(Type tipo, string xml)
        {
            using (StringReader r = new StringReader(xml))
                return DarSerializador(tipo).Deserialize(r);
        }

        public static object DeserializarFichero(Type tipo, string rutaFichero)
        {
            using (StreamReader r = new StreamReader(rutaFichero))
                return DarSerializador(tipo).Deserialize(r);
        }

        /// <summary>A new instance of the class with that simple, full or assembly-qualified name.</summary>
        public static object CrearInstancia(string nombreClase)
        {
            Type t = BuscarTipoPorNombre(nombreClase);
            if (t == null)
                throw new ArgumentException("No se encuentra la clase '" + nombreClase + "'", nameof(nombreClase));
            return Activator.CreateInstance(t);
        }

        /// <summary>
        /// The type with that full or simple name in the loaded assemblies (then in the assemblies they
        /// reference), preferring subclasses of PGObjetoSerializableXML; null when there is none.
        /// </summary>
        public static Type BuscarTipoPorNombre(string nombreClase)
        {
            if (string.IsNullOrEmpty(nombreClase))
                return null;
            Type t = Buscar(nombreClase, AppDomain.CurrentDomain.GetAssemblies());
            if (t != null)
                return t;
            if (nombreClase.Contains(","))
            {
                t = Type.GetType(nombreClase, false);
                if (t != null)
                    return t;
            }
            List<Assembly> nuevos = new List<Assembly>();
            HashSet<string> cargados = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetName().Name));
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies().Where(x => !EsDelSistema(x)).ToList())
            {
                foreach (AssemblyName n in a.GetReferencedAssemblies())
                {
                    if (!cargados.Add(n.Name))
                        continue;
                    try
                    {
                        nuevos.Add(Assembly.Load(n));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return Buscar(nombreClase, nuevos);
        }

        static Type Buscar(string nombre, IEnumerable<Assembly> ensamblados)
        {
            List<Type> tipos = ensamblados.OrderBy(x => EsDelSistema(x)).SelectMany(Tipos).ToList();
            Type t = tipos.FirstOrDefault(x => x.FullName == nombre);
            if (t == null)
                t = tipos.FirstOrDefault(x => x.Name == nombre && typeof(PGObjetoSerializableXML).IsAssignableFrom(x));
            if (t == null)
                t = tipos.FirstOrDefault(x => x.Name == nombre);
            return t;
        }

        static bool EsDelSistema(Assembly a)
        {
            string n = a.GetName().Name;
            return n == "mscorlib" || n == "netstandard" || n.StartsWith("System") || n.StartsWith("Microsoft") || n.StartsWith("Mono");
        }

        static IEnumerable<Type> Tipos(Assembly a)
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(x => x != null);
            }
            catch (Exception)
            {
                return Type.EmptyTypes;
            }
        }

        /// <summary>The public concrete classes (with a parameterless constructor) assignable to tipoBase, itself included.</summary>
        internal static List<Type> TiposDerivados(Type tipoBase)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Where(x => !EsDelSistema(x)).SelectMany(Tipos)
                .Where(x => tipoBase.IsAssignableFrom(x) && x.IsClass && !x.IsAbstract && !x.IsGenericTypeDefinition
                            && (x.IsPublic || x.IsNestedPublic) && x.GetConstructor(Type.EmptyTypes) != null)
                .Distinct().ToList();
        }

        static XmlSerializer DarSerializador(Type tipo)
        {
            lock (_Serializadores)
            {
                XmlSerializer s;
                if (_Serializadores.TryGetValue(tipo, out s))
                    return s;
                try
                {
                    s = new XmlSerializer(tipo, TiposExtra(tipo).ToArray());
                }
                catch (InvalidOperationException)
                {
                    s = new XmlSerializer(tipo);
                }
                _Serializadores[tipo] = s;
                return s;
            }
        }

        /// <summary>Subclasses of the non-system classes reachable through public properties, list elements included.</summary>
        static List<Type> TiposExtra(Type raiz)
        {
            List<Type> extra = new List<Type>();
            HashSet<Type> vistos = new HashSet<Type> { raiz };
            Queue<Type> pendientes = new Queue<Type>();
            pendientes.Enqueue(raiz);
            while (pendientes.Count > 0)
            {
                Type t = pendientes.Dequeue();
                List<Type> candidatos = new List<Type>();
                if (t.IsGenericType)
                    candidatos.AddRange(t.GetGenericArguments());
                if (t.IsArray)
                    candidatos.Add(t.GetElementType());
                if (!EsDelSistema(t.Assembly))
                {
                    foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        Type pt = p.PropertyType;
                        candidatos.Add(pt);
                        if (pt.IsArray)
                            candidatos.Add(pt.GetElementType());
                        if (pt.IsGenericType)
                            candidatos.AddRange(pt.GetGenericArguments());
                    }
                }
                foreach (Type c in candidatos)
                {
                    if (!c.IsClass || EsDelSistema(c.Assembly))
                        continue;
                    foreach (Type d in TiposDerivados(c).Concat(new[] { c }))
                    {
                        if (!vistos.Add(d))
                            continue;
                        if (d != c)
                            extra.Add(d);
                        pendientes.Enqueue(d);
                    }
                }
            }
            return extra;
        }
    }
}
