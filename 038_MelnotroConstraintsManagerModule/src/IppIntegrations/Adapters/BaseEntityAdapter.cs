/*
 * Base for entity adapters. It keeps an object type that is fixed at construction and reported by
 * GetEntityType, and a messenger that is supplied separately through Initialize.
 */
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;

using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Adapters;

public abstract class BaseEntityAdapter : IConstraintsManagerEntity
{
    private readonly ObjectType objectType;

    protected IMessenger Messenger { get; set; }

    protected BaseEntityAdapter(ObjectType objectType)
    {
        this.objectType = objectType;
    }

    public ObjectType GetEntityType()
    {
        return objectType;
    }

    /// <summary>
    /// Messenger stays unset until this runs. Calling it again replaces the stored messenger.
    /// </summary>
    public void Initialize(IMessenger messenger)
    {
        Messenger = messenger;
    }
}
