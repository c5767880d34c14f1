namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// A manufacturer part a catalog item is linked to; a persistent link is kept when the item is
    /// read from its component again.
    /// </summary>
    public class ManufacturerLink : IBomManufacturerLink
    {
        public ManufacturerLink(string manufacturerName, string manufacturerPartNumber, bool persistent)
        {
            ManufacturerName = manufacturerName;
            ManufacturerPartNumber = manufacturerPartNumber;
            Persistent = persistent;
        }

        public string ManufacturerName { get; protected set; }

        public string ManufacturerPartNumber { get; protected set; }

        public bool Persistent { get; }
    }
}
