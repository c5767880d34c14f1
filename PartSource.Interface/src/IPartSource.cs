using System.Collections.Generic;
using PartSource.Interface.Data;

namespace PartSource.Interface
{
    /// <summary>
    /// A source of parts: searched by keyword, supplier part number or manufacturer part number, and
    /// asked again for the part items of part choices it gave before. A failed search comes back as
    /// an unsuccessful result, so the results of other sources are kept.
    /// </summary>
    public interface IPartSource
    {
        int PartSourceType { get; }

        string PartSourceGuid { get; }

        string PartSourceName { get; }

        IEnumerable<PartSearchResult> SearchByKeyWord(PartSearchRequest request);

        IEnumerable<PartSearchResult> SearchBySupplierPartNumber(SupplierSearchRequest request);

        IEnumerable<PartSearchResult> SearchByManufacturerPartNumber(ManufacturerSearchRequest request);

        /// <summary>
        /// The kind of part choice this source's items are stored as.
        /// </summary>
        int GetTypeOfPartChoice();

        IEnumerable<PartItemResult> GetPartItemsByIdentifiers(IEnumerable<PartChoiceIdentifier> listOfIdentifier, List<string> options);
    }
}
