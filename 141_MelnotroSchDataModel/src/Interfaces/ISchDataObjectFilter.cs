using Melnotro.Sch.DataModel.Iterator.Filters;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Interfaces;

/// <summary>
/// A container walk: how deep it goes and which objects pass its filters; the objects that pass
/// are processed by the walk itself.
/// </summary>
public interface ISchDataObjectFilter : ISchDataObjectProcessor
{
    TLookupDepth Depth { get; }

    SchDataIteratorFilterList FilterList { get; }
}
