/*
 * Holds one equipotential-line label and turns lists of labels into display data.
 * ToJsonColorLegend builds one legend that carries a single placeholder triangle and one text per
 * item. Each text is placed beside its line, rotated along it and raised in Z according to the
 * overlay mode. GetLineDescriptionText picks the wording from the display-info setting.
 * AddPointsToJsonResultChildSyntetic instead appends small diamond dots at the item's position
 * into a synthetic child.
 */
using PDNA.DataModel;
using PDNA.Services.Common.Contracts;
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Common;
using PDNAnalyzer.Data.Settings;
using PDNAnalyzer.Data.Utils.Common;
using PDNAnalyzer.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Math = PDNAnalyzer.Data.Common.Math;

namespace PDNAnalyzer.Source_Code.EquipotentialLines.Utils
{
    // Текст с описанием символа, его позиция, цвет и ссылка на элемент, к которому относится данная легенда.
    public class EquilineInfoItem
    {
        public OneLineDescription Description { get; private set; }
        public Vector3D Position { get; private set; }
        /// <summary>
        /// Red, green and blue in X, Y and Z, turned into the text colour by ToUIntColor.
        /// </summary>
        public Vector3D Color { get; private set; }
        public JsonResultChild Child { get; private set; }
        /// <summary>
        /// The line's direction at the label; the text is shifted and rotated along it.
        /// </summary>
        public Vector3D Direction { get; private set; }
        public const double FontSize = 20;
        public const int DotSize = 6;

        public EquilineInfoItem(OneLineDescription description, Vector3D position, Vector3D color, Vector3D direction, JsonResultChild child)
        {
            Description = description;
            Position = position;
            Color = color;
            Child = child;
            Direction = direction;
        }
        /// <summary>
        /// Returns null for a null or empty list, otherwise a legend named EquipotentialLinesInfo.
        /// </summary>
        public static JsonColorLegend ToJsonColorLegend(List<EquilineInfoItem> items, VisualisationSettings settings)
        {
            if (items == null)
                return null;
            if (items.Count == 0)
                return null;
            JsonColorLegend result = new JsonColorLegend();
            result.Name = "EquipotentialLinesInfo";
            // Three zero vertices, one patch and three zero colours form a zero-area triangle; the
            // texts carry the visible content.
            result.Vertices = new List<IList<int>> {
                new List<int> {0, 0, 0},
                new List<int> {0, 0, 0},
                new List<int> {0, 0, 0}
            };
            result.Patches = new List<IList<int>>() {
                new List<int>{0, 1, 2}
            };
            result.Texts = new List<JsonText>(items.Count);
            result.Colors = new List<uint>() { 0, 0, 0 };
            double zCorrection = settings.CalculateBoardZCorrection();
            var dotSize = Math.ConvertMilToCoord(DotSize);
            foreach (var item in items)
            {
                var child = item.Child.LayerObject;
                var jsonText = new JsonText();
                jsonText.Color = GraphicUtils.ToUIntColor((float)item.Color.X, (float)item.Color.Y, (float)item.Color.Z);
                var normalizedDir = item.Direction.Normalized();
                // When X is negative, both X and Y are negated so the text is not upside down. For
                // example, (-0.8, 0.6) becomes (0.8, -0.6).
                if (normalizedDir.X < 0) normalizedDir = Vector3D.Vec3Create(-normalizedDir.X, -normalizedDir.Y, normalizedDir.Z);
                var normal = normalizedDir.OrthogonalInXY();
                // In percent mode the text is pulled back along the line by less, with a factor of
                // 0.5 against 1.5 otherwise.
                var pullBackFactor = settings.EquipotentialLinesSettings.DisplayInfo == PDNAnalyzer.Source_Code.EquipotentialLines.Settings.EquipotentialLinesDisplayInfo.Percents ? 0.5 : 1.5;
                // Offsets are in mils: the label shifts sideways by DotSize and back along the
                // line by FontSize times pullBackFactor, then converts to coordinates. Example: normalizedDir
                // (1,0), normal (0,1), volts mode: X shifts by -30 mils and Y by -6 mils.
                jsonText.X = Math.ConvertMilToCoord(
                    item.Position.X + settings.XOffsetMils - normal.X * DotSize - normalizedDir.X * FontSize * pullBackFactor);
                jsonText.Y = Math.ConvertMilToCoord(
                    item.Position.Y + settings.YOffsetMils - normal.Y * DotSize - normalizedDir.Y * FontSize * pullBackFactor);
                // Default height: the board Z correction minus the item's Z, lowered by 0.25 mil,
                // plus the 3D overlay constant.
                jsonText.Z = Math.ConvertMilToCoord(
                    zCorrection - item.Position.Z - 0.25 + GraphicConstants.ZCorrectionFor3DOverlayMode
                    );
                // When overlay is enabled and layer info exists, the height comes instead from the
                // layer's 2D Z, lowered by a quarter of the minimum interlayer distance. It is
                // converted with ConvertMsToCoord rather than ConvertMilToCoord.
                if (settings.CurrentOverlayMode == VisualisationSettings.OverlayMode.Enabled && child.Info != null)
                    jsonText.Z = Math.ConvertMsToCoord(child.Info.Z2D - 0.25 * settings.MinimumInterlayerDistance + GraphicConstants.ZCorrectionFor2DOverlayMode);
                jsonText.Size = Math.ConvertMilToCoord(FontSize);
                jsonText.Text =
                    GetLineDescriptionText(item.Description, settings);
                jsonText.Font = "Arial";
                // X is non-negative after the flip, so the angle stays between -90 and 90 degrees.
                // Direction (0.8, 0.6) gives about 36.9.
                jsonText.Rotation = System.Math.Atan2(normalizedDir.Y, normalizedDir.X) * Math.RadToDeg;
                result.Texts.Add(jsonText);
            }
            return result;
        }

        /// <summary>
        /// In percent mode, an absolute value is shown as a percentage of the auto-mode voltage
        /// display range, and a percent value uses its ToString. Other cases fall through: an
        /// absolute description uses its ToString, and anything else shows AbsValue with a V
        /// suffix.
        /// </summary>
        private static string GetLineDescriptionText(OneLineDescription description, VisualisationSettings settings)
        {
            if (settings.EquipotentialLinesSettings.DisplayInfo == PDNAnalyzer.Source_Code.EquipotentialLines.Settings.EquipotentialLinesDisplayInfo.Percents)
                if (description.Postfix == OneLineDescription.PostfixType.Absolute)
                {
                    settings.GetMinMaxDisplayedValueRangeForAutoMode(out var minVal, out var maxVal, PDNAnalyzer.Data.Settings.VisualisationSettings.MeshKind.Voltage);
                    var normalized = Math.LinearNormalize(description.AbsValue, minVal, maxVal);
                    return PDNA.Common.StringUtils.DoubleToEngineerString(normalized * 100.0, 1) + "%";
                }
                else if (description.Postfix == OneLineDescription.PostfixType.Percents)
                    return description.ToString();
            if (description.Postfix == OneLineDescription.PostfixType.Absolute)
                return description.ToString();
            return PDNA.Common.StringUtils.DoubleToEngineerString(description.AbsValue, 4) + "V"; 
        }

        /// <summary>
        /// Appends a diamond of four vertices around point, with size as the half-diagonal, shifted
        /// by zoffset in Z. It adds two triangles indexed from the current vertex count. When the
        /// Voltage or CurrentDensity list exists, each vertex gets the description's value there,
        /// so the list keeps pace with Vertices. Example: point (10,20,0), size 6 and zoffset 0.75
        /// give (16,20,0.75), (10,26,0.75), (4,20,0.75) and (10,14,0.75).
        /// </summary>
        private void AddPoint2(JsonResultChildSynthetic rchild, Vector3D point, double zoffset, int size)
        {
            int baseindex = rchild.Vertices.Count;
            rchild.Vertices.Add(new List<double> { point.X + size, point.Y, point.Z + zoffset });
            rchild.Vertices.Add(new List<double> { point.X, point.Y + size, point.Z + zoffset });
            rchild.Vertices.Add(new List<double> { point.X - size, point.Y, point.Z + zoffset });
            rchild.Vertices.Add(new List<double> { point.X, point.Y - size, point.Z + zoffset });
            rchild.Patches.Add(new List<int> { baseindex, baseindex + 1, baseindex + 2 });
            rchild.Patches.Add(new List<int> { baseindex, baseindex + 2, baseindex + 3 });
            if (rchild.Voltage != null)
            {
                rchild.Voltage.Add(this.Description.AbsValue);
                rchild.Voltage.Add(this.Description.AbsValue);
                rchild.Voltage.Add(this.Description.AbsValue);
                rchild.Voltage.Add(this.Description.AbsValue);
            }
            if (rchild.CurrentDensity != null)
            {
                rchild.CurrentDensity.Add(this.Description.AbsValue);
                rchild.CurrentDensity.Add(this.Description.AbsValue);
                rchild.CurrentDensity.Add(this.Description.AbsValue);
                rchild.CurrentDensity.Add(this.Description.AbsValue);
            }
        }
        /// <summary>
        /// Always adds a dot 0.75 above the position; PDN3D mode adds a second dot 0.75 below it.
        /// </summary>
        public void AddPointsToJsonResultChildSyntetic(JsonResultChildSynthetic rchild, VisualisationSettings settings)
        {
            AddPoint2(rchild, Position, 0.75, 6);
            if (settings.CurrentDisplayMode == VisualisationSettings.DisplayMode.PDN3D)
            {
                AddPoint2(rchild, Position, -0.75, 6);
            }
        }
    }
}
