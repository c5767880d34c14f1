/*
 * The shared base for parameter-set directives. It keeps the full parameter list, and at
 * construction it sorts parameters named Rule and ClassName, ignoring case, into two sublists.
 * SetSchData replaces the full list with parameters collected from the new data, but the sublists
 * keep the constructor's picks. The full list also serves as the directive's field objects and can
 * be searched by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design;

public abstract class ParameterSetBase : DirectiveObject, IParameterContainer, IFieldObjectsContainer
{
    public new ISchDataParameterSet SchData => base.SchData as ISchDataParameterSet;
    
    private readonly List<Parameter> rules        = new List<Parameter>();
    private readonly List<Parameter> netClasses = new List<Parameter>();
    public IReadOnlyList<Parameter> Parameters { get; private set; }

    public string Name { get; }


    protected ParameterSetBase(Layer2Id id, string name, Point location, IReadOnlyList<Parameter> parameters) :
        base(id, location)
    {
        Parameters = parameters;
        Name       = name;

        foreach (Parameter parameter in parameters)
        {
            if ("Rule".Equals(parameter.Name, StringComparison.OrdinalIgnoreCase))
            {
                rules.Add(parameter);
            }
            else if ("ClassName".Equals(parameter.Name, StringComparison.OrdinalIgnoreCase))
            {
                netClasses.Add(parameter);
            }
        }
    }


    protected ParameterSetBase(ParameterSetBase parameterSetBase) : base(parameterSetBase)
    {
        // The copy gets its own list, but the Parameter objects in it are shared with the source.
        Parameters = new List<Parameter>(parameterSetBase.Parameters);
        Name       = parameterSetBase.Name;
        rules.AddRange(parameterSetBase.rules);
        netClasses.AddRange(parameterSetBase.netClasses);
    }


    public IReadOnlyList<Parameter> GetRules()
    {
        return rules;
    }


    public IReadOnlyList<Parameter> GetNetClasses()
    {
        return netClasses;
    }

    public override TObjectId GetDirectiveType()
    {
        return TObjectId.eParameterSet;
    }


    public override void SetSchData(ISchDataGraphicalObject schData)
    {
        base.SetSchData(schData);

        if (SchData != null)
        {
            Orientation = SchData.GetOrientation();
            // Parameters is replaced only when the data is parameter-set data; rules and
            // netClasses are not recomputed here.
            Parameters  = new List<Parameter>(DataModelUtils.CollectParameters(schData));
        }
    }


    public IEnumerable<ICanvasObject> GetFieldObjects()
    {
        return Parameters;
    }


    public ICanvasObject GetFieldObject(Layer2Id id)
    {
        // Returns null when no parameter has the id or when Parameters is null.
        return Parameters?.FirstOrDefault(p => p.Id == id);
    }
}
