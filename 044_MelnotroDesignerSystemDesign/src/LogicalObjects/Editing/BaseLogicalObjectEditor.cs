/*
 * Adds container add and remove operations to the base editor. Each call wraps the container, the
 * item, the operation and the container's property name in an AddOrRemoveLogicalObjectCommand and
 * passes it to AddCommand. The command is then stored or forwarded according to how the editor was
 * constructed. The property name is passed on as given, and nothing here checks it against the
 * container.
 */
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing
{
    internal abstract class BaseLogicalObjectEditor : BaseEditor
    {
        internal BaseLogicalObjectEditor(IPropertyCommandService propertyCommandService, Action<ICommand> commandOutputer) : base(propertyCommandService, commandOutputer)
        {

        }

        internal void AddItem<TItem>(IContainer<TItem> container, TItem item, string containerPropertyName)
            where TItem : BaseLogicalObject
        {
            this.AddCommand(new AddOrRemoveLogicalObjectCommand<TItem>(container, item, AddOrRemoveOperation.Add, containerPropertyName));
        }

        internal void RemoveItem<TItem>(IContainer<TItem> container, TItem item, string containerPropertyName)
            where TItem : BaseLogicalObject
        {
            this.AddCommand(new AddOrRemoveLogicalObjectCommand<TItem>(container, item, AddOrRemoveOperation.Remove, containerPropertyName));
        }
    }
}
