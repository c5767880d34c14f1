/*
 * Object info for an out-link. The IOutLink is stored as the base CoreObject Value, and Name and
 * Signals are read from it again on every access through an as-cast back to IOutLink.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.SignalCreator.Model;

public class OutLinkInfo : ObjectInfo
{
    private IOutLink Value => base.Value as IOutLink;
    public virtual string Name => Value.GetName();
    public virtual BusSignals Signals => Value.GetSignals();

    public OutLinkInfo(
        Layer3Id id,
        Rt_Schematic.TObjectId type,
        IOutLink outLink,
        HierarchyPath hierarchyPath,
        int? busSignalIndex = null,
        HarnessEntriesPath? harnessEntriesPath = null,
        int? repeatValue = null
        ) : base(
            id,
            type, 
            (CoreObject)outLink, 
            hierarchyPath, 
            busSignalIndex, 
            harnessEntriesPath,
            repeatValue
       )
    {
    }
}
