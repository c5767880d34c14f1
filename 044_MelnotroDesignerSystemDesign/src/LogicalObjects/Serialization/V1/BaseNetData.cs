/*
 * Converts between a BaseNet and its stored form. FromObject sends each net to the data class for
 * its concrete type, and subclasses call the protected Get/Set helpers to copy DefinedName along
 * with the shared ParametrizedObjectData fields.
 */
#nullable enable
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

[LogicalItemTypeSerialization("BaseNet")]
internal abstract class BaseNetData : ParametrizedObjectData
{
    public string? DefinedName { get; set; }

    internal static BaseNetData FromObject(BaseNet obj)
    {
        if (obj is Net net)
            return NetData.FromObject(net);
        if (obj is PinPair pinPair)
            return PinPairData.FromObject(pinPair);
        // A BaseNet that is neither a Net nor a PinPair has no stored form, so it throws.
        throw new NotImplementedException("FromObject");
    }
    /// <summary>
    /// Pins are stored only as ids, so the caller passes getPin to turn each id back into the Pin
    /// it already loaded.
    /// </summary>
    internal abstract BaseNet ToObject(Func<int, Pin> getPin);

    protected void GetDataFromObject(BaseNet obj)
    {
        base.GetDataFromObject(obj);
        DefinedName = obj.DefinedName;
    }

    protected void SetDataToObject(BaseNet obj)
    {
        base.SetDataToObject(obj);
        obj.DefinedName = DefinedName;
    }
}
