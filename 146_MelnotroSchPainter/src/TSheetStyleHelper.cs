/*
 * Maps each listed sheet style to its short display name, for example eSheet_A4 to A4.
 */
using Rt_Schematic;

namespace Melnotro.Sch.Painter
{
    public static class TSheetStyleHelper
    {
        public static string GetDescription(this TSheetStyle style)
        {
            // The discard arm makes any unlisted value return an empty string instead of raising
            // SwitchExpressionException.
            return style switch
            {
                TSheetStyle.eSheetA => "A",
                TSheetStyle.eSheet_A0=> "A0",
                TSheetStyle.eSheet_A1 => "A1",
                TSheetStyle.eSheet_A2 => "A2",
                TSheetStyle.eSheet_A3 => "A3",
                TSheetStyle.eSheet_A4 => "A4",
                TSheetStyle.eSheetB => "B",
                TSheetStyle.eSheetC => "C",
                TSheetStyle.eSheetD => "D",
                TSheetStyle.eSheetE => "E",
                TSheetStyle.eSheetLegal => "Legal",
                TSheetStyle.eSheetLetter => "Letter",
                TSheetStyle.eSheetDratatia_A => "Dratatia A",
                TSheetStyle.eSheetDratatia_B => "Dratatia B",
                TSheetStyle.eSheetDratatia_C => "Dratatia C",
                TSheetStyle.eSheetDratatia_D => "Dratatia D",
                TSheetStyle.eSheetDratatia_E => "Dratatia E",
                TSheetStyle.eSheetTabloid => "Tabloid",
                _ => "",
            };
        }
    }
}
