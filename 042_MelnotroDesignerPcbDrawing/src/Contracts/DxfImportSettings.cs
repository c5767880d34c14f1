/*
 * Options for one DXF import: line width, scale to points, font family.
 */
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class DxfImportSettings
    {
        public double DefaultLineWidth { get; set; }
        public double PointsPerUnit { get; set; }
        public string FontFamily { get; set; }
    }
}
