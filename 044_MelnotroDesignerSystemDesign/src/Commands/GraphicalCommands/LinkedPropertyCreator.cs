/*
 * Builds linked-property items for a host drawing item, one for each entry in the host's property
 * settings, and attaches them to that host. Each item gets a fresh id from the page's document and
 * is tied to the host and the document. It then receives user defaults from the injected service
 * before its settings-specific values, such as color, are applied. Create executes the commands at
 * once through the document's command context, while GetCreateLinkedPropertyCommand only returns
 * them bundled into one MultiCommand. In both paths each item is first added to the page, and then
 * all items are added to the host as children in a single command.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    [Export(typeof(ILinkedPropertyCreator))]
    public class LinkedPropertyCreator : ILinkedPropertyCreator
    {
        private readonly IPrimitiveDefaultsService primitiveDefaultsService;

        [ImportingConstructor]
        public LinkedPropertyCreator([Import] IPrimitiveDefaultsService primitiveDefaultsService)
        {
            // A null service fails here with a NullReferenceException instead of failing later at
            // first use.
            Contract.Requires<System.NullReferenceException>(primitiveDefaultsService != null);
            this.primitiveDefaultsService = primitiveDefaultsService;
        }

        /// <summary>
        /// Only the command-building path passes isVirtual as true, and it does so when the
        /// requested primitive type is VirtualModuleEntry; Create always builds non-virtual items.
        /// </summary>
        private LinkedPropertyDocumentItem CreateLinkedProperty<T>(DrawingDocumentPage page, T host, PropertySettings propertySettings, bool isVirtual = false)
            where T : ItemsHostDrawingDocumentItem
        {
            LinkedPropertyDocumentItem linkedPropertyDocumentItem =
                new LinkedPropertyDocumentItem(page.Document.GenItemId(), host, propertySettings.Source, isVirtual)
                {
                    IsVisible = propertySettings.Visible,
                    Autoposition = propertySettings.Autoposition,
                    Group = propertySettings.GroupType,
                    AnchorType = propertySettings.AnchorType
                };
            // Designator-group properties keep ShowPropertyName at its constructed value; every
            // other group shows the property name.
            if (propertySettings.GroupType != LinkedPropertyGroupType.Designator)
                linkedPropertyDocumentItem.ShowPropertyName = true;
            linkedPropertyDocumentItem.Parent = host;
            linkedPropertyDocumentItem.Document = page.Document;
            // A null or empty name in the settings keeps the name the item was constructed with.
            if (!string.IsNullOrEmpty(propertySettings.Name))
                linkedPropertyDocumentItem.Name = propertySettings.Name;
            primitiveDefaultsService.SetUserDefaultsToPrimitive(linkedPropertyDocumentItem);
            // Color is assigned after the user defaults, so the color from the settings overrides
            // any color the defaults may set.
            linkedPropertyDocumentItem.Color = propertySettings.Color;
            return linkedPropertyDocumentItem;
        }

        public void Create<T>(DrawingDocumentPage page, T host) where T : ItemsHostDrawingDocumentItem
        {
            ICommandContext commandContext = page.Document.CommandContext;
            IEnumerable<PropertySettings> propertiesSettings = host.GetPropertiesSettings();
            List<DrawingDocumentItem> drawingDocumentItemList = new List<DrawingDocumentItem>();
            foreach (PropertySettings propertySettings in propertiesSettings)
            {
                LinkedPropertyDocumentItem linkedPropertyDocumentItem = CreateLinkedProperty(page, host, propertySettings);
                commandContext.Execute(new AddOrRemoveDocumentItemCommand(page, linkedPropertyDocumentItem, AddOrRemoveOperation.Add));
                drawingDocumentItemList.Add(linkedPropertyDocumentItem);
            }
            // All children go to the host in one command after every page addition. With no
            // settings the array is empty, but the command is still executed.
            AddOrRemoveChildrenCommand addOrRemoveChildrenCommand = new AddOrRemoveChildrenCommand(ModifyAction.Add, host, drawingDocumentItemList.ToArray(), Placement.Default);
            commandContext.Execute(addOrRemoveChildrenCommand);
        }

        /// <summary>
        /// The host's own item type decides whether the created items are virtual.
        /// </summary>
        public ICommand GetCreateLinkedPropertyCommand<T>(DrawingDocumentPage page, T host) where T : ItemsHostDrawingDocumentItem
        {
            return GetCreateLinkedPropertyCommand(page, host, host.ItemType);
        }

        public ICommand GetCreateLinkedPropertyCommand<T>(DrawingDocumentPage page, T host, DrawingDocumentItemType primitiveType) where T : ItemsHostDrawingDocumentItem
        {
            List<ICommand> commandList = new List<ICommand>();
            IEnumerable<PropertySettings> propertiesSettings = host.GetPropertiesSettings();
            List<DrawingDocumentItem> drawingDocumentItemList = new List<DrawingDocumentItem>();
            foreach (PropertySettings propertySettings in propertiesSettings)
            {
                LinkedPropertyDocumentItem linkedProperty = CreateLinkedProperty(page, host, propertySettings, primitiveType == DrawingDocumentItemType.VirtualModuleEntry);
                commandList.Add(new AddOrRemoveDocumentItemCommand(page, linkedProperty, AddOrRemoveOperation.Add));
                drawingDocumentItemList.Add(linkedProperty);
            }
            commandList.Add(new AddOrRemoveChildrenCommand(ModifyAction.Add, host, drawingDocumentItemList.ToArray(), Placement.Default));

            // Nothing has run yet, but the ids have already been drawn from the document; the
            // caller decides whether to execute the bundle.
            return new MultiCommand(commandList);
        }

        /// <summary>
        /// Builds a standalone non-virtual item from a caller-supplied id and applies user
        /// defaults. It does not set Parent, add the item to a page or run any command.
        /// </summary>
        public LinkedPropertyDocumentItem Create(int id, DrawingDocumentItem host, string parentPropertyName)
        {
            LinkedPropertyDocumentItem linkedPropertyDocumentItem = new LinkedPropertyDocumentItem(id, host, parentPropertyName, isVirtual: false);
            linkedPropertyDocumentItem.Document = host.Document;
            primitiveDefaultsService.SetUserDefaultsToPrimitive(linkedPropertyDocumentItem);
            return linkedPropertyDocumentItem;
        }
    }
}
