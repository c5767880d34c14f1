namespace PartSource.Interface.Data
{
    /// <summary>
    /// A stored part choice: the source's part id, or the manufacturer part number and manufacturer;
    /// the source and the choice it belongs to.
    /// </summary>
    public class PartChoiceIdentifier
    {
        public string PartId { get; set; }

        public string Mpn { get; set; }

        public string ManufacturerName { get; set; }

        public string PartSourceGuid { get; set; }

        public string PartChoiceGuid { get; set; }

        public int PartChoiceType { get; set; }
    }
}
