using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel
{
    /// <summary>
    /// Binary-compliant means contract used for X2.Schematic.VariantColumn compatibility.
    /// Do not:
    /// - change element and attribute names
    /// - change attribute and 1st level element order
    /// - remove any attribute or elements
    /// Do:
    /// - add extra attribute at any place but always above the XmlArray element
    /// - add extra elements at the end (2nd and greater level elements within element may be modified without particular order)
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = ElementName.Grid)]
    public sealed class SystemBomDto
    {
        // Header
        [XmlAttribute(AttributeName = "ExportVersion")]
        public string ExportVersion { get; set; }

        /// <summary>
        /// Unsigned, so a negative quantity in the file fails to deserialize.
        /// </summary>
        [XmlAttribute(AttributeName = "ProductionQuantity")]
        public uint ProductionQuantity { get; set; }

        /// <summary>
        /// Currency code in the ISO 4217 specification.
        /// </summary>
        [XmlAttribute(AttributeName = "Currency")]
        public string Currency { get; set; }

        [XmlAttribute(AttributeName = "DocumentDate")]
        public DateTime DocumentDate { get; set; }

        [XmlAttribute(AttributeName = "MultiVariant")]
        public bool MultiVariant { get; set; }

        /// <summary>
        /// Totals are stored as saved and never recalculated on load.
        /// </summary>
        [XmlAttribute(AttributeName = "ActualPriceTotal")]
        public double ActualPriceTotal { get; set; }

        [XmlAttribute(AttributeName = "ActualPricePerBoard")]
        public double ActualPricePerBoard { get; set; }

        [XmlAttribute(AttributeName = "TargetPriceTotal")]
        public double TargetPriceTotal { get; set; }

        [XmlAttribute(AttributeName = "TargetPricePerBoard")]
        public double TargetPricePerBoard { get; set; }

        /// <summary>
        /// Together with SuppliersPerSolution, a limit on how many alternatives each row shows.
        /// </summary>
        [XmlAttribute(AttributeName = "SolutionsPerItem")]
        public int SolutionsPerItem { get; set; }

        [XmlAttribute(AttributeName = "SuppliersPerSolution")]
        public int SuppliersPerSolution { get; set; }

        /// <summary>
        /// Array elements keep the order declared here; reordering these properties changes the
        /// file layout the contract above fixes.
        /// </summary>
        [XmlArray(ElementName = ElementName.Bands)]
        [XmlArrayItem(ElementName = ElementName.Band)]
        public BandDto[] Bands { get; set; }

        [XmlArray(ElementName = ElementName.Columns)]
        [XmlArrayItem(ElementName = ElementName.Column)]
        public ColumnDto[] Columns { get; set; }

        [XmlArray(ElementName = ElementName.VisibleColumns)]
        [XmlArrayItem(ElementName = ElementName.ColumnsView)]
        public ColumnsViewDto[] VisibleColumns { get; set; }

        [XmlArray(ElementName = ElementName.BomSets)]
        [XmlArrayItem(ElementName = ElementName.BomSet)]
        public BomSetDto[] BomSets { get; set; }

        [XmlArray(ElementName = ElementName.IssueLevels)]
        [XmlArrayItem(ElementName = ElementName.IssueLevel)]
        public BomCheckIssueLevelDto[] IssueLevels { get; set; }

        [XmlArray(ElementName = ElementName.ExternalHealthChecks)]
        [XmlArrayItem(ElementName = ElementName.ExternalHealthCheck)]
        public ExternalHealthCheckDto[] ExternalHealthChecks { get; set; }

        /// <summary>
        /// A single element, not an array; if the file has none, the property stays null.
        /// </summary>
        [XmlElement(ElementName = ElementName.FavoriteSuppliers)]
        public FavoriteSuppliersDto FavoriteSuppliers { get; set; }

        /// <summary>
        /// Rows are last, so new first-level elements must be added after them.
        /// </summary>
        [XmlArray(ElementName = ElementName.Rows)]
        [XmlArrayItem(ElementName = ElementName.Row)]
        public RowDto[] Rows { get; set; }

        /// <summary>
        /// Loads system BOM data from a stream.
        /// </summary>
        public static SystemBomDto? Load(Stream stream)
        {
            // XmlSerializer caches generated code for the plain type-based constructor, so
            // creating one on each call does not rebuild it.
            var serializer = new XmlSerializer(typeof(SystemBomDto));
            // A document whose root is not GRID throws InvalidOperationException.
            return (SystemBomDto?)serializer.Deserialize(stream);
        }

        public static SystemBomDto? Load(TextReader reader)
        {
            var serializer = new XmlSerializer(typeof(SystemBomDto));
            return (SystemBomDto?)serializer.Deserialize(reader);
        }

        public void Save(Stream stream)
        {
            var serializer = new XmlSerializer(typeof(SystemBomDto));
            serializer.Serialize(stream, this);
        }
    }
}
