/*
 * Wiring-diagram variant of a harness associated part: both constructors pass their arguments
 * unchanged to HarnessAssociatedPartBase, one building from an id, owner, schematic harness
 * component and designator, the other copying an existing instance.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;

#nullable enable

namespace Melnotro.Har.WiringDiagram.Design
{
  public sealed class HarnessAssociatedPart : HarnessAssociatedPartBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public HarnessAssociatedPart(Layer2Id id, IHarnessAssociatedPartsOwner ownerObject,
                                 ISchDataHarnessComponent part, string designator)
    : base(id, ownerObject, part, designator)
    {
    }


    /// <summary>
    /// Copy constructor
    /// </summary>
    public HarnessAssociatedPart(HarnessAssociatedPart associatedPart) : base(associatedPart)
    {
    }
  }
}
