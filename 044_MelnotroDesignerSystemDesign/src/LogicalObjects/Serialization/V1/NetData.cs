/*
 * Stores a Net as its shared base data plus the ids of its pins. On load, the caller supplies a
 * getter that returns the Pin objects for those ids, and the pins are added to a new Net with the
 * same Id.
 */
#nullable enable
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

[LogicalItemTypeSerialization("Net")]
internal class NetData : BaseNetData
{
    public int[]? Pins { get; set; }

    internal static NetData FromObject(Net obj)
    {
        var result = new NetData();
        result.GetDataFromObject(obj);
        return result;
    }

    internal override BaseNet ToObject(Func<int, Pin> pinGetter)
    {
        var result = new Net(Id);
        SetDataToObject(result, pinGetter);
        return result;
    }
    protected void GetDataFromObject(Net obj)
    { 
        base.GetDataFromObject(obj);
        // Only pin ids are saved, not pin objects, because the pins themselves are written with
        // their components.
        Pins = obj.Pins.Select(pin => pin.Id).ToArray();
    }

    protected void SetDataToObject(Net obj, Func<int, Pin> pinGetter)
    {
        base.SetDataToObject(obj);
        if (Pins != null)
        {
            // When Pins is null, the net is loaded with no pins. Otherwise every id goes through
            // pinGetter in stored order.
            obj.AddPins(Pins.Select(pinId => pinGetter(pinId)));
        }
    }
}
