/*
 * Key for one result section, made of its element type, its element index, and the id of the
 * simulation result it belongs to. Keys can be built from JSON or from a pin, line, or via
 * section. Equality and the hash code both use exactly these three values, so keys can be used in
 * dictionaries. Subclasses add one field each to both.
 */
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;

namespace SIAnalyzer.Engine.Keysight.SectionKeys;

public class ResultSectionKeyBase : IResultSectionKey
{
    [JsonConstructor]
    public ResultSectionKeyBase(ElementType elementType, int elementIndex, Guid simResultId)
    {
        ElementType = elementType;
        ElementIndex = elementIndex;
        SimResultId = simResultId;
    }

    /// <summary>
    /// A key holding Guid.Empty takes the result's id. A non-empty id is never overwritten.
    /// </summary>
    public void CheckSimResultId(ISimulationResult simResult)
    {
        if (this.SimResultId.Equals(Guid.Empty))
        {
            this.SimResultId = simResult.Id;
        }
    }

    public ResultSectionKeyBase(IPinSection pinSection, ISimulationResult simResult)
    {
        ElementType = pinSection.GetElementType();
        ElementIndex = pinSection.GetIndex();
        SimResultId = simResult.Id;
    }

    public ResultSectionKeyBase(ILineSection lineSection, ISimulationResult simResult)
    {
        ElementType = lineSection.GetElementType();
        ElementIndex = lineSection.GetIndex();
        SimResultId = simResult.Id;
    }

    public ResultSectionKeyBase(IViaSection viaSection, ISimulationResult simResult)
    {
        ElementType = viaSection.GetElementType();
        ElementIndex = viaSection.GetIndex();
        SimResultId = simResult.Id;
    }

    public ElementType ElementType { get; }

    public int ElementIndex { get; }

    /// <summary>
    /// Its private setter lets CheckSimResultId change the hash code, so a key must get its id
    /// before it is put into a hash-based collection.
    /// </summary>
    public Guid SimResultId { get; private set; }

    public bool IsLinear()
    {
        return ElementType is ElementType.Line or ElementType.CoupledLine or ElementType.Plane;
    }

    public bool IsPin()
    {
        return ElementType is ElementType.SMT or ElementType.TH;
    }

    public bool IsVia()
    {
        return ElementType is ElementType.VIA or ElementType.ViaDiscreteLine;
    }

    public override bool Equals(object? obj)
    {
        return obj is ResultSectionKeyBase other && this.Equals(other);
    }

    protected bool Equals(ResultSectionKeyBase other)
    {
        return this.ElementType == other.ElementType && this.ElementIndex == other.ElementIndex && SimResultId == other.SimResultId;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // Combines the type, index, and id with the factor 397. unchecked lets the products
            // wrap on overflow instead of throwing in a checked build.
            int hash = (int)this.ElementType;
            hash = (hash * 397) ^ this.ElementIndex;
            hash = (hash * 397) ^ this.SimResultId.GetHashCode();
            return hash;
        }
    }
}
