/*
 * Turns net-membership edits into queued commands instead of changing nets directly. Adding or
 * removing a pin both become an AddOrRemoveCommand over a net's pins, and assigning a pin to a
 * PinPair slot becomes a SetNetPinCommand. Every command goes through the base editor's
 * AddCommand, together with the outputer given at construction.
 */
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing
{
    using Melnotro.Infrastructure.Commands.Implementation;
    using Melnotro.Infrastructure.Commands.Interfaces;
    using Melnotro.Infrastructure.Commands.Types;
    using System;
    using Implementation.Components;
    using Implementation.Nets;

    internal class NetEditor : BaseLogicalObjectEditor
    {
        internal NetEditor(IPropertyCommandService propertyCommandService, Action<ICommand> commandOutputer = null)
            : base(propertyCommandService, commandOutputer)
        {
        }

        private void AddOrRemovePin(Pin pin, BaseNet net, AddOrRemoveOperation operation)
        {
            // Both directions are passed as delegates, n.AddPin and n.RemovePin, and the operation
            // argument selects which one applies. "Pins" labels the changed collection.
            AddCommand(new AddOrRemoveCommand<BaseNet, Pin>(net, pin, operation,
                (n, p) => n.AddPin(p), (n, p) => n.RemovePin(p), "Pins"));
        }

        internal void AddPin(Pin pin, BaseNet net)
        {
            AddOrRemovePin(pin, net, AddOrRemoveOperation.Add);
        }

        internal void RemovePin(Pin pin, BaseNet net)
        {
            AddOrRemovePin(pin, net, AddOrRemoveOperation.Remove);
        }

        /// <summary>
        /// Assigns the pin to be <paramref name="index"/> of <paramref name="net"/>.
        /// </summary>
        internal void SetNetPin(PinPair net, Pin pin, int index)
        {
            AddCommand(new SetNetPinCommand(net, pin, index));
        }
    }
}
