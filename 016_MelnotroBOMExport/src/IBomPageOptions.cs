namespace Melnotro.BOM.Export
{
    /// <summary>
    /// Page orientation for paged output.
    /// </summary>
    public enum Orientation
    {
        Portrait,
        Landscape
    }

    /// <summary>
    /// Colour mode used when printing.
    /// </summary>
    public enum PrintKind
    {
        FullColor,
        GrayScale,
        Monochrome,
        // The names the Spire adapter (018) reads the kinds under.
        Colored = FullColor,
        NearMonochrome = GrayScale,
        // The output jobs' (020) name.
        Color = FullColor
    }

    public enum PrintQuality
    {
        Draft,
        Low,
        Medium,
        High,
        // The output jobs' (020) names: the host's normal quality, and a quality it does not name.
        Normal = Medium,
        Unknown
    }

    /// <summary>
    /// How content is scaled onto the page.
    /// </summary>
    public enum PrintScaleMode
    {
        Standard,
        Extents,
        FitPageWidth,
        // The names the Spire adapter (018) and the export's page options (015) read the modes under.
        NormalPercent = Standard,
        Paginated = Standard,
        FitOnePageNormal = Extents,
        FitPaperWidth = FitPageWidth,
        // The output jobs' (020) names: no scaling, shrunk to the page's width, the whole document on a page.
        None = Standard,
        ShrinkToFit = FitPageWidth,
        FitDocumentOnPage = Extents
    }

    /// <summary>
    /// Page layout settings; per IBomExportConfiguration these apply to templated output only when
    /// ApplyPageOptionsForTemplatedOutput is true.
    /// </summary>
    public interface IBomPageOptions 
    {
        bool CenterHorizontal { get; set; }
        bool CenterVertical { get; set; }
        double PrintScale { get; set; }
        double XCorrection { get; set; }
        double YCorrection { get; set; }
        PrintScaleMode PrintScaleMode { get; set; }
        PrintKind PrintKind { get; set; }
        int LeftOffset { get; set; }
        int TopOffset { get; set; }
        int BorderSize { get; set; }
        Orientation Orientation { get; set; }
        int PaperLength { get; set; }
        int PaperWidth { get; set; }
        int PaperSource { get; set; }
        int Scale { get; set; }
        PrintQuality PrintQuality { get; set; }
        int MediaType { get; set; }
        int DitherType { get; set; }
        string PaperKind { get; set; }
        int PaperIndex { get; set; }
        /// <summary>
        /// Set when PaperIndex does not identify a known paper.
        /// </summary>
        bool PaperIndexUnknown { get; set; }
        bool SkipColorCheck { get; set; }
    }
}
