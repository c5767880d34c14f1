/*
 * Wraps from-to objects and, on first read, caches the factory's string id for the upper-cased
 * name.
 */
using Melnotro.WorkspaceManager.Comparators;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators;

internal class xNet : ObjectClass
{
    private int? nameUpperValueId;

    public int Name_Upper_ValueId => nameUpperValueId ?? (int)(nameUpperValueId = WrapperFactory.Instance.GetStringId(Name.ToUpper()));
    public xNet(IxNet xNet) : base(xNet)
    {
    }
}
