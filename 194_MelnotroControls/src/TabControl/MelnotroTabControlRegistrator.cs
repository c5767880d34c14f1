/*
 * Registers a tab-control look named Melnotro on top of the Windows XP style; its only change is a
 * larger page area.
 */
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Registrator;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTab.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Melnotro.Controls.TabControl
{
    public class MelnotroTabControlRegistrator : WindowsXPViewInfoRegistrator
    {
        public override string ViewName
        {
            get
            {
                return "Melnotro";
            }
        }
        public override BaseTabControlViewInfo CreateViewInfo(IXtraTab tabControl)
        {
            return new MelnotroTabViewInfo(tabControl);
        }
    }

    public class MelnotroTabViewInfo : WindowsXPTabControlViewInfo
    {
        public MelnotroTabViewInfo(IXtraTab tabControl)
            : base(tabControl)
        {
        }
        protected override Rectangle CalcPageClientBounds()
        {
            var rect = base.CalcPageClientBounds();

            // Grows the page area by 4 pixels on every side: base bounds 10,30,200,100 become
            // 6,26,208,108, so page content also covers the band around it.
            return new Rectangle( rect.X-4, rect.Y-4, rect.Width+8, rect.Height+8 );
        }
    }
}
