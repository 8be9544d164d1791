// Stand-in for the host's UI framework (PGNucleo): the nested helper types of the field editor GestorClase
// (binding source, field list, delegates and the attributes the protocol classes carry).
using System;
using System.Collections.ObjectModel;

namespace PGNucleo
{
    public partial class GestorClase
    {
        public delegate void Delegate_BotonClick(object sender, CampoBoton campo, EventArgs e);

        public delegate void Delegate_ValorCambiado(object sender, Campo campo, EventArgs e);

        /// <summary>
        /// Object bound to the editor: its properties are read and written by field name.
        /// </summary>
        public class OrigenDatos_Objeto
        {
            Type _Tipo;

            public OrigenDatos_Objeto()
            {
            }

            public OrigenDatos_Objeto(Type tipo, object objeto)
            {
                _Tipo = tipo;
                Objeto = objeto;
            }

            public object Objeto { get; set; }

            /// <summary>
            /// Assembly-qualified name of the bound type ("BD.SAT_ReglaAlarma,BD"); resolved when needed.
            /// </summary>
            public string ClaseOrigenString { get; set; }

            public Type Tipo
            {
                get
                {
                    if (Objeto != null)
                        return Objeto.GetType();
                    if (_Tipo != null)
                        return _Tipo;
                    if (!string.IsNullOrEmpty(ClaseOrigenString))
                        return Type.GetType(ClaseOrigenString, false);
                    return null;
                }
            }
        }

        /// <summary>
        /// The editor's field list. Every change redraws the editor.
        /// </summary>
        public class ListaCampos : Collection<Campo>
        {
            readonly GestorClase _Gestor;

            internal ListaCampos(GestorClase gestor)
            {
                _Gestor = gestor;
            }

            static void Soltar(Campo c)
            {
                c.Gestor = null;
                c.QuitarControles();
            }

            public void Replace(Campo antiguo, Campo nuevo)
            {
                int i = IndexOf(antiguo);
                if (i == -1)
                    throw new ArgumentException("El campo no está en la lista", nameof(antiguo));
                this[i] = nuevo;
            }

            protected override void InsertItem(int index, Campo item)
            {
                item.Gestor = _Gestor;
                base.InsertItem(index, item);
                _Gestor.Redibujar();
            }

            protected override void SetItem(int index, Campo item)
            {
                Soltar(this[index]);
                item.Gestor = _Gestor;
                base.SetItem(index, item);
                _Gestor.Redibujar();
            }

            protected override void RemoveItem(int index)
            {
                Soltar(this[index]);
                base.RemoveItem(index);
                _Gestor.Redibujar();
            }

            protected override void ClearItems()
            {
                foreach (Campo c in this)
                    Soltar(c);
                base.ClearItems();
                _Gestor.Redibujar();
            }
        }

        /// <summary>Absolute protocol parameter id of a property.</summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class TagParametroAttribute : Attribute
        {
            public TagParametroAttribute(int tag)
            {
                Tag = tag;
            }

            public int Tag { get; }
        }

        /// <summary>The property can be programmed on its own.</summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class ProgramableAttribute : Attribute
        {
        }

        /// <summary>Base id added to the ids of the properties below this one.</summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class TagBaseParametroAttribute : Attribute
        {
            public TagBaseParametroAttribute(int tagBase)
            {
                TagBase = tagBase;
            }

            public int TagBase { get; }
        }

        /// <summary>Offset of the property's id from the inherited base id.</summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class TagOffsetParametroAttribute : Attribute
        {
            public TagOffsetParametroAttribute(int tagOffset)
            {
                TagOffset = tagOffset;
            }

            public int TagOffset { get; }
        }

        /// <summary>Names the property (List&lt;ParCombo&gt;) that holds the allowed values.</summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class ComboAttribute : Attribute
        {
            public ComboAttribute(string propiedadListaValores)
            {
                PropiedadListaValores = propiedadListaValores;
            }

            public string PropiedadListaValores { get; }
        }
    }
}
