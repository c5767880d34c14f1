/*
 * Base for invalidators that answer an InvalidateVisualMessage by invalidating the message's
 * target. They also keep the commit-transaction handling inherited from InvalidatorBase.
 */
using System;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Messages;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators;

public abstract class DrawingItemInvalidator : InvalidatorBase
{
    protected DrawingItemInvalidator()
    {
        // This runs before any subclass constructor. Register keeps the first handler for a
        // message type, so a subclass that registers InvalidateVisualMessage again is ignored.
        this.Register<InvalidateVisualMessage>(this.ProcessInvalidate());
    }

    private Action<InvalidateVisualMessage> ProcessInvalidate()
    {
        return message =>
        {
            // Each message gets a fresh behaviour scoped to its target, and the message's Type and
            // ItemsType pass through unchanged.
            var invalidateBehavior = new InvalidateBehaviour();
            invalidateBehavior.InitializeContainer(message.Target);
            invalidateBehavior.Invalidate(message.Type, message.ItemsType);
        };
    }
}
