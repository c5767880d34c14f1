namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    /// <summary>
    /// Primary stays null when unset, which is distinct from false.
    /// </summary>
    public class DocumentReference
    {
        /// <summary>
        /// Example: Data Sheet
        /// </summary>
        public string Type { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// Example: application/pdf
        /// </summary>
        public string FileType { get; set; }

        public bool? Primary { get; set; }
    }
}
