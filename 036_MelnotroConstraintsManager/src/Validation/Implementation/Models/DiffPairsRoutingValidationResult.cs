/*
 * Holds the outcome of checking one set of diff-pair routing data: the by-layer data and the
 * matching object that records its errors. Both are set once in the constructor.
 */
using Melnotro.ConstraintsManager.Implementation.Rules;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Models;

public class DiffPairsRoutingValidationResult
{
    public DiffPairsRoutingByLayerData DiffPairsRoutingByLayerData { get; }
    
    public DiffPairsRoutingObjectHasError DiffPairsRoutingObjectHasError { get; }

    /// <summary>
    /// Both arguments are stored exactly as passed, with no null check, and the get-only properties
    /// cannot be reassigned afterwards.
    /// </summary>
    public DiffPairsRoutingValidationResult(DiffPairsRoutingByLayerData diffPairsRoutingByLayerData, 
        DiffPairsRoutingObjectHasError diffPairsRoutingObjectHasError)
    {
        DiffPairsRoutingByLayerData = diffPairsRoutingByLayerData;
        DiffPairsRoutingObjectHasError = diffPairsRoutingObjectHasError;
    }
}
