/*
 * Adds a pin pair to a physical connection's saved data and serves as the base for wires and
 * internal connections. On load, the caller supplies getPin, which maps an integer pin id to a Pin
 * object that has already been built.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.PhysicalConnections
{
    [LogicalItemTypeSerialization("PinToPinConnection")]
    class PinToPinConnectionData : PhysicalConnectionData
    {
        public PinPairData? PinPair { get; set; }

        internal static PinToPinConnectionData FromObject(PinToPinConnection obj)
        {
            var data = new PinToPinConnectionData();
            data.GetDataFromObject(obj);
            return data;
        }

        internal override PhysicalConnection ToObject(Func<int, Pin> getPin)
        {
            var obj = new PinToPinConnection(Id);
            SetDataToObject(obj, getPin);
            return obj;
        }

        protected void GetDataFromObject(PinToPinConnection obj)
        {
            base.GetDataFromObject(obj);
            PinPair = PinPairData.FromObject(obj.PinPair);
        }

        protected void SetDataToObject(PinToPinConnection obj, Func<int, Pin> getPin)
        {
            // The single-argument call resolves to the PhysicalConnectionData overload, which
            // restores parameters and Designator before the pin pair is attached. The rebuilt pin
            // pair is then cast to the Nets PinPair type.
            SetDataToObject(obj);
            obj.PinPair = (Implementation.Nets.PinPair)PinPair.ToObject(getPin);
        }
    }
}
