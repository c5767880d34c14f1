/*
 * Deletion editor for module entries, exported through MEF, that removes the edited entry through
 * the command builder. It refuses the whole selection when any selected item sits on a placeable
 * component or a virtual module.
 */
using System;
using System.ComponentModel.Composition;

using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.SpecificationFactories;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using RT_SystemDesign;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.ModuleEntry
{
    [Export(typeof(IDrawingItemEditor))]
    public sealed class ModuleEntryDeletingEditor : DrawingItemDeletionEditor<ModuleEntryDocumentItem>
    {
        #region Constructors

        /// <summary>
        /// Ties the base deletion editor to the module entry item type.
        /// </summary>
        public ModuleEntryDeletingEditor()
            : base(DrawingDocumentItemType.ModuleEntry)
        {
        }

        #endregion

        /// <summary>
        /// Creates commands
        /// </summary>
        /// <param name="commandBuilder">Command builder</param>
        /// <param name="cancel"><value>True</value> to cancel editing.</param>
        protected override void CreateCommands(CommandBuilder commandBuilder, Boolean cancel)
        {
            // The cancel flag is not read; the removal command is built either way.
            commandBuilder.RemoveModuleEntry(this.EditingItem, true);
        }

        public override bool CanEdit(DrawingDocumentEditingData data)
        {
            // Every editing item is checked, so any protected parent blocks the whole set.
            if (!base.CanEdit(data))
            {
                return false;
            }

            foreach (var editingItem in data.EditingItems)
            {
                // The check looks at each item's parent, not the item itself, so entries on these
                // parent kinds cannot be deleted by this editor.
                if (editingItem.Item.Parent is PlaceableComponentDocumentItem
                    || editingItem.Item.Parent is VirtualModuleDocumentItem)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
