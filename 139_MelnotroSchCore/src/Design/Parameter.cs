/*
 * A named field with value and description strings that is placed on the canvas once schematic
 * data is attached. SetSchData accepts only parameter data and then copies location, orientation
 * and mirroring from it. Any other data is ignored, and the previous state stays.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design;


public class Parameter : CoreCanvasObject, IHasSchData
{
    public ISchDataParameter SchData { get; private set; }
    
    public string Name { get; }
    public string Value { get; }
    public string Description { get; }

    public Parameter(Layer2Id id, string name, string value, string description) : base(id)
    {
        // Null inputs become empty strings, so Name, Value and Description are never null.
        Name        = name ?? string.Empty;
        Value       = value ?? string.Empty;
        Description = description ?? string.Empty;
    }

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }


    public TParameterType GetParamType()
    {
        // Requires SetSchData to have accepted parameter data first; until then SchData is null.
        return SchData.GetParamType();
    }

    public ISchDataGraphicalObject GetSchData()
    {
        return SchData;
    }

    public void SetSchData(ISchDataGraphicalObject schData)
    {
        if (schData is ISchDataParameter param)
        {
            SchData     = param;
            Location    = param.GetLocation().ToPoint();
            Orientation = param.GetOrientation();
            IsMirrored  = param.GetIsMirrored();
        }
    }
}
