// Stand-in for the product's SQL Server database (assembly BD): a shared in-memory store of rows,
// loaded from and saved to a plain XML data file.
// File format: <Datos><REC_Recursos><REC_Recurso ID="1" Nombre="..."><Configuracion><Terminal .../></Configuracion></REC_Recurso></REC_Recursos>...</Datos>
// One element per table (the table's plural name) holding one element per row (the entity name).
// Simple columns are attributes (a missing attribute is null); XElement columns are child
// elements holding the XML; Binary columns are base64 attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace BD
{
    /// <summary>Columns, navigation properties and identity of one entity type, read by reflection.</summary>
    internal class Mapa
    {
        internal class Referencia
        {
            public PropertyInfo Navegacion;
            public PropertyInfo Clave;
        }

        internal class Coleccion
        {
            public PropertyInfo Propiedad;
            public Type Padre;
            public Type Elemento;
            public PropertyInfo Clave;
        }

        static readonly Dictionary<Type, Mapa> _Mapas = new Dictionary<Type, Mapa>();
        static List<Type> _Tipos;

        public Type Tipo;
        public string NombreTabla;
        public PropertyInfo[] Columnas;
        public PropertyInfo ID;
        public List<Referencia> Referencias = new List<Referencia>();
        public List<Coleccion> Colecciones = new List<Coleccion>();
        /// <summary>Collections of other types whose elements are of this type.</summary>
        public List<Coleccion> ColeccionesQueContienen = new List<Coleccion>();

        /// <summary>Every entity type of the assembly (public classes with [Columna] properties).</summary>
        public static List<Type> Tipos
        {
            get
            {
                lock (_Mapas)
                {
                    if (_Tipos == null)
                    {
                        _Tipos = typeof(Mapa).Assembly.GetTypes()
                            .Where(t => t.IsPublic && t.IsClass && t.GetProperties().Any(p => p.IsDefined(typeof(ColumnaAttribute), false)))
                            .OrderBy(t => t.Name, StringComparer.Ordinal).ToList();
                    }
                    return _Tipos;
                }
            }
        }

        public static Mapa De(Type tipo)
        {
            List<Type> tipos = Tipos;
            lock (_Mapas)
            {
                if (_Mapas.Count == 0)
                {
                    foreach (Type t in tipos)
                        _Mapas[t] = new Mapa(t);
                    foreach (Mapa m in _Mapas.Values)
                        foreach (Coleccion c in m.Colecciones)
                            _Mapas[c.Elemento].ColeccionesQueContienen.Add(c);
                }
                Mapa mapa;
                if (!_Mapas.TryGetValue(tipo, out mapa))
                    throw new InvalidOperationException("El tipo " + tipo.Name + " no es una entidad de BD");
                return mapa;
            }
        }

        Mapa(Type tipo)
        {
            Tipo = tipo;
            NombreTabla = tipo.Name + "s";
            Columnas = tipo.GetProperties().Where(p => p.IsDefined(typeof(ColumnaAttribute), false)).ToArray();
            ID = Columnas.FirstOrDefault(p => p.Name == "ID" && p.PropertyType == typeof(int));
            foreach (PropertyInfo p in tipo.GetProperties())
            {
                var r = (ReferenciaAttribute)p.GetCustomAttributes(typeof(ReferenciaAttribute), false).FirstOrDefault();
                if (r != null)
                    Referencias.Add(new Referencia { Navegacion = p, Clave = tipo.GetProperty(r.Clave) });
                var c = (ColeccionAttribute)p.GetCustomAttributes(typeof(ColeccionAttribute), false).FirstOrDefault();
                if (c != null)
                {
                    Type elemento = p.PropertyType.GetGenericArguments()[0];
                    Colecciones.Add(new Coleccion { Propiedad = p, Padre = tipo, Elemento = elemento, Clave = elemento.GetProperty(c.Clave) });
                }
            }
        }

        public object LeerID(object entidad)
        {
            return ID == null ? null : ID.GetValue(entidad);
        }

        /// <summary>New instance with the column values of the origin (XML columns cloned).</summary>
        public object Clonar(object origen)
        {
            object copia = Activator.CreateInstance(Tipo);
            CopiarColumnas(origen, copia);
            return copia;
        }

        public void CopiarColumnas(object origen, object destino)
        {
            foreach (PropertyInfo p in Columnas)
                p.SetValue(destino, ClonarValor(p.GetValue(origen)));
        }

        public object[] LeerColumnas(object entidad)
        {
            return Columnas.Select(p => ClonarValor(p.GetValue(entidad))).ToArray();
        }

        public bool Modificada(object entidad, object[] originales)
        {
            for (int i = 0; i < Columnas.Length; i++)
                if (!Iguales(Columnas[i].GetValue(entidad), originales[i]))
                    return true;
            return false;
        }

        static object ClonarValor(object valor)
        {
            XElement x = valor as XElement;
            return x == null ? valor : new XElement(x);
        }

        static bool Iguales(object a, object b)
        {
            if (a == null || b == null)
                return a == null && b == null;
            if (a is XElement && b is XElement)
                return XNode.DeepEquals((XElement)a, (XElement)b);
            return a.Equals(b);
        }

        // ---- XML ----

        public XElement AXml(object entidad)
        {
            XElement fila = new XElement(Tipo.Name);
            foreach (PropertyInfo p in Columnas)
            {
                object valor = p.GetValue(entidad);
                if (valor == null)
                    continue;
                if (valor is XElement)
                    fila.Add(new XElement(p.Name, new XElement((XElement)valor)));
                else if (valor is Binary)
                    fila.SetAttributeValue(p.Name, Convert.ToBase64String(((Binary)valor).ToArray()));
                else if (valor is DateTime)
                    fila.SetAttributeValue(p.Name, XmlConvert.ToString((DateTime)valor, XmlDateTimeSerializationMode.RoundtripKind));
                else if (valor is bool)
                    fila.SetAttributeValue(p.Name, XmlConvert.ToString((bool)valor));
                else
                    fila.SetAttributeValue(p.Name, Convert.ToString(valor, System.Globalization.CultureInfo.InvariantCulture));
            }
            return fila;
        }

        public object DeXml(XElement fila)
        {
            object entidad = Activator.CreateInstance(Tipo);
            foreach (PropertyInfo p in Columnas)
            {
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                if (t == typeof(XElement))
                {
                    XElement hijo = fila.Element(p.Name);
                    if (hijo != null && hijo.Elements().Any())
                        p.SetValue(entidad, new XElement(hijo.Elements().First()));
                    continue;
                }
                XAttribute a = fila.Attribute(p.Name);
                if (a == null)
                    continue;
                object valor;
                if (t == typeof(string))
                    valor = a.Value;
                else if (t == typeof(Binary))
                    valor = new Binary(Convert.FromBase64String(a.Value));
                else if (t == typeof(DateTime))
                    valor = XmlConvert.ToDateTime(a.Value, XmlDateTimeSerializationMode.RoundtripKind);
                else if (t == typeof(bool))
                    valor = XmlConvert.ToBoolean(a.Value);
                else
                    valor = Convert.ChangeType(a.Value, t, System.Globalization.CultureInfo.InvariantCulture);
                p.SetValue(entidad, valor);
            }
            return entidad;
        }
    }

    /// <summary>The shared store: one list of rows per entity type. Rows here are never handed out; contexts copy them.</summary>
    internal static class Almacen
    {
        public static readonly object Cerrojo = new object();
        static string _Fichero;
        static bool _Cargado;
        static readonly Dictionary<Type, List<object>> _Tablas = new Dictionary<Type, List<object>>();

        /// <summary>Grows on every change of the store, so contexts know when to look for new rows.</summary>
        public static int Version;

        public static string Fichero
        {
            get { lock (Cerrojo) return _Fichero; }
            set
            {
                lock (Cerrojo)
                {
                    _Fichero = value;
                    _Cargado = false;
                    Version++;
                }
            }
        }

        public static void Reiniciar(string fichero)
        {
            lock (Cerrojo)
            {
                _Fichero = fichero;
                _Tablas.Clear();
                _Cargado = true;
                Version++;
            }
        }

        /// <summary>Rows of a table (call inside the lock).</summary>
        public static List<object> Filas(Type tipo)
        {
            Cargar();
            List<object> filas;
            if (!_Tablas.TryGetValue(tipo, out filas))
            {
                filas = new List<object>();
                _Tablas[tipo] = filas;
            }
            return filas;
        }

        static void Cargar()
        {
            if (_Cargado)
                return;
            _Cargado = true;
            _Tablas.Clear();
            if (string.IsNullOrEmpty(_Fichero) || !File.Exists(_Fichero))
                return;
            XElement raiz = XElement.Load(_Fichero);
            foreach (Type tipo in Mapa.Tipos)
            {
                Mapa mapa = Mapa.De(tipo);
                List<object> filas = new List<object>();
                foreach (XElement tabla in raiz.Elements(mapa.NombreTabla))
                    foreach (XElement fila in tabla.Elements(tipo.Name))
                        filas.Add(mapa.DeXml(fila));
                _Tablas[tipo] = filas;
            }
        }

        /// <summary>Writes the store to the data file (call inside the lock); nothing when there is no file.</summary>
        public static void Guardar()
        {
            if (string.IsNullOrEmpty(_Fichero))
                return;
            XElement raiz = new XElement("Datos");
            foreach (Type tipo in Mapa.Tipos)
            {
                List<object> filas;
                if (!_Tablas.TryGetValue(tipo, out filas) || filas.Count == 0)
                    continue;
                Mapa mapa = Mapa.De(tipo);
                raiz.Add(new XElement(mapa.NombreTabla, filas.Select(f => mapa.AXml(f))));
            }
            string directorio = Path.GetDirectoryName(Path.GetFullPath(_Fichero));
            Directory.CreateDirectory(directorio);
            raiz.Save(_Fichero);
        }
    }
}
