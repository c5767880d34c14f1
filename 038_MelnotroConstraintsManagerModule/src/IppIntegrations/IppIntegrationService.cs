/*
 * Connects host notifications to the module's messenger and builds entity adapters. Notify turns
 * each known NotificationType into a message on the shared messenger. For selection and entity
 * changes it also records the adapter as the current selection, which GetSelectedEntities later
 * reports. ConstructEntityAdapter wraps a document view model in the adapter that matches the
 * requested object type and gives each adapter the same messenger.
 */
using System;

using Melnotro.ConstraintsManager.Abstractions.Integrations;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Module.IppIntegrations.Adapters;
using Melnotro.ConstraintsManager.Module.IppIntegrations.Messages;
using Melnotro.ConstraintsManager.UI.Messages;
using Melnotro.ConstraintsManager.UI.ViewModels;

using Infrastructure.Messaging.Interfaces;

using RT_ClientServerInterface;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations;

public class IPPIntegrationService : IIntegrationService
{
    /// <summary>
    /// A static empty array is shared by every call that finds no selection, so those calls
    /// allocate nothing.
    /// </summary>
    private static readonly IConstraintsManagerEntity[] EmptyEntities = CollectionExtensions.Empty<IConstraintsManagerEntity>();
    private readonly IMessenger messenger;
    /// <summary>
    /// Set only by Notify for SelectionChanged and EntityChanged. DisplayUnitsChanged and
    /// ValidationChanged leave it unchanged.
    /// </summary>
    private IConstraintsManagerEntity? currentSelectedEntity;

    public IPPIntegrationService(IMessenger messenger)
    {
        this.messenger = messenger;
    }

    /// <summary>
    /// The four checks are independent, and a notification type that matches none of them sends
    /// nothing. Each message carries the sender, not the adapter.
    /// </summary>
    public void Notify(object sender, NotificationType notificationType, IConstraintsManagerEntity adapter)
    {
        if (notificationType == NotificationType.SelectionChanged)
        {
            currentSelectedEntity = adapter;
            SelectionChangedMessage message = new SelectionChangedMessage(sender);
            messenger.Send(message);
        }
        if (notificationType == NotificationType.EntityChanged)
        {
            currentSelectedEntity = adapter;
            EntityChangedMessage message = new EntityChangedMessage(sender);
            messenger.Send(message);
        }
        if (notificationType == NotificationType.DisplayUnitsChanged)
        {
            DisplayUnitsChangedMessage message = new DisplayUnitsChangedMessage(sender);
            messenger.Send(message);
        }
        if (notificationType == NotificationType.ValidationChanged)
        {
            ValidationChangedMessage message = new ValidationChangedMessage(sender);
            messenger.Send(message);
        }
    }

    public IConstraintsManagerEntity ConstructEntityAdapter(ObjectType objectType, object source)
    {
        // A source that is not an IDocumentViewChildViewModel, or an object type other than the
        // three cases, reaches the ArgumentOutOfRangeException below. A mismatched pair, such as
        // Design with a constraint-set view model, fails the cast instead.
        if (source is IDocumentViewChildViewModel viewModel)
        {
            switch (objectType)
            {
                case ObjectType.Design:
                    return new DesignEntityAdapter((UI.ViewModels.Design.DesignDocumentViewModel) viewModel, messenger);
                case ObjectType.ConstraintSet:
                    return new ConstraintSetEntityAdapter((UI.ViewModels.Constraints.ConstraintSetDocumentViewModel) source, messenger);
                case ObjectType.Advanced:
                    return new AdvancedEntityAdapter((UI.ViewModels.Advanced.AdvancedDocumentViewModel) source, messenger);
            }
        }
        
        throw new ArgumentOutOfRangeException(nameof(objectType), objectType, null);
    }

    public IConstraintsManagerEntity[] GetSelectedEntities()
    {
        if (currentSelectedEntity == null)
        {
            return EmptyEntities;
        }
        
        // Each call returns a new one-element array holding the entity last recorded by Notify.
        return [currentSelectedEntity];
    }
}
