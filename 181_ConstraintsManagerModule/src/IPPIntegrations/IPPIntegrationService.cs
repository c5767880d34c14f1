/*
 * Serves as the host's entry point into the constraints manager. It builds a page adapter for a
 * given object type from a page view model, tracks which adapter is current, and turns host
 * notifications into messenger messages. Each adapter gets the same repository, messenger,
 * feature-support provider and undo manager the service was built with. Notify sets the current
 * adapter for selection and entity changes, and GetSelectedEntities reports it back.
 */
using System;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Services;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.Module.IPPIntegrations.Adapters;
using ConstraintsManager.Module.IPPIntegrations.Adapters.Electrical;
using ConstraintsManager.Module.IPPIntegrations.Messages;
using ConstraintsManager.UI.ViewModels.AllRules;
using ConstraintsManager.UI.ViewModels.Clearances;
using ConstraintsManager.UI.ViewModels.Electrical;
using ConstraintsManager.UI.ViewModels.Electrical.DiffPair;
using ConstraintsManager.UI.ViewModels.Electrical.Nets;
using ConstraintsManager.UI.ViewModels.Electrical.PinPair;
using ConstraintsManager.UI.ViewModels.Physical;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Module.IPPIntegrations
{
    internal class IPPIntegrationService : IIntegrationService
    {
        /// <summary>
        /// Shared zero-length result, so calls made with no selection allocate nothing.
        /// </summary>
        private static readonly IConstraintsManagerEntity[] EmptyEntities = Array.Empty<IConstraintsManagerEntity>();
        private readonly IMessenger messenger;
        private readonly IRepository repository;
        private readonly IFeatureSupportInfoProvider featureSupport;
        private readonly IUndoManager undoManager;
        /// <summary>
        /// Set by Notify for SelectionChanged and EntityChanged and null until then; passing a null
        /// adapter there clears the selection.
        /// </summary>
        private IConstraintsManagerEntity currentSelectedEntity;

        public IPPIntegrationService(IRepository repository, IMessenger messenger, IFeatureSupportInfoProvider featureSupport, IUndoManager undoManager)
        {
            this.messenger = messenger;
            this.repository = repository;
            this.featureSupport = featureSupport;
            this.undoManager = undoManager;
        }

        public void Notify(object sender, NotificationType notificationType, IConstraintsManagerEntity adapter)
        {
            // The three checks are independent ifs, but a value matches at most one of them, and
            // any other notification type is ignored. The current adapter is stored before the
            // message is sent, so handlers that call GetSelectedEntities during Send see it.
            if (notificationType == NotificationType.SelectionChanged)
            {
                currentSelectedEntity = adapter;
                SelectionChangedMessage messages = new SelectionChangedMessage(sender);
                this.messenger.Send(messages);
            }

            if (notificationType == NotificationType.EntityChanged)
            {
                currentSelectedEntity = adapter;
                EntityChangedMessage messages = new EntityChangedMessage(sender);
                this.messenger.Send(messages);
            }

            // Unit changes only send a message and leave the current adapter as it was.
            if (notificationType == NotificationType.DislayUnitChanged)
            {
                DisplayUnitsChangedMessage messages = new DisplayUnitsChangedMessage(sender);
                this.messenger.Send(messages);
            }
        }

        public IConstraintsManagerEntity ConstructEntityAdapter(ObjectType objectType, object source)
        {
            // A source that is not an IChildViewModel, or an object type without a case, ends in
            // an ArgumentOutOfRangeException naming objectType.
            if (source is IChildViewModel viewModel)
            {
                switch (objectType)
                {
                    case ObjectType.AllRules:
                        // Cases with a direct cast throw InvalidCastException when source is the
                        // wrong view model type. The Electrical case uses as, so a mismatched
                        // source reaches ElectricalAdapter as null.
                        return new AllRulesAdapter((AllRulesViewModel)viewModel, this.repository, this.messenger, this.featureSupport, this.undoManager);
                    case ObjectType.Clearance:
                        return new ClearanceAdapter((ClearancesViewModel)source, this.repository, this.messenger, this.featureSupport, this.undoManager);
                    case ObjectType.Physical:
                        return new PhysicalAdapter((PhysicalViewModel)source, this.repository, this.messenger, this.featureSupport, this.undoManager);
                    case ObjectType.Electrical:
                        return new ElectricalAdapter(source as ElectricalViewModel, this.repository, this.messenger, this.featureSupport, this.undoManager);
                    case ObjectType.ElectricalNet:
                        return new ElectricalNetAdapter((ElectricalNetsViewModel)source, this.repository, this.messenger, this.featureSupport, this.undoManager);
                    case ObjectType.ElectricalDifferentialPair:
                        return new ElectricalDiffPairAdapter((ElectricalDiffPairsViewModel)source, this.repository, this.messenger, this.featureSupport, this.undoManager);
                    case ObjectType.ElectricalPinPair:
                        return new ElectricalPinPairAdapter((ElectricalPinPairsViewModel)source, this.repository, this.messenger, this.featureSupport, this.undoManager);
                }
            }

            throw new ArgumentOutOfRangeException(nameof(objectType), objectType, null);
        }

        public IConstraintsManagerEntity[] GetSelectedEntities()
        {
            // Returns the shared empty array when nothing is selected, otherwise a new one-element
            // array on each call.
            if (currentSelectedEntity == null)
            {
                return EmptyEntities;
            }

            return new IConstraintsManagerEntity[]
            {
                currentSelectedEntity
            };
        }
    }
}
