using Rt_Schematic;

namespace Melnotro.Sch.Painter
{
    /// <summary>
    /// Display names for standard drawing-sheet sizes.
    /// </summary>
    public static class TSheetStyleHelper
    {
        /// <summary>
        /// A style with no entry gives an empty string rather than throwing, so callers must treat
        /// empty as unknown.
        /// </summary>
        public static string GetDescription(this TSheetStyle style)
        {
            return style switch
            {
                TSheetStyle.eSheetA => "A",
                TSheetStyle.eSheetA0=> "A0",
                TSheetStyle.eSheetA1 => "A1",
                TSheetStyle.eSheetA2 => "A2",
                TSheetStyle.eSheetA3 => "A3",
                TSheetStyle.eSheetA4 => "A4",
                TSheetStyle.eSheetB => "B",
                TSheetStyle.eSheetC => "C",
                TSheetStyle.eSheetD => "D",
                TSheetStyle.eSheetE => "E",
                TSheetStyle.eSheetLegal => "Legal",
                TSheetStyle.eSheetLetter => "Letter",
                TSheetStyle.eSheetDrataTiaA => "Dratatia A",
                TSheetStyle.eSheetDrataTiaB => "Dratatia B",
                TSheetStyle.eSheetDrataTiaC => "Dratatia C",
                TSheetStyle.eSheetDrataTiaD => "Dratatia D",
                TSheetStyle.eSheetDrataTiaE => "Dratatia E",
                TSheetStyle.eSheetTabloid => "Tabloid",
                _ => "",
            };
        }
    }
}
