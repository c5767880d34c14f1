using DXP;

namespace JTAGMaps.Source_Code
{
    /// <summary>The JTAG Maps panel's view, as the host shows it.</summary>
    public class IMSGContentsView : ServerPanelView
    {
        public IMSGContentsView(ImsgContentsForm form, string viewName, string caption)
            : base(form, viewName, caption)
        {
        }
    }
}
