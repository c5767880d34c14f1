using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using Newtonsoft.Json;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1
{
    /// <summary>
    /// A picture as stored: its rectangle, its image (the bitmap's file bytes, none without an
    /// image), whether it keeps the image's aspect ratio, its rotation.
    /// </summary>
    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.Picture)]
    public class PictureDocumentItemData : DrawingDocumentItemData
    {
        public RectData Rect { get; set; }

        public byte[] Bitmap { get; set; }

        public bool MaintainAspectRatio { get; set; }

        public OrthogonalRotation Rotation { get; set; }
    }

    /// <summary>
    /// A region's outline segment as stored (a line from its point, or an arc about its center).
    /// </summary>
    [JsonObject]
    public class DrawingPolySegmentData
    {
        public Implementation.Geometry.PolySegmentKind Kind { get; set; }

        public PointData Point { get; set; }

        public PointData Center { get; set; }

        public double Radius { get; set; }

        public double Angle1 { get; set; }

        public double Angle2 { get; set; }
    }
}
