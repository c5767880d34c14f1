/*
 * Pairs a set of by-layer width data with its error-record object, for passing on as one result.
 */
using Melnotro.ConstraintsManager.Implementation.Rules;

namespace Melnotro.ConstraintsManager.Validation.Implementation.Models;

public class WidthValidationResult
{
    public WidthByLayerData WidthByLayerData { get; }
    
    public WidthObjectHasError WidthObjectHasError { get; }

    /// <summary>
    /// Stores both arguments exactly as given, with no null checks. The properties are get-only, so
    /// the pair cannot change after construction.
    /// </summary>
    public WidthValidationResult(WidthByLayerData widthByLayerData, WidthObjectHasError widthObjectHasError)
    {
        WidthByLayerData = widthByLayerData;
        WidthObjectHasError = widthObjectHasError;
    }
}
