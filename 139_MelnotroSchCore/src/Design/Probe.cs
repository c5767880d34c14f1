/*
 * A probe directive that holds a parameter list and takes its orientation from its schematic data.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design;

public class Probe : DirectiveObject
{
    public new ISchDataProbe SchData => base.SchData as ISchDataProbe;

    private readonly List<Parameter> parameters = new();

    public Probe(Layer2Id id, Point location, List<Parameter> parameters) :
        base(id, location)
    {
        // Replaces the initializer's list with the caller's list reference, so later changes the
        // caller makes to that list show up in this probe.
        this.parameters = parameters;
    }

    public Probe(Probe probe) :
        base(probe)
    {
        // Copies the entries into this probe's own list, so adding or removing entries in either
        // probe leaves the other unchanged. The Parameter objects themselves are shared.
        this.parameters.AddRange(probe.parameters);
    }

    public IReadOnlyList<Parameter> GetParameters()
    {
        return parameters;
    }

    public override TObjectId GetDirectiveType()
    {
        return TObjectId.eProbe;
    }

    public override void Accept(IObjectVisitor visitor)
    {
        if (visitor is ISchObjectVisitor schCanvasProbeVisitor)
        {
            schCanvasProbeVisitor.Visit(this);
        }
    }

    public override void SetSchData(ISchDataGraphicalObject? schData)
    {
        base.SetSchData(schData);

        if (SchData is not null)
        {   
            // Orientation is read through ISchDataParameterSet, so the probe data must implement
            // that interface or the cast throws.
            Orientation = ((ISchDataParameterSet)SchData!).GetOrientation();
        }
    }
}
