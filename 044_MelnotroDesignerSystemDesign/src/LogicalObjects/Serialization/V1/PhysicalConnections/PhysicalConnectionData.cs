/*
 * Root data type for physical connections. FromObject picks the matching subclass record, and each
 * subclass's ToObject rebuilds its own connection type from pin ids. The shared Designator is
 * copied on top of the parameter data.
 */
namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.PhysicalConnections
{
    using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
    using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
    using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
    using System;

    [LogicalItemTypeSerialization("PhysicalConnection")]
    internal abstract class PhysicalConnectionData : ParametrizedObjectData
    {
        public string Designator { get; set; }

        internal static PhysicalConnectionData FromObject(PhysicalConnection obj)
        {
            // Wire and InternalConnection are also PinToPinConnections, so they must be tested
            // before the general case. Otherwise they would be saved, and reloaded, as plain
            // pin-to-pin connections. Any other connection type throws.
            if (obj is Wire wire)
            {
                return WireData.FromObject(wire);
            }
            else if (obj is InternalConnection internalConnection)
            {
                return InternalConnectionData.FromObject(internalConnection);
            }
            else if (obj is PinToPinConnection pinToPinConnection)
            {
                return PinToPinConnectionData.FromObject(pinToPinConnection);
            }
            throw new NotImplementedException(nameof(FromObject));
        }

        internal abstract PhysicalConnection ToObject(Func<int, Pin> getPin);

        protected void GetDataFromObject(PhysicalConnection obj)
        {
            base.GetDataFromObject(obj);
            Designator = obj.Designator;
        }

        protected void SetDataToObject(PhysicalConnection obj)
        {
            base.SetDataToObject(obj);
            obj.Designator = Designator;
        }
    }
}
