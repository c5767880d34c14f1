/*
 * Saves and restores a Wire, which adds nothing beyond a pin-to-pin connection. Its ToObject
 * recreates a Wire with the stored Id rather than a plain PinToPinConnection. The
 * GetDataFromObject and SetDataToObject overloads forward to the pin-to-pin base, which copies
 * parameters, Designator and the pin pair.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.PhysicalConnections
{
    [LogicalItemTypeSerialization("Wire")]
    class WireData : PinToPinConnectionData
    {
        internal static WireData FromObject(Wire obj)
        {
            var data = new WireData();
            data.GetDataFromObject(obj);
            return data;
        }

        internal override PhysicalConnection ToObject(Func<int, Pin> getPin)
        {
            var obj = new Wire(Id);
            SetDataToObject(obj, getPin);
            return obj;
        }

        protected void GetDataFromObject(Wire obj)
        {
            base.GetDataFromObject(obj);
        }

        protected void SetDataToObject(Wire obj, Func<int, Pin> getPin)
        {
            base.SetDataToObject(obj, getPin);
        }
    }
}
