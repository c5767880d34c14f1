/*
 * Colours cell text by wrapping it in an HTML font element, with the colour taken from the
 * TableTextColor given at construction. A static helper pulls the colours out of a list of colour
 * tags, such as the list a cell's GetTags<ColorTag> returns. The tag itself adds no target
 * objects.
 */
using PDNAnalyzer.DataModel.Reporting.HtmlExport.Enums;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables.ReportTable
{
    public class ColorTag : ReportTag
    {
        public TableTextColor TableTextColor { get; set; }

        public ColorTag(TableTextColor tableTextColor)
        {
            TableTextColor = tableTextColor;
        }

        /// <summary>
        /// Keeps input order with one colour per tag. An empty input gives an empty list.
        /// </summary>
        public static List<TableTextColor> ExtractColors(List<ColorTag> colorTags)
        {
            var colors = new List<TableTextColor>(colorTags.Count);
            colors.AddRange(colorTags.Select(tag => tag.TableTextColor));

            return colors;
        }

        public override List<object> GetTargetObjects()
        {
            return new List<object>();
        }

        /// <summary>
        /// Each listed colour maps to its own fixed six-digit hex code inside the font element.
        /// </summary>
        public override void WrapStr(ref string str)
        {
            switch (TableTextColor)
            {
                case TableTextColor.Red:
                    str = "<font color=#ff0000>" + str + "</font>";
                    break;
                case TableTextColor.Yellow:
                    str = "<font color=#ffff00>" + str + "</font>";
                    break;
                case TableTextColor.Green:
                    str = "<font color=#00ff00>" + str + "</font>";
                    break;
                case TableTextColor.Aqua:
                    str = "<font color=#00ffff>" + str + "</font>";
                    break;
                case TableTextColor.Blue:
                    str = "<font color=#0000ff>" + str + "</font>";
                    break;
                case TableTextColor.Fuchsia:
                    str = "<font color=#ff00ff>" + str + "</font>";
                    break;
                case TableTextColor.White:
                    str = "<font color=#ffffff>" + str + "</font>";
                    break;
                // Any TableTextColor value not listed above renders as black.
                default:
                    str = "<font color=#000000>" + str + "</font>";
                    break;
            }
        }
    }
}
