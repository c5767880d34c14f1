using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Newtonsoft.Json;
using MeasurementSystem = Melnotro.Designer.SystemDesign.Interfaces.Units.MeasurementSystem;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1
{
    /// <summary>
    /// A drawing document's options as stored (the file's options part): snapping, grid, sheet and
    /// border colours, scale, zones, precisions, and the document's measurement system. The font is
    /// stored with the styles and named here by its style id. Lengths are stored as they are held
    /// (the options map copies them). A colour missing from the file is left as the options have
    /// it. The line style settings are not part of this record.
    /// </summary>
    [JsonObject]
    public class DrawingDocumentOptionsData
    {
        public MeasurementSystem MeasurementSystem { get; set; }

        public bool SnapToGrid { get; set; }

        public bool SnapEnabled { get; set; }

        public bool SnapToVertices { get; set; }

        public bool SnapToLineCenters { get; set; }

        public bool SnapToCircleCenters { get; set; }

        public bool SnapToPrimitiveBoundaries { get; set; }

        public bool GridVisible { get; set; }

        public double GridSize { get; set; }

        public double GridMultiplier { get; set; }

        public ColorData GridColor { get; set; }

        public double SnappingDistance { get; set; }

        public ScaleData Scale { get; set; }

        public ColorData SheetColor { get; set; }

        public ColorData BorderColor { get; set; }

        public ZoneOrigin ZoneOrigin { get; set; }

        public ZoneLetterPosition ZoneLetterPosition { get; set; }

        public bool IterateZonesAcrossSheets { get; set; }

        /// <summary>
        /// The id of the document font among the stored font styles.
        /// </summary>
        public int FontStyleId { get; set; }

        public int PrimaryNominalPrecision { get; set; }

        public int PrimaryTolerancePrecision { get; set; }

        public int DualNominalPrecision { get; set; }

        public int DualTolerancePrecision { get; set; }

        public string DecimalSeparator { get; set; }
    }
}
