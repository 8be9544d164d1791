// Stand-in for the host's UI framework (PGNucleo): the flow layout panel the windows use.
using System.Windows.Forms;

namespace PGNucleo
{
    public class PGFlowLayoutPanel : FlowLayoutPanel
    {
    }
}
