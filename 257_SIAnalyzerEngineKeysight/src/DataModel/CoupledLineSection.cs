/*
 * Pairs a coupled-line geometry model with its RLGC2 result. It also carries a mutable index that
 * stays -1 until SetIndex assigns one, and it always reports its element type as CoupledLine.
 */
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using Newtonsoft.Json;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class CoupledLineSection : ICoupledLineSection
{
    [JsonConstructor]
    public CoupledLineSection(CoupledLineSectionModel coupledLineSectionModel, CoupledLineSectionResult coupledLineSectionResult)
    {
        CoupledLineSectionModel = coupledLineSectionModel;
        CoupledLineSectionResult = coupledLineSectionResult;
    }

    /// <summary>
    /// -1 marks a section that has no index yet; only SetIndex changes it after construction.
    /// </summary>
    private int index = -1;

    public ICoupledLineSectionModel CoupledLineSectionModel { get; }
    public ICoupledLineSectionResult CoupledLineSectionResult { get; }

    public int GetIndex()
    {
        return index;
    }

    public void SetIndex(int i)
    {
        index = i;
    }

    public ElementType GetElementType()
    {
        return ElementType.CoupledLine;
    }
}
