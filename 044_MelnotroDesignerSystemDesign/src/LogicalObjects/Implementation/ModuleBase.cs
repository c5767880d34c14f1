/*
 * Base of Module and VirtualModule that adds a title, copied in Assign after the BlockObject copy.
 */
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

public abstract class ModuleBase(int id) : BlockObject(id)
{
    public string Title { get; set; }

    public override void Assign(BaseLogicalObject source, Func<int> getId)
    {
        base.Assign(source, getId);
        var sourceModuleBase = (ModuleBase)source;

        Title = sourceModuleBase.Title;
    }
}
