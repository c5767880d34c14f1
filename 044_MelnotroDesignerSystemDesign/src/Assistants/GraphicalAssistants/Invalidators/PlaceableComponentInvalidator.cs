/*
 * Handles visual invalidation for a PlaceableComponentDocumentItem. It invalidates the target as
 * the message requests, runs a drag edit over the component's ModuleEntryDocumentItem children,
 * then invalidates each connection group whose block objects contain the component.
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
    [GraphicalInvalidator(typeof(PlaceableComponentDocumentItem))]
    public class PlaceableComponentInvalidator : InvalidatorBase
    {
        /// <summary>
        /// Filled by the assistant's SatisfyImportsOnce call after registration; the drag behaviour
        /// is started with it.
        /// </summary>
        [Import] private Melnotro.Infrastructure.Composition.IComponentCompositionService componentCompositionService;

        public PlaceableComponentInvalidator()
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

                // The extra work needs the target to be a placeable component attached to a
                // document. Otherwise the handler stops after the first invalidation.
                if (message.Target is PlaceableComponentDocumentItem placeableComponent && placeableComponent.Document != null)
                {
                    // The groups are found across all pages and fixed in an array before the drag,
                    // so the drag cannot change the set that is invalidated below.
                    var connectionUnderModule = placeableComponent.Document.Pages
                        .SelectMany(i => i.Items).OfType<ConnectionGroupDrawingDocumentItem>()
                        .Where(g => GraphicConnectionHelper.GetBlockObjects(g).Contains(message.Target))
                        .ToArray();
                    
                    // The drag over the component's entry children is opened and closed here,
                    // before any group is redrawn.
                    var behaviour = MultiConnectionGroupDragBehaviour.BeginEdit(componentCompositionService);
                    behaviour.BeginDragChildren<ModuleEntryDocumentItem>(placeableComponent);
                    behaviour.EndDrag();
                    
                    
                    foreach (var connectionGroupDrawingDocumentItem in connectionUnderModule)
                    {
                        var groupInvalidateBehavior = new InvalidateBehaviour();
                        groupInvalidateBehavior.InitializeContainer(connectionGroupDrawingDocumentItem);
                        // A null items type is passed together with InvalidateType.Target for each
                        // attached group.
                        groupInvalidateBehavior.Invalidate(InvalidateType.Target, null!);
                    }
                }
            };
        }
    }
}
