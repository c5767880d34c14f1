using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Newtonsoft.Json;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1
{
    /// <summary>
    /// A page as stored (one page_ part of the file): its id, its sheet (size and margin in stored
    /// length units, zones, where its size comes from) and its items that are saved.
    /// </summary>
    [JsonObject]
    public class PageData
    {
        public int Id { get; set; }

        public SizeData Size { get; set; }

        public MarginData Margin { get; set; }

        public int HorizontalZoneCount { get; set; }

        public int VerticalZoneCount { get; set; }

        public bool ShowZones { get; set; }

        public string TemplateFileName { get; set; }

        public string StandardSizeName { get; set; }

        public PageSizingMode SheetSizingMode { get; set; }

        public DrawingDocumentItemData[] Items { get; set; }
    }
}
