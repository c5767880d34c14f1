namespace PartSource.Interface.Data
{
    /// <summary>
    /// A search by a supplier's part number. It reads as the search request it was made from, which
    /// holds the part number, the page and the options.
    /// </summary>
    public class SupplierSearchRequest
    {
        private readonly PartSearchRequest request;

        public SupplierSearchRequest(string supplierName, PartSearchRequest request)
        {
            SupplierName = supplierName;
            this.request = request;
        }

        public string SupplierName { get; }

        public string SearchValue => request.SearchValue;

        public int Offset => request.Offset;

        public static implicit operator PartSearchRequest(SupplierSearchRequest request) => request.request;
    }
}
