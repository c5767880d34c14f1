/*
 * Key for a subsection of a via. The type and index come from the parent section, and the
 * subsection number tells apart the subsections of the same via within one result.
 */
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Engine.Keysight.SectionKeys;

public class ResultSectionKeyViaSub : ResultSectionKeyBase
{
    [JsonConstructor]
    public ResultSectionKeyViaSub(ElementType elementType, int elementIndex, Guid simResultId, int viaSubSectionNumber) : base(elementType, elementIndex, simResultId)
    {
        ViaSubSectionNumber = viaSubSectionNumber;
    }

    /// <summary>
    /// Throws InvalidCastException if the subsection's parent is not an IResultSection.
    /// </summary>
    public ResultSectionKeyViaSub(IViaSubSection viaSubSection, ISimulationResult simResult) : 
        base(((IResultSection)viaSubSection.GetParent()).GetElementType(), 
             ((IResultSection)viaSubSection.GetParent()).GetIndex(), simResult.Id)
    {
        ViaSubSectionNumber = viaSubSection.GetNumber();
    }

    public int ViaSubSectionNumber { get; }

    public override bool Equals(object? obj)
    {
        return obj is ResultSectionKeyViaSub other && this.Equals(other);
    }

    protected bool Equals(ResultSectionKeyViaSub other)
    {
        return base.Equals(other) && this.ViaSubSectionNumber == other.ViaSubSectionNumber;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            int hash = base.GetHashCode(); 
            // Mixes the subsection number into the base hash, so subsections of one via hash
            // differently.
            hash = (hash * 397) ^ this.ViaSubSectionNumber;
            return hash;
        }
    }
}
