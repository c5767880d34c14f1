/*
 * Decides which sheet array, wire or bus, a connection point belongs in.
 */
namespace Melnotro.Sch.Core.DesignUtils.ConnectionsArrays
{
    using System;
    using Melnotro.Sch.Core.Design;
    using Melnotro.Sch.Core.Utils;
    using Melnotro.Sch.Layer2Base.Design;
    
    public static class ConnectionsArraysManagerUtils
    {
        /// <summary>
        /// Only net connections count as wire; every other connection type counts as bus.
        /// </summary>
        public static ConnectionsArrayType DefineType(Connection connection)
        {
            return connection.GetConnectionType() == ConnectionType.eNet
                ? ConnectionsArrayType.eWire
                : ConnectionsArrayType.eBus;
        }
        
        /// <summary>
        /// A pin is bus-typed if its signals label is a bus signals label or it has a defined
        /// harness type. Failing that, when a provider is given, it is bus if its connection
        /// resolves to a SignalHarness, and that harness id is returned. Otherwise the same test is
        /// made on the other pin of its Port. In all other cases it is wire, with Layer2Id.Empty.
        /// </summary>
        public static ConnectionsArrayType DefineType(PinBase pinBase, Func<Layer2Id, CoreObject> dataProvider, out Layer2Id associatedObjectId)
        {
            var type = ConnectionsArrayType.eWire;
            associatedObjectId = Layer2Id.Empty;
            
            if (pinBase.Signals.Value.IsBusSignalsLabel() || HarnessTypeUtils.HasDefinedHarnessType(pinBase, true))
            {
                type = ConnectionsArrayType.eBus;
            }
            else if (dataProvider != null)
            {
                if (pinBase.HasConnection() && dataProvider(pinBase.GetConnectionId()) is SignalHarness)
                {
                    type = ConnectionsArrayType.eBus;
                    associatedObjectId = pinBase.GetConnectionId();
                }
                else if (pinBase.OwnerObject is Port port)
                {
                    var pinOfPort = (port.GetPin1().Id == pinBase.Id ? port.GetPin2() : port.GetPin1());
                    
                    if (pinOfPort.HasConnection() && dataProvider(pinOfPort.GetConnectionId()) is SignalHarness)
                    {
                        type = ConnectionsArrayType.eBus;
                        associatedObjectId = pinOfPort.GetConnectionId();
                    }
                }
            }

            return type;
        }
    }
}
