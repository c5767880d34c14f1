/*
 * Handles visual invalidation for a ModuleDocumentItem in three steps. It first invalidates the
 * target as the message asks. It then runs a drag edit over the module's ModuleEntryDocumentItem
 * children. Finally it invalidates every connection group whose block objects include the module.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Messages;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators
{
    [GraphicalInvalidator(typeof(ModuleDocumentItem))]
    public class ModuleInvalidator : InvalidatorBase
    {
        /// <summary>
        /// Set by SatisfyImportsOnce when the assistant registers this invalidator, and passed to
        /// the drag behaviour; it is null before that.
        /// </summary>
        [Import] private Melnotro.Infrastructure.Composition.IComponentCompositionService componentCompositionService;

        public ModuleInvalidator()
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
                
                // If the target is not a module or has no document, only the first invalidation
                // happens.
                if (message.Target is ModuleDocumentItem module && module.Document != null)
                {
                    // Every page of the document is scanned. The matching groups are copied to an
                    // array before the drag runs, so changes made by the drag do not alter which
                    // groups are invalidated afterwards.
                    var connectionUnderModule = module.Document.Pages
                        .SelectMany(i => i.Items).OfType<ConnectionGroupDrawingDocumentItem>()
                        .Where(g => GraphicConnectionHelper.GetBlockObjects(g).Contains(message.Target))
                        .ToArray();
                    
                    // BeginEdit, BeginDragChildren and EndDrag run as one sequence over the
                    // module's entry children, and the drag ends before the groups are
                    // invalidated.
                    var behaviour = MultiConnectionGroupDragBehaviour.BeginEdit(componentCompositionService);
                    behaviour.BeginDragChildren<ModuleEntryDocumentItem>(module);
                    behaviour.EndDrag();
                    
                    
                    foreach (var connectionGroupDrawingDocumentItem in connectionUnderModule)
                    {
                        var groupInvalidateBehavior = new InvalidateBehaviour();
                        groupInvalidateBehavior.InitializeContainer(connectionGroupDrawingDocumentItem);
                        // Each group is invalidated in Target mode with no items type.
                        groupInvalidateBehavior.Invalidate(InvalidateType.Target, null!);
                    }
                }
            };
        }
    }
}
