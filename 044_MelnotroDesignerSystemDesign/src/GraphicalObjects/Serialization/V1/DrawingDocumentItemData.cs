using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using Newtonsoft.Json;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1
{
    /// <summary>
    /// A page item as stored: its id and its parent's id (none for a page's own item); each kind of
    /// item stores the rest in its own data class.
    /// </summary>
    [JsonObject]
    public class DrawingDocumentItemData
    {
        public int Id { get; set; }

        public int? ParentId { get; set; }
    }

    [JsonObject]
    public class PointData
    {
        public double X { get; set; }

        public double Y { get; set; }
    }

    /// <summary>
    /// A connection's segment as stored: its line style's id and the ids of its two end points.
    /// </summary>
    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.Connection)]
    public class ConnectionDocumentItemData : DrawingDocumentItemData
    {
        public int LineStyleId { get; set; }

        public int? EndItemId1 { get; set; }

        public int? EndItemId2 { get; set; }
    }

    /// <summary>
    /// A connection group as stored: its line style's id, its logical connection's id, the ids of
    /// the module entries it joins and of the point that carries its designator.
    /// </summary>
    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.ConnectionGroup)]
    public class ConnectionGroupObjectData : DrawingDocumentItemData
    {
        public int LineStyleId { get; set; }

        public int LogicalConnectionId { get; set; }

        public int[] ModuleEntryIds { get; set; }

        public int DesignatorPointId { get; set; }
    }

    /// <summary>
    /// A connection point as stored: its position, its line style's id and the ids of the pin it is
    /// pinned to, its logical object and the point it is mated with.
    /// </summary>
    [JsonObject]
    [DrawingItemTypeSerialization(DrawingDocumentItemType.ConnectionPoint)]
    public class ConnectionPointDocumentData : DrawingDocumentItemData
    {
        public PointData Position { get; set; }

        public int LineStyleId { get; set; }

        public int? PinId { get; set; }

        public int? LogicalObjectId { get; set; }

        public int? MatedConnectionPointId { get; set; }
    }
}
