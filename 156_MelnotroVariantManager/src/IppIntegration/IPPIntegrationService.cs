/*
 * Connects the variant manager's entities to the host's messaging. It builds variant and group
 * entity adapters that share its document, repository and messenger. It keeps the entity last
 * passed to Notify as the current selection and turns each notification into a view message sent
 * on the messenger. When an UpdatePropertiesViewMessage arrives, the selected entity refreshes its
 * values and is announced again as changed. UnloadData detaches from the messenger and drops its
 * references, after which Notify does nothing and the construct methods return null.
 */
using RT_ClientServerInterface;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Integration;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.UI.Features.Groups.Dialogs;
using Melnotro.VariantManager.IppIntegration.Adapters;
using Melnotro.VariantManager.IppIntegration.Messages;
using Infrastructure.Messaging.Interfaces;
using Infrastructure.Contracts;
using Melnotro.VariantManager.IppIntegration.Utils;

namespace Melnotro.VariantManager.IppIntegration
{
    internal class IPPIntegrationService : IIntegrationService
    {
        private IMessenger messenger;
        private IVariantManagerDocument document;
        private IVariantManagerRepository repository;
        private IUIService uiService;

        /// <summary>
        /// This is the last entity passed with a SelectionChanged or DataChanged notification. It
        /// is null until then, and null again after UnloadData.
        /// </summary>
        private IVariantManagerEntity currentSelectedEntity;

        /// <summary>
        /// This shared zero-length array is returned by GetSelectedEntities when nothing is
        /// selected, so that call allocates nothing.
        /// </summary>
        private static readonly IVariantManagerEntity[] EmptyEntities = [];

        /// <summary>
        /// UnloadData sets this last. It guards Notify and the construct methods once the
        /// collaborators have been cleared.
        /// </summary>
        private bool isDisposed;

        public IPPIntegrationService(IVariantManagerDocument document, IMessenger messenger,
            IVariantManagerRepository repository, IUIService uiService)
        {
            this.document = document;
            this.repository = repository;
            this.messenger = messenger;
            this.uiService = uiService;

            this.Initialize();
        }

        private void Initialize()
        {
            // The handler is registered with this instance as the recipient, which is what lets
            // UnloadData remove it with a single Unregister(this).
            messenger.Register<UpdatePropertiesViewMessage>(this, OnUpdatePropertiesMessage);
        }

        private void OnUpdatePropertiesMessage(UpdatePropertiesViewMessage message)
        {
            if (currentSelectedEntity != null)
            {
                currentSelectedEntity.UpdateValues();
                // The refresh goes through Notify, so it is announced as an EntityChangedMessage
                // with this service as sender, and currentSelectedEntity is reassigned to itself.
                Notify(this, NotificationType.DataChanged, currentSelectedEntity);
            }
        }

        public void Notify(object sender, NotificationType notificationType, IVariantManagerEntity adapter)
        {
            // After UnloadData the messenger is null, so returning here keeps the sends below from
            // running against it.
            if (isDisposed)
                return;
            switch (notificationType)
            {
                case NotificationType.SelectionChanged:
                    // SelectionChanged and DataChanged both replace the tracked entity, so a data
                    // change on another entity also moves the selection to it, and a null adapter
                    // clears it.
                    currentSelectedEntity = adapter;
                    SelectionChangedMessage selectionChangedMessage = new SelectionChangedMessage(sender);
                    messenger.Send(selectionChangedMessage);
                    return;
                case NotificationType.DataChanged:
                    currentSelectedEntity = adapter;
                    EntityChangedMessage dataChangedMessage = new EntityChangedMessage(sender);
                    messenger.Send(dataChangedMessage);
                    return;
                // Display-unit changes leave the tracked entity alone. Any other notification type
                // falls out of the switch without sending anything.
                case NotificationType.DisplayUnitsChanged:
                    DisplayUnitsChangedMessage displayUnitsChangedMessage = new DisplayUnitsChangedMessage(sender);
                    messenger.Send(displayUnitsChangedMessage);
                    return;
            }
        }

        public IVariantManagerEntity ConstructEntityAdapter(ObjectType objectType)
        {
            if (isDisposed)
                return null;
            BaseEntityAdapter entityAdapter = null;
            // Only Variant and Group produce an adapter. Any other object type leaves
            // entityAdapter null, and the method returns null.
            switch (objectType)
            {
                case ObjectType.Variant:
                    entityAdapter = new VariantEntityAdapter(ObjectType.Variant, this.document, this.repository, this.uiService, this.messenger);
                    break;
                case ObjectType.Group:
                    entityAdapter = new GroupEntityAdapter(ObjectType.Group, document, repository, messenger);
                    break;
            }
            // The parameterless Initialize runs before the adapter is returned. The two methods
            // below initialise from given source objects instead.
            entityAdapter?.Initialize();
            return entityAdapter;
        }

        public IVariantManagerEntity ConstructVariantEntityAdapter(IVariantComponent sourceComponent, IVariant variant, IVariantValue variantValue)
        {
            if (isDisposed)
                return null;
            VariantEntityAdapter entityAdapter = new VariantEntityAdapter(ObjectType.Variant, this.document, this.repository, this.uiService, this.messenger);
            entityAdapter?.Initialize(sourceComponent, variant, variantValue);
            return entityAdapter;
        }

        public IVariantManagerEntity ConstructGroupEntityAdapter(IGroupComponent component, IGroup group, IOption option, IVariantValue variantValue)
        {
            if (isDisposed)
                return null;
            GroupEntityAdapter entityAdapter = new GroupEntityAdapter(ObjectType.Group, document, repository, messenger);
            entityAdapter?.Initialize(component, group, option, variantValue);
            return entityAdapter;
        }

        public IVariantManagerEntity[] GetSelectedEntities()
        {
            // At most one entity is returned, because only one selection is tracked. For example,
            // after a SelectionChanged with adapter A, the result is [A].
            return currentSelectedEntity == null
                ? EmptyEntities
                : new IVariantManagerEntity[] { currentSelectedEntity };
        }

        public void UnloadData()
        {
            // EAD2-19994 we need to cleanup the resources created for the UI
            try
            {
                // The null-conditional call means a second UnloadData, when messenger is already
                // null, does not throw.
                messenger?.Unregister(this);
                messenger = null;

                document = null!;
                repository = null!;
                uiService = null!;
                currentSelectedEntity = null;
            }
            finally
            {
                // This is in finally so that the instance counts as unloaded even if Unregister
                // throws.
                isDisposed = true;
            }
        }
    }
}
