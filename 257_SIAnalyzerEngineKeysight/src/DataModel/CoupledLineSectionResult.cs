/*
 * Wraps the RLGC2 coefficient set for one coupled-line section and exposes it only through IRlgc2.
 */
using Newtonsoft.Json;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace SIAnalyzer.Engine.Keysight.DataModel;

public class CoupledLineSectionResult : ICoupledLineSectionResult
{
    public CoupledLineSectionResult(Rlgc2 rlgc2)
    {
        Rlgc2 = rlgc2;
    }

    public IRlgc2 Rlgc2 { get; }
}
