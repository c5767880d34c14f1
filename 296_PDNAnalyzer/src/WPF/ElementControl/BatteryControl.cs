/*
 * Battery element control: passes the base failure rectangle through GetExpandedRect with -6 and
 * 4, and draws the shared "BatteryDrawing" resource as its symbol.
 */
using System.Windows;
using System.Windows.Media;

namespace PDNAnalyzer.WPF.ElementControl
{
    class BatteryControl : SourceLoadBaseControl
    {
        public BatteryControl()
            : base()
        {
        }

        protected override Rect GetFailureRect()
        {
            return GetExpandedRect(base.GetFailureRect(), -6, 4);
        }

        protected override Drawing GetDrawingSymbol()
        {
            return GetGlobalResourceDictionary()["BatteryDrawing"] as Drawing;
        }

    }
}
