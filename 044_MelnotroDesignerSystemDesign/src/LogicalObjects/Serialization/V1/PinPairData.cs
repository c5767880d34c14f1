/*
 * Stores a PinPair as its shared base data plus two nullable pin ids. On load, each id is turned
 * back into a Pin through the caller's getter. The value -1000 is handled separately and yields a
 * new NoPin instead of a lookup.
 */
#nullable enable
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

[LogicalItemTypeSerialization("PinPair")]
internal class PinPairData : BaseNetData
{
    public int? Pin1 { get; set; }
    public int? Pin2 { get; set; }

    internal static PinPairData FromObject(PinPair obj)
    {
        var result = new PinPairData();
        result.GetDataFromObject(obj);
        return result;
    }

    internal override BaseNet ToObject(Func<int, Pin> getPin)
    {
        var result = new PinPair(Id);
        SetDataToObject(result, getPin);
        return result;
    }

    protected void GetDataFromObject(PinPair obj)
    {
        base.GetDataFromObject(obj);
        // A missing pin is saved as null, so Pin1 and Pin2 stay independent and either can be
        // absent.
        Pin1 = obj.Pin1?.Id;
        Pin2 = obj.Pin2?.Id;
    }

    protected void SetDataToObject(PinPair obj, Func<int, Pin> getPin)
    {
        // An id of -1000 never reaches getPin, and each use creates its own new NoPin.
        Func<int, Pin> GetPinOrNoPin = (id) => id == -1000 ? new NoPin() : getPin(id);
        base.SetDataToObject(obj);
        // A null id gives a null pin, while -1000 gives a NoPin, so the two cases load as
        // different values.
        obj.Pin1 = Pin1 == null ? null : GetPinOrNoPin(Pin1.Value);
        obj.Pin2 = Pin2 == null ? null : GetPinOrNoPin(Pin2.Value);
    }
}
