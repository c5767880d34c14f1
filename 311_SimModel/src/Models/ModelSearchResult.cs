/*
 * Holds the immutable outcome of a model search: the selection result with pin order, how much of
 * the pin mapping succeeded, a message and the search history.
 */
using System.Collections.Generic;

namespace SimModel.Models;

public struct ModelSearchResult
{
    /// <summary>
    /// Not a success: the empty selection has Success false and the mapping is 0.
    /// </summary>
    public static ModelSearchResult EmptyResult { get; } = new ModelSearchResult(ModelSelectionResult.EmptyResult, new List<int>(), 0, string.Empty, new List<string>());

    public ModelSearchResult(ModelSelectionResult modelSelectionResult, List<int> pinOrder, int mappingPercentage, string messageText, IEnumerable<string> searchHistory)
    {
        ModelSelectionResult = modelSelectionResult;
        PinOrder = pinOrder;
        MappingPercentage = mappingPercentage;
        MessageText = messageText;
        SearchHistory = searchHistory;
    }

    /// <summary>
    /// A selection at 60% mapping gives Success true and CompleteSuccess false; CompleteSuccess
    /// requires exactly 100.
    /// </summary>
    public bool CompleteSuccess => ModelSelectionResult.Success && MappingPercentage == 100;

    public bool Success => ModelSelectionResult.Success && MappingPercentage > 0;

    public ModelSelectionResult ModelSelectionResult { get; }

    public List<int> PinOrder { get; }

    public int MappingPercentage { get; }

    public string MessageText { get; }
    
    public IEnumerable<string> SearchHistory { get; }
}
