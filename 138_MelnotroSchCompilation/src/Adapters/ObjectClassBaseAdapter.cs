/*
 * Adds a read-only name, fixed at construction, to the id-based adapter base.
 */
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters;

public abstract class ObjectClassBaseAdapter : BaseAdapter
{
    public string Name { get; }

    protected ObjectClassBaseAdapter(Layer3Id id, string name) : base(id)
    {
        Name = name;
    }
}
