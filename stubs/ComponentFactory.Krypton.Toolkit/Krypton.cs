// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit): thin subclasses of the WinForms controls
// with only the members the module uses. Styling properties are plain values; texts map onto the WinForms Text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public enum DataGridViewStyle
    {
        Custom1
    }

    public enum GridStyle
    {
        Custom1
    }

    public enum PaletteBackStyle
    {
        ControlClient,
        GridBackgroundCustom1
    }

    public enum PaletteBorderStyle
    {
    }

    public enum HeaderStyle
    {
    }

    public class KryptonForm : Form
    {
    }

    public class PaletteBack
    {
        private readonly Control control;

        internal PaletteBack(Control control)
        {
            this.control = control;
        }

        public Color Color1
        {
            get { return control.BackColor; }
            set { control.BackColor = value; }
        }
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public KryptonPanel()
        {
            StateCommon = new PaletteBack(this);
        }

        public PaletteBack StateCommon { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class DataGridViewStyles
    {
        public DataGridViewStyle Style { get; set; }
        public PaletteBackStyle StyleBackground { get; set; }
        public GridStyle StyleColumn { get; set; }
        public GridStyle StyleDataCells { get; set; }
        public GridStyle StyleRow { get; set; }
    }

    public class KryptonDataGridView : DataGridView
    {
        public DataGridViewStyles GridStyles { get; } = new DataGridViewStyles();
    }

    public class KryptonDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
    }

    public class KryptonDataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn
    {
    }

    public class KryptonContextMenu : Component
    {
    }

    // Values.Text of labels, buttons and radio buttons: the control's Text.
    public class LabelValues
    {
        private readonly Control control;

        internal LabelValues(Control control)
        {
            this.control = control;
        }

        public string Text
        {
            get { return control.Text; }
            set { control.Text = value; }
        }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            AutoSize = true;
            Values = new LabelValues(this);
        }

        public LabelValues Values { get; }
    }

    public class KryptonButton : Button
    {
        public KryptonButton()
        {
            Values = new LabelValues(this);
        }

        public LabelValues Values { get; }
    }

    public class KryptonRadioButton : RadioButton
    {
        public KryptonRadioButton()
        {
            AutoSize = true;
            Values = new LabelValues(this);
        }

        public LabelValues Values { get; }
    }

    public class KryptonTextBox : TextBox
    {
    }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        // As on .NET (Mono's ComboBox does not): a new ValueMember also raises SelectedValueChanged, so a
        // handler sees the bound value once DataSource, DisplayMember and ValueMember are set.
        protected override void OnValueMemberChanged(EventArgs e)
        {
            base.OnValueMemberChanged(e);
            OnSelectedValueChanged(e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    // ValuesPrimary of a header group: Heading is the group box caption.
    public class HeaderGroupValues
    {
        private readonly Control control;

        internal HeaderGroupValues(Control control)
        {
            this.control = control;
        }

        public string Heading
        {
            get { return control.Text; }
            set { control.Text = value; }
        }

        public Image Image { get; set; }
    }

    // A group box with a caption and an inner panel that holds the child controls.
    public class KryptonHeaderGroup : GroupBox, ISupportInitialize
    {
        public KryptonHeaderGroup()
        {
            Panel = new KryptonPanel();
            Panel.Dock = DockStyle.Fill;
            Controls.Add(Panel);
            ValuesPrimary = new HeaderGroupValues(this);
        }

        public KryptonPanel Panel { get; }
        public HeaderGroupValues ValuesPrimary { get; }

        // Mono does not lay out again a control sized while its layout was suspended (the designer code ends
        // with ResumeLayout(false)): fill the inner panel to the group's final size once it is created.
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }
        public PaletteBorderStyle GroupBorderStyle { get; set; }
        public HeaderStyle HeaderStylePrimary { get; set; }
        public HeaderStyle HeaderStyleSecondary { get; set; }
        public bool HeaderVisibleSecondary { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
