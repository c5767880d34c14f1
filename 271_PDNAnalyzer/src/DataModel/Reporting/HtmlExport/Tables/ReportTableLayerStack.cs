/*
 * Builds the layer stack-up table of a full analysis report. It creates one row per entry of the
 * report's layer list, with number, name, material, type name and thickness. After each row is
 * added, the loop sets a colour code on that row chosen by the layer's type. Types that share a
 * material group share a colour. Types without a colour keep a default value.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport.Tables
{
    public class ReportTableLayerStack : ReportTable.ResultTable
    {
        #region Constructors

        public ReportTableLayerStack(IAnalyzeFullReport report, string tableId)
            : base(tableId)
        {
            Header = new ReportTable.Line("#", "Name", "Material", "Type", "Thickness");

            foreach (var layer in report.LayersInfo)
            {
                // Rows follow the order of report.LayersInfo. The returned line is kept so that
                // its colour can be set after the switch.
                var line = AddStringsLine(
                    layer.Number,
                    layer.Name,
                    layer.Material,
                    layer.TypeName,
                    layer.Thickness);

                // This is the starting value for any layer type without a colour of its own. It is
                // written with eight hex digits, unlike the six-digit codes below.
                var color = "#ffffff00";
                switch (layer.Type)
                {
                    // Signal and SignalH get the same colour, as do Dielectric and Prepreg, even
                    // though each pair is written as separate cases.
                    case LayerType.Signal:
                        color = "#8DBD8A";
                        break;
                    case LayerType.SignalH:
                        color = "#8DBD8A";
                        break;
                    // Cases stacked without a break share the colour assigned after the last of
                    // them.
                    case LayerType.SolderMask:
                    case LayerType.Overglass:
                    case LayerType.Coverlay:
                    case LayerType.Resist:
                        color = "#D4B383";
                        break;
                    case LayerType.Dielectric:
                        color = "#888888";
                        break;
                    case LayerType.Prepreg:
                        color = "#888888";
                        break;
                    case LayerType.Overlay:
                        color = "#A8A696";
                        break;
                    case LayerType.PasteMask:
                    case LayerType.SolderPaste:
                    case LayerType.Epoxy:
                        color = "#DBD8C5";
                        break;
                    case LayerType.Plane:
                        color = "#AB7948";
                        break;
                    case LayerType.WireWrap:
                        color = "#847E7E";
                        break;
                    case LayerType.Themal:
                        color = "#BF9C7B";
                        break;
                    case LayerType.Filler:
                        color = "#BBBBBB";
                        break;
                    case LayerType.Connect:
                        color = "#AABBBB";
                        break;
                    // These explicit cases change nothing. Unknown, Overlap and Jumper behave
                    // exactly like the default and keep the starting value.
                    case LayerType.Unknown:
                        break;
                    case LayerType.Overlap:
                        break;
                    case LayerType.Jumper:
                        break;
                    default:
                        break;
                }

                // The colour is set on the line just returned by AddStringsLine, so it applies to
                // the row for this layer only.
                line.ColorCode = color;
            }
        }

        #endregion Constructors
    }
}
