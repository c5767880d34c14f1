using System.Collections.Generic;
using Melnotro.Alnevio.Dto;

namespace Melnotro.Edp.PartSource.Melnotro.PartSource;

/// <summary>
/// What the parts data source offers beside searching: its suppliers and part number suggestions.
/// </summary>
public interface IAlnevioPartSource
{
    List<Supplier> GetAllSuppliers();

    List<PartNumberSuggestion> GetPartNumberSuggestion(string partNumber);
}
