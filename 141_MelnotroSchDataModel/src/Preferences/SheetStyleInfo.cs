/*
 * A mutable set of sheet settings whose constructor calls SetState_Default. A new instance
 * therefore starts as eSheetB, 1000 by 800, with 4 by 4 zones and margin width 20.
 * SetState_Default can be called again to reset all six properties.
 */
using RT_SchDataModel;
using Rt_Schematic;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.Sch.DataModel.Preferences
{
    public class SheetStyleInfo
    {
        private const int DefaultXSize = 1000;
        private const int DefaultYSize = 800;
        private const int DefaultXZones = 4;
        private const int DefaultYZones = 4;
        private const int DefaultMarginWidth = 20;

        public TSheetStyle SheetStyle { get; set; }

        public int XSize { get; set; }

        public int YSize { get; set; }

        public int XZones { get; set; }

        public int YZones { get; set; }

        public int MarginWidth { get; set; }

        public SheetStyleInfo()
        {
            SetState_Default();
        }

        public void SetState_Default()
        {
            SheetStyle = TSheetStyle.eSheetB;
            XSize = DefaultXSize;
            YSize = DefaultYSize;
            XZones = DefaultXZones;
            YZones = DefaultYZones;
            MarginWidth = DefaultMarginWidth;
        }
    }
}
