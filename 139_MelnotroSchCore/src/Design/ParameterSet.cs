/*
 * A parameter-set directive that picks out parameters named CompClassName, in addition to the rule
 * and class-name lists that the base class extracts. The list is built once in the constructor and
 * copied by the copy constructor. A later SetSchData refresh of Parameters does not rebuild it.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;


public class ParameterSet : ParameterSetBase
{
    private readonly List<Parameter> componentClasses = new List<Parameter>();


    public ParameterSet(Layer2Id id, string name, Point location, IReadOnlyList<Parameter> parameters) :
        base(id, name, location, parameters)
    {
        foreach (Parameter parameter in parameters)
        {
            // The name match ignores case, so "compclassname" also counts.
            if ("CompClassName".Equals(parameter.Name, StringComparison.OrdinalIgnoreCase))
            {
                componentClasses.Add(parameter);
            }
        }
    }

    

    public ParameterSet(ParameterSet parameterSet) : base(parameterSet)
    {
        componentClasses.AddRange(parameterSet.componentClasses);
    }


    public IReadOnlyList<Parameter> GetComponentClasses()
    {
        return componentClasses;
    }

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }
}
