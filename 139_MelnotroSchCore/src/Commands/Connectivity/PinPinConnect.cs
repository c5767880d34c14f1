/*
 * Command that joins two pins, either by attaching one to the other's existing empty connection or
 * by creating a fresh empty net or signal harness between them.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Commands.Connectivity
{
    public class PinPinConnect : Command
    {
        private readonly Layer2Id pin1Id;
        private readonly Layer2Id pin2Id;

        public PinPinConnect(Layer2Id pin1Id, Layer2Id pin2Id)
        {
            this.pin1Id = pin1Id;
            this.pin2Id = pin2Id;
        }

        /// <summary>
        /// Returns the created connection, or null when nothing new was made, including when pin2
        /// joined pin1's empty connection.
        /// </summary>
        private Connection ConnectPins(PinBase pin1, PinBase pin2, ModelEditHandler editHandler)
        {
            Layer2Id pin1ConnectionId = pin1.GetConnectionId();
            Layer2Id pin2ConnectionId = pin2.GetConnectionId();

            // Swaps so pin1 is the one with a connection: if only pin2 has connection C, the call
            // recurses as (pin2, pin1) and C is examined.
            if (pin1ConnectionId == Layer2Id.Empty && pin2ConnectionId != Layer2Id.Empty)
            {
                return ConnectPins(pin2, pin1, editHandler);
            }

            if (!pin1.AllowToConnectEmptyConnection() || !pin2.AllowToConnectEmptyConnection())
            {
                return null;
            }

            if (pin1ConnectionId != Layer2Id.Empty)
            {
                // Pins already on the same connection need no change.
                if (pin1ConnectionId == pin2ConnectionId)
                {
                    return null;
                }

                // When pin1's connection is an empty one, pin2 is simply attached to it.
                if (editHandler.GetObject(pin1ConnectionId) is Connection connection1 && connection1 is IConnectionEmpty)
                {
                    CommandsFactory.Instance.GetConnectCommand<PinBase, Connection>(pin2.Id, connection1.Id).Execute(editHandler);
                    return null;
                }

                // Otherwise pin1 leaves its current connection before a new one is built.
                new PinBaseDisconnect(pin1.Id).Execute(editHandler);
            }

            Connection connection;
            // A defined harness type on either pin selects a signal harness, else a net; both
            // start at pin1's location.
            if (HarnessTypeUtils.HasDefinedHarnessType(pin1, false) || HarnessTypeUtils.HasDefinedHarnessType(pin2, false))
            {
                connection = new SignalHarnessEmpty(Layer2Id.Create(), pin1.Location);
            }
            else
            {
                connection = new NetEmpty(Layer2Id.Create(), pin1.Location);
            }

            // The connection is registered with the handler before the connect commands run, since
            // they look it up through GetObject and stop if it is missing.
            editHandler.AddOrUpdateObject(connection);
            CommandsFactory.Instance.GetAddCommand(connection).Execute(editHandler);

            CommandsFactory.Instance.GetConnectCommand(pin1.GetType(), pin1.Id, connection.GetType(), connection.Id).Execute(editHandler);
            CommandsFactory.Instance.GetConnectCommand(pin2.GetType(), pin2.Id, connection.GetType(), connection.Id).Execute(editHandler);

            editHandler.RegisterAutoConnectObjectId(connection.Id);

            return connection;
        }

        public override void Execute(ModelEditHandler editHandler)
        {
            if (editHandler.GetObject(pin1Id) is not PinBase pin1)
            {
                return;
            }

            if (editHandler.GetObject(pin2Id) is not PinBase pin2)
            {
                return;
            }

            ConnectPins(pin1, pin2, editHandler);
        }
    }
}
