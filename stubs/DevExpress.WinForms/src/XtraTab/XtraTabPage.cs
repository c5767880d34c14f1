// Stand-in for the pages of DevExpress.XtraTab's tab control (see the README's stand-ins): a page is a
// Windows Forms tab page; the control selects a page and can hide its tab headers.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
    }

    public enum TabButtonShowMode { Default, Always, WhenNeeded, Never }

    public partial class XtraTabControl
    {
        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set => SelectedTab = value;
        }

        public TabButtonShowMode HeaderButtonsShowMode { get; set; }

        private DefaultBoolean showTabHeader = DefaultBoolean.Default;

        /// <summary>False hides the tab headers: the pages are shown one at a time, as selected.</summary>
        public DefaultBoolean ShowTabHeader
        {
            get => showTabHeader;
            set
            {
                showTabHeader = value;
                if (value == DefaultBoolean.False)
                {
                    base.Appearance = TabAppearance.FlatButtons;
                    ItemSize = new System.Drawing.Size(0, 1);
                    SizeMode = TabSizeMode.Fixed;
                }
            }
        }
    }
}
