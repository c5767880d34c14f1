namespace Rt_Schematic;
/// <summary>
/// Host result of choosing a replacement component from a library: the component search's result,
/// handed back to ApplyFromLibrary (IHarnessCompoundWire).
/// </summary>
public struct TReplaceComponentResult
{
    public RT_ComponentSearch.TComponentSearchResult ComponentSearchResult;
}
