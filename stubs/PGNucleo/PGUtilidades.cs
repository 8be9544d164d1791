// Stand-in for the host's UI framework (PGNucleo): PGUtilidades, small reflection helpers.
using System.Reflection;

namespace PGNucleo
{
    public static class PGUtilidades
    {
        /// <summary>
        /// The attribute on the property whose class is named nombre + "Attribute" (or nombre), or null.
        /// </summary>
        public static object DarAtributo(PropertyInfo propiedad, string nombre)
        {
            foreach (object a in propiedad.GetCustomAttributes(true))
            {
                string n = a.GetType().Name;
                if (n == nombre + "Attribute" || n == nombre)
                    return a;
            }
            return null;
        }

        /// <summary>True when the value is a boxed int.</summary>
        public static bool IsIntegerType(object valor)
        {
            return valor is int;
        }
    }
}
