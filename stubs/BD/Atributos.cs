// Stand-in for the LINQ to SQL mapping of the product's database (assembly BD): marks which entity
// properties are stored columns and which are navigation properties, so the in-memory store can
// copy, compare, save and wire rows by reflection.
using System;

namespace BD
{
    /// <summary>Property stored as a column of the table.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnaAttribute : Attribute
    {
    }

    /// <summary>To-one navigation; Clave is the foreign key column of this entity (points at the other's ID).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ReferenciaAttribute : Attribute
    {
        public string Clave { get; private set; }

        public ReferenciaAttribute(string clave)
        {
            Clave = clave;
        }
    }

    /// <summary>To-many navigation; Clave is the foreign key column of the child entity (points at this one's ID).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColeccionAttribute : Attribute
    {
        public string Clave { get; private set; }

        public ColeccionAttribute(string clave)
        {
            Clave = clave;
        }
    }
}
