/*
 * Converts a component to and from its serialized record, including its pins and parameters. The
 * termination type is kept as a named system parameter rather than a field: saving adds it from
 * the component's concrete class, and loading reads it back to choose which component class to
 * build. The private component field links the two steps of saving, because it is set in
 * GetDataFromObject and read later in GenerateSystemParameters. Loading builds the object first
 * and then copies designator, comment and pins onto it.
 */
using System;
using System.Collections.Generic;
using Rt_SystemDesign;
using System.Linq;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using Melnotro.Designer.SystemDesign.Helpers;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

[LogicalItemTypeSerialization("Component")]
internal class ComponentData : ParametrizedObjectData
{
    public string Designator { get; set; }

    public string Comment { get; set; }

    public int Order { get; set; }

    public PinData[] Pins { get; set; }

    [Newtonsoft.Json.JsonIgnore]
    private Implementation.Components.Component component;

    /// <summary>
    /// Builds a record from a live component; use this rather than the constructor, because
    /// GenerateSystemParameters needs the component field it sets.
    /// </summary>
    internal static ComponentData FromObject(Implementation.Components.Component obj)
    {
        var data = new ComponentData();
        data.GetDataFromObject(obj);
        return data;
    }

    internal Implementation.Components.Component ToObject()
    {
        // The stored termination type parameter chooses the class; Order goes only to the two
        // termination constructors, and every other value falls through to CreateObject.
        Implementation.Components.Component obj = GetTerminationType() switch
        {
            TerminationType.CrimpFerrule => new Implementation.Components.CrimpFerruleComponent(Id, Order),
            TerminationType.WireTermination => new Implementation.Components.WireTerminationComponent(Id, Order),
            _ => CreateObject(),
        };

        SetDataToObject(obj);
        return obj;
    }

    /// <summary>
    /// The component a record without a termination type builds; the records of the termination
    /// components (stored under their own type names) build theirs.
    /// </summary>
    protected virtual Implementation.Components.Component CreateObject() => new Implementation.Components.Component(Id);

    protected void GetDataFromObject(Implementation.Components.Component obj)
    {
        // Set first, so that GenerateSystemParameters, which reads this field, sees the component
        // being saved.
        component = obj;
        base.GetDataFromObject(component);
        Designator = component.Designator;
        Comment = component.Comment;
        Order = component.Order;
        Pins = component.Pins.Select(PinData.FromObject).ToArray();
    }

    protected void SetDataToObject(Implementation.Components.Component obj)
    {
        base.SetDataToObject(obj);
        obj.Designator = Designator;
        obj.Comment = Comment;

        // A record with no pin array yields a component with no pins rather than failing.
        if (Pins != null)
            obj.AddRange(Pins.Select(p => p.ToObject()));
    }

    protected override IEnumerable<ParameterData> GenerateSystemParameters()
    {
        var systemParameters = new List<ParameterData>();

        // Type patterns never match null, so a record not filled from a component produces no
        // termination parameter and an empty list.
        var terminationTypeParameter = component switch
        {
            Implementation.Components.CrimpFerruleComponent => new ParameterData
            {
                Id = component.Document?.GenObjectId() ?? (Parameters.LastOrDefault()?.Id ?? 1),
                Name = SystemParametersHelper.TerminationTypeParameterName,
                Value = nameof(TerminationType.CrimpFerrule)
            },
            Implementation.Components.WireTerminationComponent => new ParameterData
            {
                Id = component.Document?.GenObjectId() ?? (Parameters.LastOrDefault()?.Id ?? 1),
                Name = SystemParametersHelper.TerminationTypeParameterName,
                Value = nameof(TerminationType.WireTermination)
            },
            _ => null,
        };

        if (terminationTypeParameter is not null)
            systemParameters.Add(terminationTypeParameter);

        return systemParameters;
    }

    protected override bool IncludeParameter(ParameterData parameter)
    {
        // Stored parameters carrying the termination type name are filtered out, because this
        // value is generated from the component class.
        return parameter.Name != SystemParametersHelper.TerminationTypeParameterName;
    }

    private TerminationType GetTerminationType()
    {
        // A missing parameter leaves filledData null, so TryParse fails.
        var filledData = Parameters.FirstOrDefault(p => p.Name == SystemParametersHelper.TerminationTypeParameterName)?.Value;
        // On failure terminationType keeps the enum's zero value, and the switch in ToObject then
        // follows whichever case matches that value.
        Enum.TryParse<TerminationType>(filledData, out var terminationType);
        return terminationType;
    }
}
