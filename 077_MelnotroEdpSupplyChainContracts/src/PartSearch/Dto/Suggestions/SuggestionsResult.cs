/*
 * Wraps a list of suggestions.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Suggestions;

using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Suggestions;

public class SuggestionsResult
{
    public IList<Suggestion> Suggestions { get; set; }

    /// <summary>
    /// Makes a new empty list on each call, so callers may add to it.
    /// </summary>
    public static SuggestionsResult CreateEmpty() => new SuggestionsResult { Suggestions = new List<Suggestion>() };
}
