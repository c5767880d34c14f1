/*
 * Handles visual invalidation for a VirtualModuleDocumentItem. It invalidates the target as
 * requested, runs a drag edit over the virtual module's ModuleEntryDocumentItem children, then
 * invalidates every connection group that lists the virtual module among its block objects.
 */
using System.ComponentModel.Composition;
using System;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Messages;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators
{
    [GraphicalInvalidator(typeof(VirtualModuleDocumentItem))]
    public class VirtualModuleInvalidator : InvalidatorBase
    {
        /// <summary>
        /// Assigned through SatisfyImportsOnce when the assistant registers this invalidator, and
        /// used to begin the drag edit.
        /// </summary>
        [Import] private Melnotro.Infrastructure.Composition.IComponentCompositionService componentCompositionService;

        public VirtualModuleInvalidator()
        {
            this.Register<InvalidateVisualMessage>(this.ProcessInvalidate());
        }

        private Action<InvalidateVisualMessage> ProcessInvalidate()
        {
            return message =>
            {
                var invalidateBehavior = new InvalidateBehaviour();
                invalidateBehavior.InitializeContainer(message.Target);
                invalidateBehavior.Invalidate(message.Type, message.ItemsType);
                
                // If the target is not a virtual module or has no document, nothing happens beyond
                // the first invalidation.
                if (message.Target is VirtualModuleDocumentItem module && module.Document != null)
                {
                    // A group qualifies when GetBlockObjects returns the target. The list is built
                    // with ToArray before the drag, so the drag's changes do not affect it.
                    var connectionUnderModule = module.Document.Pages
                        .SelectMany(i => i.Items).OfType<ConnectionGroupDrawingDocumentItem>()
                        .Where(g => GraphicConnectionHelper.GetBlockObjects(g).Contains(message.Target))
                        .ToArray();
                    
                    // The drag over the entry children opens and closes before the groups are
                    // redrawn.
                    var behaviour = MultiConnectionGroupDragBehaviour.BeginEdit(componentCompositionService);
                    behaviour.BeginDragChildren<ModuleEntryDocumentItem>(module);
                    behaviour.EndDrag();
                    
                    
                    foreach (var connectionGroupDrawingDocumentItem in connectionUnderModule)
                    {
                        var groupInvalidateBehavior = new InvalidateBehaviour();
                        groupInvalidateBehavior.InitializeContainer(connectionGroupDrawingDocumentItem);
                        // Each attached group is invalidated in Target mode, with null as the
                        // items type.
                        groupInvalidateBehavior.Invalidate(InvalidateType.Target, null!);
                    }
                }
            };
        }
    }
}
