/*
 * A schematic pin whose designator, location, orientation, name, parameters and function lists are
 * all filled from an ISchDataPin by SetSchData. Until SetSchData receives pin data, these
 * properties keep their defaults, so Parameters can still be null; the field-object accessors
 * guard against that. The copy constructor assigns the source's list references, so both pins
 * share the same lists.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Extensions;
using Melnotro.Sch.Core.Utils;

namespace Melnotro.Sch.Core.Design;

public class Pin : PinBase, IHasSchData, IParameterContainer, IFieldObjectsContainer
{
    public new ISchDataPin? SchData { get; private set; }
    public string Name { get; private set; }
    public IReadOnlyList<Parameter> Parameters { get; private set; }
    public IReadOnlyList<string> DefinedFunctions { get; private set; }
    public IReadOnlyList<string> SelectedFunctions { get; private set; }

    /// <summary>
    /// Null when the owner is missing or is not a Part.
    /// </summary>
    public new Part? OwnerObject => base.OwnerObject as Part;

    public Pin(Layer2Id id) :
        base(id)
    {
    }

    public Pin(Pin pin) :
        base(pin)
    {
        SchData = pin.SchData;
        Name = pin.Name;
        Parameters = pin.Parameters;
        DefinedFunctions = pin.DefinedFunctions;
        SelectedFunctions = pin.SelectedFunctions;
    }
    
    public virtual bool IsHidden()
    {
        return false;
    }

    public virtual bool IsInferred()
    {
        return false;
    }

    public override ISchDataGraphicalObject? GetSchData()
    {
        return SchData;
    }

    public void SetSchData(ISchDataGraphicalObject schData)
    {
        // Data that is not an ISchDataPin is ignored, and every property keeps its current value.
        if (schData is ISchDataPin schDataPin)
        {
            SchData = schDataPin;

            Location = schDataPin.GetEndLocationAsPoint();
            // A null designator or name from the data becomes an empty string, so these are
            // non-null after a successful call.
            Designator = schDataPin.GetDesignator() ?? string.Empty;
            Orientation = GeometryUtils.Convert(schDataPin.GetOrientation());
            Name = schDataPin.GetName() ?? string.Empty;

            Parameters = new List<Parameter>(DataModelUtils.CollectParameters(schDataPin));

            // GetValues() may give null; then the ListUtils empty list is used instead, so both
            // function lists are non-null once pin data has been applied.
            DefinedFunctions = schDataPin.GetDefinedFunctions().GetValues()?.ToList() ?? ListUtils.EmptyStringList;
            SelectedFunctions = schDataPin.GetSelectedFunctions().GetValues()?.ToList() ?? ListUtils.EmptyStringList;
        }
    }

    public IEnumerable<ICanvasObject> GetFieldObjects()
    {
        // Parameters stays null until SetSchData has run, so an empty list is returned in its
        // place.
        return Parameters ?? new List<Parameter>();
    }

    public ICanvasObject? GetFieldObject(Layer2Id id)
    {
        return Parameters?.FirstOrDefault(p => p.Id == id);
    }
}
