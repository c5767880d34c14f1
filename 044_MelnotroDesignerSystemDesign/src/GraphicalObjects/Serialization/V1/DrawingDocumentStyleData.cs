using Newtonsoft.Json;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1
{
    /// <summary>
    /// A document's styles as stored (the file's styles part), each under the id its items name it
    /// by.
    /// </summary>
    [JsonObject]
    public class DrawingDocumentStyleData
    {
        public LineStyleData[] LineStyles { get; set; } = new LineStyleData[0];

        public FontStyleData[] FontStyles { get; set; } = new FontStyleData[0];

        public ArrowStyleData[] ArrowStyles { get; set; } = new ArrowStyleData[0];

        public FillStyleData[] FillStyles { get; set; } = new FillStyleData[0];
    }

    /// <summary>
    /// A document parameter as stored (the file's parameters part).
    /// </summary>
    [JsonObject]
    public class DrawingDocumentParameterData
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public bool IsSystem { get; set; }

        public bool IsPredefined { get; set; }

        public bool IsProjectParameter { get; set; }

        public bool IsEditable { get; set; }
    }
}
