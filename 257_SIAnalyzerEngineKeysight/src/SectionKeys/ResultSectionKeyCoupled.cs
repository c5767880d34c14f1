/*
 * Key for a coupled line section that also records whether it refers to the negative line of a
 * differential pair. This gives the two lines of one coupled section distinct keys, even though
 * they share type, index, and result id.
 */
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Engine.Keysight.SectionKeys;

public class ResultSectionKeyCoupled : ResultSectionKeyBase
{
    [JsonConstructor]
    public ResultSectionKeyCoupled(ElementType elementType, int elementIndex, Guid simResultId, bool isNegativeDiffLine) : base(elementType, elementIndex, simResultId)
    {
        IsNegativeDiffLine = isNegativeDiffLine;
    }

    public ResultSectionKeyCoupled(ICoupledLineSection coupledLineSection, bool isNegativeDiffLine, ISimulationResult simResult) : 
        base(coupledLineSection.GetElementType(), coupledLineSection.GetIndex(), simResult.Id)
    {
        IsNegativeDiffLine = isNegativeDiffLine;
    }

    public bool IsNegativeDiffLine { get; }

    public override bool Equals(object? obj)
    {
        return obj is ResultSectionKeyCoupled other && this.Equals(other);
    }

    protected bool Equals(ResultSectionKeyCoupled other)
    {
        // Two keys are equal only when the base fields and the flag all match.
        return base.Equals(other) && this.IsNegativeDiffLine == other.IsNegativeDiffLine;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            int hash = base.GetHashCode(); 
            // Mixes the flag into the base hash, so the positive and negative keys usually fall
            // into different buckets.
            hash = (hash * 397) ^ this.IsNegativeDiffLine.GetHashCode();
            return hash;
        }
    }
}
