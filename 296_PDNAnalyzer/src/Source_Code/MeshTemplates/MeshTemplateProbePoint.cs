namespace PDNAnalyzer.Source_Code.MeshTemplates
{
    using PDNAnalyzer.Common;
    using PDNAnalyzer.Data;
    using PDNAnalyzer.Data.Common;
    using System.Collections.Generic;

    /// <summary>
    /// The probe point's marker (no file of this part held it; written from its caller, the pick
    /// probe's helper, which moves it to the point and writes the point's number into its two
    /// labels): a red diamond around the origin in board coordinates and two labels beside it, one
    /// on each side.
    /// </summary>
    public static class MeshTemplateProbePoint
    {
        public const double RadiusMils = 10;

        public static JsonColorLegend Get()
        {
            int r = PDNAnalyzer.Data.Common.Math.ConvertMilToCoord(RadiusMils);
            uint red = GraphicUtils.ToUIntColor(1, 0, 0);
            uint labelColor = GraphicUtils.ToUIntColor(1, 1, 0);

            JsonColorLegend marker = new JsonColorLegend();
            marker.Name = "ProbePoint";
            marker.Vertices = new List<IList<int>>
            {
                new List<int> { 0, 0, 0 },
                new List<int> { r, 0, 0 },
                new List<int> { 0, r, 0 },
                new List<int> { -r, 0, 0 },
                new List<int> { 0, -r, 0 }
            };
            marker.Patches = new List<IList<int>>
            {
                new List<int> { 0, 1, 2 },
                new List<int> { 0, 2, 3 },
                new List<int> { 0, 3, 4 },
                new List<int> { 0, 4, 1 }
            };
            marker.Colors = new List<uint> { red, red, red, red, red };
            marker.Texts = new List<JsonText>
            {
                new JsonText { Color = labelColor, Font = "Arial", Rotation = 0.0, Size = 2 * r, Text = "", X = r, Y = r, Z = 0 },
                new JsonText { Color = labelColor, Font = "Arial", Rotation = 0.0, Size = 2 * r, Text = "", X = -3 * r, Y = -3 * r, Z = 0 }
            };
            return marker;
        }
    }
}
