// Stand-in for the host's UI framework (PGNucleo): ToStringTrans, the display text of an enum value.
using System;
using System.ComponentModel;
using System.Reflection;

namespace PGNucleo
{
    public static class PGExtensiones
    {
        /// <summary>The value's [Description] text if it has one, otherwise its name.</summary>
        public static string ToStringTrans(this Enum valor)
        {
            FieldInfo f = valor.GetType().GetField(valor.ToString(), BindingFlags.Public | BindingFlags.Static);
            DescriptionAttribute d = f == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(f, typeof(DescriptionAttribute));
            return d != null ? d.Description : valor.ToString();
        }
    }
}
