using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

/// <summary>
/// </summary>
/// <param name="filter"></param>
public sealed class SchDataIteratorFilterExternal(ISchDataIteratorFilter filter) : SchDataIteratorFilterAbstract
{
    /// <summary>
    /// </summary>
    /// <param name="container"></param>
    /// <returns></returns>
    public override bool ObjectPassFilter(ISchDataObject container)
    {
        // Delegates every decision to the wrapped filter, so a plain ISchDataIteratorFilter can
        // sit in a filter list.
        return filter.ObjectPassFilter(container);
    }
}
