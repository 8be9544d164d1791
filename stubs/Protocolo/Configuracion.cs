// Stand-in for the terminals' protocol library (Protocolo): the protocol configuration classes.
// The parameter sets (ids, names, ranges, categories) are the stand-in's own, not the devices'.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Protocolo
{
    /// <summary>
    /// Base of the protocol configurations. Each public property marked [Parametro(id)] is one
    /// protocol parameter; values travel as strings (bool "1"/"0", numbers in invariant culture).
    /// </summary>
    public abstract class Configuracion
    {
        /// <summary>Protocol parameter id of a property.</summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class Parametro : Attribute
        {
            public int ID { get; private set; }

            public Parametro(int id)
            {
                ID = id;
            }
        }

        /// <summary>Allowed range of an integer property; checked in the setter.</summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class Rango : Attribute
        {
            public int Minimo { get; private set; }
            public int Maximo { get; private set; }

            public Rango(int minimo, int maximo)
            {
                Minimo = minimo;
                Maximo = maximo;
            }
        }

        /// <summary>The parameter belongs to each terminal, not to the global set.</summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class PorTerminal : Attribute
        {
        }

        /// <summary>One parameter: id and value as text.</summary>
        public class ParConfig
        {
            public int IDParametro { get; set; }
            public string Valor { get; set; }

            public ParConfig()
            {
            }

            public ParConfig(int idParametro, string valor)
            {
                IDParametro = idParametro;
                Valor = valor;
            }
        }

        /// <summary>
        /// Called from the setters: throws ArgumentOutOfRangeException (ParamName = property name)
        /// when the value is outside the property's [Rango].
        /// </summary>
        protected int ComprobarRango(int valor, [CallerMemberName] string propiedad = null)
        {
            Rango r = (Rango)Attribute.GetCustomAttribute(GetType().GetProperty(propiedad), typeof(Rango));
            if (r != null && (valor < r.Minimo || valor > r.Maximo))
                throw new ArgumentOutOfRangeException(propiedad, string.Format("El valor debe estar entre {0} y {1}.", r.Minimo, r.Maximo));
            return valor;
        }

        private static IEnumerable<KeyValuePair<int, PropertyInfo>> Parametros(object configuracion)
        {
            foreach (PropertyInfo p in configuracion.GetType().GetProperties())
            {
                Parametro a = (Parametro)Attribute.GetCustomAttribute(p, typeof(Parametro));
                if (a != null)
                    yield return new KeyValuePair<int, PropertyInfo>(a.ID, p);
            }
        }

        /// <summary>Property name of the parameter, or null when the configuration has no such parameter.</summary>
        public static string NombrePorParametro(object configuracion, int idParametro)
        {
            foreach (var par in Parametros(configuracion))
                if (par.Key == idParametro)
                    return par.Value.Name;
            return null;
        }

        /// <summary>Parameter id of the property, or -1 when the name is not a parameter.</summary>
        public static int ParametroPorNombre(object configuracion, string nombre)
        {
            foreach (var par in Parametros(configuracion))
                if (par.Value.Name == nombre)
                    return par.Key;
            return -1;
        }

        /// <summary>Every parameter of the configuration, by ascending id.</summary>
        public static List<ParConfig> Serializar(Configuracion configuracion)
        {
            return Parametros(configuracion)
                .OrderBy(x => x.Key)
                .Select(x => new ParConfig(x.Key, ATexto(x.Value.GetValue(configuracion, null))))
                .ToList();
        }

        /// <summary>
        /// Sets the properties from the list. Unknown ids, null values and values that do not
        /// convert or are out of range are left out.
        /// </summary>
        public static void Deserializar(List<ParConfig> parametros, Configuracion destino)
        {
            var propiedades = Parametros(destino).ToDictionary(x => x.Key, x => x.Value);
            foreach (ParConfig pc in parametros)
            {
                PropertyInfo p;
                if (pc == null || pc.Valor == null || !propiedades.TryGetValue(pc.IDParametro, out p))
                    continue;
                try
                {
                    p.SetValue(destino, DeTexto(pc.Valor, p.PropertyType), null);
                }
                catch (Exception)
                {
                }
            }
        }

        private static string ATexto(object valor)
        {
            if (valor == null)
                return null;
            if (valor is bool)
                return (bool)valor ? "1" : "0";
            return Convert.ToString(valor, CultureInfo.InvariantCulture);
        }

        private static object DeTexto(string texto, Type tipo)
        {
            if (tipo == typeof(string))
                return texto;
            if (tipo == typeof(bool))
            {
                if (texto == "1" || texto.Equals("true", StringComparison.OrdinalIgnoreCase))
                    return true;
                if (texto == "0" || texto.Equals("false", StringComparison.OrdinalIgnoreCase))
                    return false;
                throw new FormatException(texto);
            }
            return Convert.ChangeType(texto, tipo, CultureInfo.InvariantCulture);
        }
    }
}
