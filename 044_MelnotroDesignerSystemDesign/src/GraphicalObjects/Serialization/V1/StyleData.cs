using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Newtonsoft.Json;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1
{
    /// <summary>
    /// A stored object that others name by its id (a document's styles).
    /// </summary>
    [JsonObject]
    public class BaseObjectData
    {
        public int Id { get; set; }
    }

    [JsonObject]
    public class ColorData
    {
        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }
    }

    /// <summary>
    /// A page's margins as stored, in stored length units.
    /// </summary>
    [JsonObject]
    public class MarginData
    {
        public double Top { get; set; }

        public double Left { get; set; }

        public double Right { get; set; }

        public double Bottom { get; set; }
    }

    /// <summary>
    /// A line style as stored: its thickness (in stored length units) or thickness preset, its dash
    /// pattern or dash preset, its color.
    /// </summary>
    [JsonObject]
    public class LineStyleData : BaseObjectData
    {
        public int? ThicknessPresetId { get; set; }

        public int? DashPatternPresetId { get; set; }

        public double Thickness { get; set; }

        public double[] DashPattern { get; set; }

        public ColorData Color { get; set; }
    }

    /// <summary>
    /// A font style as stored: its family, size (in stored length units), decorations and color.
    /// </summary>
    [JsonObject]
    public class FontStyleData : BaseObjectData
    {
        public string FamilyName { get; set; }

        public double Size { get; set; }

        public FontDecorationFlags Decorations { get; set; }

        public ColorData Color { get; set; }
    }

    /// <summary>
    /// A fill style as stored: its color and pattern, its hatch's rotation (in stored angle units)
    /// and line thickness (in stored length units).
    /// </summary>
    [JsonObject]
    public class FillStyleData : BaseObjectData
    {
        public ColorData Color { get; set; }

        public FillPattern Pattern { get; set; }

        public double Rotation { get; set; }

        public double HatchLineThickness { get; set; }
    }

    /// <summary>
    /// An arrow style as stored: its width, length and full length (in stored length units).
    /// </summary>
    [JsonObject]
    public class ArrowStyleData : BaseObjectData
    {
        public double Width { get; set; }

        public double Length { get; set; }

        public double FullLength { get; set; }
    }
}
