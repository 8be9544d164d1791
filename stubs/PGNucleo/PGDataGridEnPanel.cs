// Stand-in for the host's UI framework (PGNucleo.Controles): the grid the management panels hold.
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace PGNucleo.Controles
{
    public class PGDataGridEnPanel : KryptonDataGridView
    {
        private bool _SuspenderRepintado;

        // While true the grid's layout is suspended (many rows are being changed).
        public bool SuspenderRepintado
        {
            get { return _SuspenderRepintado; }
            set
            {
                if (value == _SuspenderRepintado)
                    return;
                _SuspenderRepintado = value;
                if (value)
                    SuspendLayout();
                else
                    ResumeLayout(true);
            }
        }

        // An auto-sized row fits its new value (Mono does not resize it when a value changes).
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (AutoSizeRowsMode != DataGridViewAutoSizeRowsMode.None && e.RowIndex >= 0)
                AutoResizeRow(e.RowIndex, DataGridViewAutoSizeRowMode.AllCells);
        }
    }
}
