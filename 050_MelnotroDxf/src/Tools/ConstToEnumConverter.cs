/*
 * Converts between the interface's numeric codes and Teigha types: file type codes to DWG versions
 * and save formats, unsigned color numbers to Teigha colors, and attachment points to numbers from
 * 1 to 9.
 */
using Teigha.Colors;
using Teigha.DatabaseServices;

namespace Melnotro.Dxf.Tools
{
    public static class ConstToEnumConverter
    {
        /// <summary>
        /// Each listed pair of codes gives one version, and anything else falls back to AC1027;
        /// used with ToSaveFormat, 13 gives AC1015 as DXF, while 12 gives AC1015 as DWG.
        /// </summary>
        public static DwgVersion ToDwgVersion(long fileType) =>
            fileType switch
            {
                1 or 16777213 => DwgVersion.AC1009,
                4 or 5 => DwgVersion.AC1012,
                8 or 9 => DwgVersion.AC1014,
                12 or 13 => DwgVersion.AC1015,
                24 or 25 => DwgVersion.AC1800,
                36 or 37 => DwgVersion.AC1021,
                48 or 49 => DwgVersion.AC1024,
                316 or 317 => DwgVersion.AC1032,
                _ => DwgVersion.AC1027,
            };

        /// <summary>
        /// Only the listed codes give DXF; 61 gives DXF yet has no entry in ToDwgVersion, so its
        /// version is the AC1027 fallback.
        /// </summary>
        public static SaveFormat ToSaveFormat(long fileType)
        {
            switch (fileType)
            {
                case 1:
                case 5:
                case 9:
                case 13:
                case 25:
                case 37:
                case 49:
                case 61:
                case 317:
                    return SaveFormat.Dxf;

                default:
                    return SaveFormat.Dwg;
            }
        }

        /// <summary>
        /// Values from 1 to 32766 become that color index; 0, and 32767 upward, become by-block.
        /// </summary>
        public static Color ToEntityColor(this uint color)
        {
            if (color > 0 && color < 32767)
            {
                return Color.FromColorIndex(ColorMethod.ByColor, (short)color);
            }

            return Color.FromColorIndex(ColorMethod.ByBlock, 0);
        }
        
        public static Color ToLayerColor(this uint color)
        {
            return Color.FromColorIndex(ColorMethod.ByAci, (short)color);
        }
        
        /// <summary>
        /// Numbers follow the grid row by row, left to right: the top row is 1 to 3, the middle row
        /// 4 to 6 and the bottom row 7 to 9; any other value gives 1.
        /// </summary>
        public static uint AttachmentPointToTeigha(AttachmentPoint point)
        {
            switch (point)
            {
                case AttachmentPoint.BottomCenter:
                    return 8;

                case AttachmentPoint.BottomLeft:
                    return 7;

                case AttachmentPoint.BottomRight:
                    return 9;

                case AttachmentPoint.MiddleCenter:
                    return 5;

                case AttachmentPoint.MiddleLeft:
                    return 4;

                case AttachmentPoint.MiddleRight:
                    return 6;

                case AttachmentPoint.TopCenter:
                    return 2;

                case AttachmentPoint.TopLeft:
                    return 1;

                case AttachmentPoint.TopRight:
                    return 3;

                default:
                    return 1;
            }
        }
    }
}
