/*
 * Handles visual invalidation for a logical ModuleEntry. It searches every page of the sending
 * document for the drawing item holding that entry, then redraws that item and all children of the
 * connection group attached to it.
 */
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Infrastructure.Messaging.Interfaces;
using System;
using System.Linq;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Messages;

namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators;

[GraphicalInvalidator(typeof(ModuleEntry))]
public class LogicalModuleEntryInvalidator : InvalidatorBase
{
    public LogicalModuleEntryInvalidator()
    {
        this.Register<InvalidateVisualMessage>(this.ProcessEntryChanged());
    }

    private Action<InvalidateVisualMessage> ProcessEntryChanged()
    {
        return message =>
        {
            // Both casts must succeed, with a ModuleEntry as the logical target and a
            // DrawingDocument as the sender; otherwise the message is ignored.
            var moduleEntry = message.LogicalTarget as ModuleEntry;
            var page = message.Sender as DrawingDocument;

            if (moduleEntry != null && page != null)
            {
                // Only the first logical data holder whose object matches is taken. If that holder
                // is not a ModuleEntryDocumentItem, the result is null even when a later holder
                // would qualify, and nothing is redrawn.
                var moduleEntryDocumentItem = page.Pages
                    .SelectMany(p => p.Items)
                    .OfType<ILogicalDataHolder>()
                    .FirstOrDefault(i => i.LogicalObject == moduleEntry) as ModuleEntryDocumentItem;

                if (moduleEntryDocumentItem != null)
                {
                    moduleEntryDocumentItem.InvalidateVisual();

                    // Only the entry's own page is searched for the connection point pinned to it.
                    // A missing point, group or child list yields an empty collection, so the loop
                    // does nothing. The children are copied to an array before the loop starts.
                    foreach (var item in moduleEntryDocumentItem.Page.Items.OfType<ConnectionPointDocumentItem>()
                        .FirstOrDefault(point => point.PinItem == moduleEntryDocumentItem)?
                        .ConnectionGroup?.Children?.ToArray() ?? CollectionHelper.Empty<DrawingDocumentItem>())
                    {
                        item.InvalidateVisual();
                    }
                }
            }
        };
    }
}
