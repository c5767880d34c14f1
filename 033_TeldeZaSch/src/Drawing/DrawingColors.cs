/*
 * Maps a comparison change kind to an outline and fill color pair, packed as uint values by
 * DrawingUtils.ToDelphiColor for the schematic API.
 */
using RT_Comparison.Interfaces;
using System;
using System.Drawing;

namespace TeldeZa.Sch.Drawing
{
    class DrawingColors
    {
        public DrawingColors(TCMP_ChangesKind drawingType)
        {
            // Gray and light gray are the fallback for any kind not handled below, such as
            // NotChanged.
            Color value = System.Drawing.Color.Gray;
            Color fillValue = System.Drawing.Color.LightGray;
            switch (drawingType)
            {
                case TCMP_ChangesKind.Added:
                    value = System.Drawing.Color.ForestGreen;
                    fillValue = System.Drawing.Color.LightGreen;
                    break;

                case TCMP_ChangesKind.Removed:
                    value = System.Drawing.Color.Salmon;
                    fillValue = System.Drawing.Color.LightSalmon;
                    break;

                case TCMP_ChangesKind.Updated:
                    value = System.Drawing.Color.Goldenrod;
                    fillValue = System.Drawing.Color.Khaki;
                    break;
            }
            Color = DrawingUtils.ToDelphiColor(value);
            FillColor = DrawingUtils.ToDelphiColor(fillValue);
        }

        /// <summary>
        /// Outline color, with red in the low byte, green in the next byte and blue in the third.
        /// </summary>
        public uint Color { get; }

        public uint FillColor { get; }
    }
}
