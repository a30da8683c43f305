// Stand-in for the XPanderPanelList of the BSE.Windows.Forms control library, which no package
// registry serves: a list that stacks the controls it holds from the top down.
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    public class XPanderPanelList : FlowLayoutPanel
    {
        public XPanderPanelList()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
        }
    }
}
