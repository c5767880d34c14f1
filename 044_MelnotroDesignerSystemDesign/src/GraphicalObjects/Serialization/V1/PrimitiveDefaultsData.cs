/*
 * Plain records that Newtonsoft.Json reads and writes for the primitive defaults. One container
 * holds one optional record per item kind, and each kind record is built from shared pieces: a
 * linked text (pattern, font, visibility), line and fill styles, sizes and points. Every public
 * property is a read-write member with no logic, so what a record means rests on the code that
 * maps it to and from the live defaults. Reference members left out of the JSON come back null,
 * and bool, int and double members come back false or 0.
 */
using Newtonsoft.Json;
using EntryType = Rt_SystemDesign.EntryType;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1
{
    /// <summary>
    /// The primitive defaults as stored (a document's defaults part, and the user's defaults file):
    /// one record per kind of item. The line presets offered with a default are not stored; a
    /// record or member missing from the file leaves the default as it was.
    /// </summary>
    [JsonObject]
    public class DocumentDefaultData
    {
        /// <summary>
        /// Real modules and virtual modules share one record type, so both carry the same
        /// designator, title, border, fill and size members.
        /// </summary>
        public PrimitiveDefaultModuleData Module { get; set; }

        /// <summary>
        /// Module entries and virtual module entries likewise share one record type.
        /// </summary>
        public PrimitiveDefaultModuleEntryData ModuleEntry { get; set; }

        public PrimitiveDefaultModuleData VirtualModule { get; set; }

        public PrimitiveDefaultModuleEntryData VirtualModuleEntry { get; set; }

        public PrimitiveDefaultFunctionalBlockData FunctionalBlock { get; set; }

        public PrimitiveDefaultDirectConnectionData DirectConnection { get; set; }

        public PrimitiveDefaultWireConnectionData WireConnection { get; set; }

        public PrimitiveDefaultCableConnectionData CableConnection { get; set; }

        public PrimitiveDefaultHarnessConnectionData HarnessConnection { get; set; }

        public PrimitiveDefaultPowerPortData PowerPort { get; set; }

        public PrimitiveDefaultLineData Line { get; set; }

        public PrimitiveDefaultCircleData Circle { get; set; }

        public PrimitiveDefaultRectangleData Rectangle { get; set; }

        public PrimitiveDefaultArcData Arc { get; set; }

        public PrimitiveDefaultRegionData Region { get; set; }

        public PrimitiveDefaultTextData Text { get; set; }

        public PrimitiveDefaultPictureData Picture { get; set; }

        public PrimitiveDefaultNoteData Note { get; set; }
    }

    /// <summary>
    /// A text shown beside an item: its pattern, font and whether it is shown.
    /// </summary>
    [JsonObject]
    public class PrimitiveDefaultLinkedPropertySourceData
    {
        public string Pattern { get; set; }

        public FontStyleData FontStyle { get; set; }

        public bool IsVisible { get; set; }
    }

    /// <summary>
    /// Designator and Title are separate linked texts of the same shape; the border is a full line
    /// style while the fill is only a color.
    /// </summary>
    [JsonObject]
    public class PrimitiveDefaultModuleData
    {
        public PrimitiveDefaultLinkedPropertySourceData Designator { get; set; }

        public PrimitiveDefaultLinkedPropertySourceData Title { get; set; }

        public LineStyleData BorderStyle { get; set; }

        public ColorData FillStyle { get; set; }

        public SizeData Size { get; set; }
    }

    [JsonObject]
    public class PrimitiveDefaultModuleEntryData
    {
        public PrimitiveDefaultLinkedPropertySourceData Designator { get; set; }

        public LineStyleData LineStyle { get; set; }

        public ColorData FillStyle { get; set; }

        public EntryType EntryType { get; set; }

        public bool IsSystem { get; set; }
    }

    [JsonObject]
    public class PrimitiveDefaultFunctionalBlockData
    {
        public SizeData Size { get; set; }

        public LineStyleData LineStyle { get; set; }

        public ColorData FillStyle { get; set; }
    }

    /// <summary>
    /// A connection kind's defaults: its designator and line.
    /// </summary>
    [JsonObject]
    public abstract class PrimitiveDefaultConnectionData
    {
        public PrimitiveDefaultLinkedPropertySourceData Designator { get; set; }

        public LineStyleData LineStyle { get; set; }
    }

    /// <summary>
    /// The four connection kinds add nothing to the base; each has its own type so the container
    /// keeps a distinct, typed member per kind while all share the designator and line members.
    /// </summary>
    [JsonObject]
    public class PrimitiveDefaultDirectConnectionData : PrimitiveDefaultConnectionData
    {
    }

    [JsonObject]
    public class PrimitiveDefaultWireConnectionData : PrimitiveDefaultConnectionData
    {
    }

    [JsonObject]
    public class PrimitiveDefaultCableConnectionData : PrimitiveDefaultConnectionData
    {
    }

    [JsonObject]
    public class PrimitiveDefaultHarnessConnectionData : PrimitiveDefaultConnectionData
    {
    }

    /// <summary>
    /// A power port has the same two members as a connection but does not derive from the
    /// connection base.
    /// </summary>
    [JsonObject]
    public class PrimitiveDefaultPowerPortData
    {
        public PrimitiveDefaultLinkedPropertySourceData Designator { get; set; }

        public LineStyleData LineStyle { get; set; }
    }

    [JsonObject]
    public class PrimitiveDefaultLineData
    {
        public LineStyleData LineStyle { get; set; }
    }

    [JsonObject]
    public class PrimitiveDefaultCircleData
    {
        public LineStyleData LineStyle { get; set; }

        public ColorData FillStyle { get; set; }
    }

    [JsonObject]
    public class PrimitiveDefaultRectangleData
    {
        public LineStyleData LineStyle { get; set; }

        public ColorData FillStyle { get; set; }
    }

    [JsonObject]
    public class PrimitiveDefaultRegionData
    {
        public LineStyleData LineStyle { get; set; }

        public ColorData FillStyle { get; set; }
    }

    /// <summary>
    /// An arc's defaults: its line, centre, radius and start and end angles (degrees).
    /// </summary>
    [JsonObject]
    public class PrimitiveDefaultArcData
    {
        public LineStyleData LineStyle { get; set; }

        /// <summary>
        /// The arc's geometry is kept here in full, unlike the circle and rectangle records, which
        /// hold only styles.
        /// </summary>
        public PointData CenterPoint { get; set; }

        public double Radius { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }
    }

    [JsonObject]
    public class PrimitiveDefaultTextData
    {
        public FontStyleData FontStyle { get; set; }

        /// <summary>
        /// UseDocumentFont is stored beside FontStyle so both travel together; the record itself
        /// does not decide which one applies.
        /// </summary>
        public bool UseDocumentFont { get; set; }

        public bool ClipTextToBounds { get; set; }

        /// <summary>
        /// Rotation and the two alignments are stored as plain ints rather than enums; the record
        /// holds whatever number the mapping writes.
        /// </summary>
        public int Rotation { get; set; }

        public int HorizontalAlignment { get; set; }

        public int VerticalAlignment { get; set; }
    }

    [JsonObject]
    public class PrimitiveDefaultPictureData
    {
        public int Rotation { get; set; }

        public bool MaintainAspectRatio { get; set; }
    }

    [JsonObject]
    public class PrimitiveDefaultNoteData
    {
        public string Title { get; set; }

        public bool TitleVisible { get; set; }

        public FontStyleData TitleFontStyle { get; set; }

        public bool TitleUseDocumentFont { get; set; }

        public FontStyleData ElementFontStyle { get; set; }

        public bool ElementUseDocumentFont { get; set; }

        public double ElementHorizontalSpacing { get; set; }

        public double ElementVerticalSpacing { get; set; }

        /// <summary>
        /// A note record without this member reads back with Elements null, not an empty array.
        /// </summary>
        public PrimitiveDefaultNoteElementData[] Elements { get; set; }
    }

    [JsonObject]
    public class PrimitiveDefaultNoteElementData
    {
        /// <summary>
        /// Each element carries an Identity int beside its Number and Text strings; BorderStyle is
        /// again a plain int.
        /// </summary>
        public int Identity { get; set; }

        public string Number { get; set; }

        public string Text { get; set; }

        public int BorderStyle { get; set; }
    }
}
