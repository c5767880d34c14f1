/*
 * Saves and restores an InternalConnection, which has no fields of its own beyond those of a
 * pin-to-pin connection. ToObject creates the connection with its stored Id and lets the
 * pin-to-pin base resolve the pin pair through getPin. The result therefore keeps the
 * InternalConnection type instead of becoming a plain PinToPinConnection.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.PhysicalConnections
{
    [LogicalItemTypeSerialization("InternalConnection")]
    class InternalConnectionData : PinToPinConnectionData
    {
        internal static InternalConnectionData FromObject(InternalConnection obj)
        {
            var data = new InternalConnectionData();
            data.GetDataFromObject(obj);
            return data;
        }

        internal override PhysicalConnection ToObject(Func<int, Pin> getPin)
        {
            var obj = new InternalConnection(Id);
            SetDataToObject(obj, getPin);
            return obj;
        }

        protected void GetDataFromObject(InternalConnection obj)
        {
            base.GetDataFromObject(obj);
        }

        protected void SetDataToObject(InternalConnection obj, Func<int, Pin> getPin)
        {
            base.SetDataToObject(obj, getPin);
        }
    }
}
