/*
 * A parameter set that, while it is built, picks out the parameter named DifferentialPair and
 * every parameter named DifferentialPairClassName, matching names without regard to case. Getters
 * expose these picks. The copy constructor reuses the same Parameter objects instead of scanning
 * again.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;

public class DifferentialPair : ParameterSetBase
{
    private readonly Parameter differentialPairParameter;

    private readonly List<Parameter> differentialPairNetClasses = new List<Parameter>();

    public DifferentialPair(Layer2Id id, string name, Point location, List<Parameter> parameters)
    : base(id, name, location, parameters)
    {
        foreach (Parameter parameter in parameters)
        {
            if ("DifferentialPair".Equals(parameter.Name, StringComparison.OrdinalIgnoreCase))
            {
                // If several parameters carry this name the last one wins; if none does, the field
                // stays null.
                differentialPairParameter = parameter;
            }
            else if ("DifferentialPairClassName".Equals(parameter.Name, StringComparison.OrdinalIgnoreCase))
            {
                // Every matching net-class parameter is kept, in input order.
                differentialPairNetClasses.Add(parameter);
            }
        }
    }

    public DifferentialPair(DifferentialPair differentialPair)
        : base(differentialPair)
    {
        differentialPairParameter = differentialPair.differentialPairParameter;
        differentialPairNetClasses.AddRange(differentialPair.differentialPairNetClasses);
    }

    public Parameter GetDifferentialPairParameter()
    {
        return differentialPairParameter;
    }

    public IReadOnlyList<Parameter> GetDifferentialPairNetClasses()
    {
        return differentialPairNetClasses;
    }

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }
}
