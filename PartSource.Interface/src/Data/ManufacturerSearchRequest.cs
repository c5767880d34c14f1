namespace PartSource.Interface.Data
{
    /// <summary>
    /// A search by a manufacturer's part number (the search value) and the manufacturer's name.
    /// </summary>
    public class ManufacturerSearchRequest : PartSearchRequest
    {
        public string ManufacturerName { get; set; }
    }
}
