/*
 * Plain data classes with public get/set properties that Newtonsoft.Json reads and writes as JSON
 * objects. The attribute on each top-level record pairs it with one DrawingDocumentItemType value.
 * The classes without that attribute (the note element, the callout source and the callout anchor)
 * appear only as properties of other records. None of the records has logic, so every rule about
 * their values lies with the code that fills and reads them.
 */
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using Newtonsoft.Json;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1
{
    // The stored records of the page items that SerializationConfiguration maps: each holds the
    // item's own state (what its logical object does not hold), its styles as ids of the
    // document's style tables and its logical object as an id.

    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.Line)]
    public class LineDocumentItemData : DrawingDocumentItemData
    {
        public PointData StartPoint { get; set; }

        public PointData EndPoint { get; set; }

        /// <summary>
        /// With no JsonProperty attribute, each property name is its JSON key, so renaming one
        /// (StyleId here, named differently from the LineStyleId of the other records) changes
        /// which key is written and read.
        /// </summary>
        public int StyleId { get; set; }
    }

    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.Arc)]
    public class ArcDocumentItemData : DrawingDocumentItemData
    {
        public PointData ExtremePoint1 { get; set; }

        public PointData ExtremePoint2 { get; set; }

        public PointData MiddlePoint { get; set; }

        public PointData CenterPoint { get; set; }

        /// <summary>
        /// Stored as a plain double with no check; whatever the item held is written.
        /// </summary>
        public double Radius { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public bool IsClockwiseAngle { get; set; }

        public int LineStyleId { get; set; }
    }

    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.Circle)]
    public class CircleDocumentItemData : DrawingDocumentItemData
    {
        public PointData Center { get; set; }

        public double Radius { get; set; }

        public int LineStyleId { get; set; }

        public int FillStyleId { get; set; }
    }

    /// <summary>
    /// A group of items: its key (its members name it as their parent).
    /// </summary>
    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.ItemsGroup)]
    public class GroupObjectData : DrawingDocumentItemData
    {
        public string GroupKey { get; set; }
    }

    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.Module)]
    public class ModuleData : DrawingDocumentItemData
    {
        /// <summary>
        /// Nullable: null is written when the item has no logical object, unlike the non-nullable
        /// style ids beside it.
        /// </summary>
        public int? LogicalObjectId { get; set; }

        public RectData Rect { get; set; }

        public int LineStyleId { get; set; }

        public int FillStyleId { get; set; }

        /// <summary>
        /// Nullable, so a record can carry no index at all.
        /// </summary>
        public int? RotationPointIndex { get; set; }
    }

    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.ModuleEntry)]
    public class ModuleEntryData : DrawingDocumentItemData
    {
        public int? LogicalObjectId { get; set; }

        public int LineStyleId { get; set; }

        public int FillStyleId { get; set; }

        /// <summary>
        /// The side of its module the entry is docked to.
        /// </summary>
        public Dock DockType { get; set; }

        public VectorData Offset { get; set; }

        public bool IsInlineConnection { get; set; }
    }

    /// <summary>
    /// A label of a property of a design object: the paths of its name and value, or its literal
    /// name and value (DirectName, DirectValue), its font as a style id and its placement.
    /// </summary>
    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.LinkedProperty)]
    public class LinkedPropertyData : DrawingDocumentItemData
    {
        public int? LogicalObjectId { get; set; }

        public string PropertyNamePath { get; set; }

        public string PropertyValuePath { get; set; }

        public bool IsVirtual { get; set; }

        public string DirectName { get; set; }

        public string DirectValue { get; set; }

        public int FontStyleId { get; set; }

        public bool UseDocumentFont { get; set; }

        public ColorData Color { get; set; }

        public AnchorType AnchorType { get; set; }

        public bool Autoposition { get; set; }

        public LinkedPropertyGroupType Group { get; set; }

        public bool IsVisible { get; set; }

        public VectorData Offset { get; set; }

        public bool ShowPropertyName { get; set; }

        public bool LockPropertyValue { get; set; }

        public int Order { get; set; }

        public OrthogonalRotation Rotation { get; set; }
    }

    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.LinkedComponent)]
    public class LinkedComponentData : DrawingDocumentItemData
    {
        public int? LogicalObjectId { get; set; }
    }

    /// <summary>
    /// A placed schematic component: its logical object, its place and the schematic component as
    /// the schematic server saves it.
    /// </summary>
    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.PlaceableComponent)]
    public class PlaceableComponentData : DrawingDocumentItemData
    {
        public int? LogicalObjectId { get; set; }

        public PointData Location { get; set; }

        /// <summary>
        /// Newtonsoft.Json writes a byte array as one base64 string and reads it back from that
        /// form.
        /// </summary>
        public byte[] BinarySchData { get; set; }
    }

    [JsonObject]
    public class NoteElementItemData
    {
        /// <summary>
        /// A string id, in the same form that CalloutSourceData.NoteElementId takes.
        /// </summary>
        public string Id { get; set; }

        public string Text { get; set; }

        public ReferenceBorderStyle BorderStyle { get; set; }
    }

    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.Note)]
    public class NoteDocumentItemData : DrawingDocumentItemData
    {
        public PointData StartPoint { get; set; }

        public double Width { get; set; }

        public double VerticalSpacing { get; set; }

        public double HorizontalSpacing { get; set; }

        public string Title { get; set; }

        public bool TitleVisible { get; set; }

        public ColorData TitleTextColor { get; set; }

        public ColorData ElementTextColor { get; set; }

        public int TitleFontStyleId { get; set; }

        public int ElementFontStyleId { get; set; }

        public bool UseDocumentFontForTitle { get; set; }

        public bool UseDocumentFontForElements { get; set; }

        /// <summary>
        /// A JSON array, so the elements keep their order; null is written as null rather than as
        /// an empty array.
        /// </summary>
        public NoteElementItemData[] Elements { get; set; }
    }

    [JsonObject]
    public class CalloutSourceData
    {
        public CalloutSourceType SourceType { get; set; }

        public string CustomText { get; set; }

        public string NoteElementId { get; set; }

        public ReferenceBorderStyle BorderStyle { get; set; }
    }

    [JsonObject]
    public class CalloutAnchorData
    {
        public CalloutAnchorType AnchorType { get; set; }

        public PointData PointOnPage { get; set; }

        public PointData ContentPoint { get; set; }

        /// <summary>
        /// An int, the type the items' ids from GenItemId take.
        /// </summary>
        public int SnapTargetItemId { get; set; }

        public string SnapId { get; set; }

        public VectorData SnapPointOffset { get; set; }
    }

    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.Callout)]
    public class CalloutDocumentItemData : DrawingDocumentItemData
    {
        public CalloutAnchorData TargetAnchor { get; set; }

        public VectorData Leader { get; set; }

        public CalloutElbowStyle ElbowStyle { get; set; }

        public CalloutElbowPosition ElbowPosition { get; set; }

        public double ElbowLength { get; set; }

        public int LineStyleId { get; set; }

        public int FontStyleId { get; set; }

        public int ArrowStyleId { get; set; }

        /// <summary>
        /// A JSON array, so the sources keep their order.
        /// </summary>
        public CalloutSourceData[] Sources { get; set; }
    }

    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.FunctionalBlock)]
    public class FunctionalBlockDocumentItemData : DrawingDocumentItemData
    {
        public int? LogicalObjectId { get; set; }

        public VectorData Offset { get; set; }

        /// <summary>
        /// This record stores an offset and a size rather than the single RectData that ModuleData
        /// and PowerPortDocumentItemData use.
        /// </summary>
        public SizeData Size { get; set; }

        public int LineStyleId { get; set; }

        public int FillStyleId { get; set; }
    }

    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.PowerPort)]
    public class PowerPortDocumentItemData : DrawingDocumentItemData
    {
        public int? LogicalObjectId { get; set; }

        public RectData Rect { get; set; }

        public int LineStyleId { get; set; }

        public bool ClipToBounds { get; set; }

        public double PinSize { get; set; }

        public OrthogonalRotation Rotation { get; set; }
    }

    /// <summary>
    /// The stored form of a dimension's anchor.
    /// </summary>
    [JsonObject]
    public class DimensionAnchorData
    {
    }
}
