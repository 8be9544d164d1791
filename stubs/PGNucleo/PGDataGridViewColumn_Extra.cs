// Stand-in for the host's UI framework (PGNucleo): a grid column whose cells show PGTextoCompuesto values
// (title in bold, then the description and each line); other values are shown as text.
using System;
using System.Drawing;
using System.Windows.Forms;
using PGNucleo.Controles.PGDataGridView;

namespace PGNucleo
{
    public class PGDataGridViewColumn_Extra : DataGridViewColumn
    {
        public PGDataGridViewColumn_Extra()
            : base(new PGDataGridViewCelda_Extra())
        {
        }
    }
}

namespace PGNucleo.Controles.PGDataGridView
{
    public class PGDataGridViewCelda_Extra : DataGridViewTextBoxCell
    {
        public override Type ValueType
        {
            get { return typeof(object); }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return value == null ? "" : value.ToString();
        }

        protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            PGTextoCompuesto texto = GetValue(rowIndex) as PGTextoCompuesto;
            if (texto == null)
                return base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
            int lineas = 1 + texto.Lineas().Count;
            return new Size(200, lineas * (cellStyle.Font.Height + 2) + 6);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            PGTextoCompuesto texto = value as PGTextoCompuesto;
            if (texto == null)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);

            bool seleccionada = (cellState & DataGridViewElementStates.Selected) != 0;
            Color color = seleccionada ? cellStyle.SelectionForeColor : cellStyle.ForeColor;
            int y = cellBounds.Top + 3;
            int alto = cellStyle.Font.Height + 2;
            using (Font negrita = new Font(cellStyle.Font, FontStyle.Bold))
            using (Brush pincel = new SolidBrush(color))
            {
                graphics.DrawString(texto.Titulo ?? "", negrita, pincel, cellBounds.Left + 4, y);
                foreach (string linea in texto.Lineas())
                {
                    y += alto;
                    graphics.DrawString(linea, cellStyle.Font, pincel, cellBounds.Left + 12, y);
                }
            }
        }
    }
}
