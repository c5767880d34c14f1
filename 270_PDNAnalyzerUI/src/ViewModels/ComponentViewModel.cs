using System.Windows.Input;
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.Messages;
using PDNAnalyzer.UI.Properties;

namespace PDNAnalyzer.UI.ViewModels
{
    /// <summary>
    /// A row of a network's sources or loads: one component with the pin models it takes part in
    /// the network with. Its component and device type are those of its first pin model; a row
    /// without pin models is a placeholder.
    /// </summary>
    public abstract class ComponentViewModel : ViewModelBase, IDisposable
    {
        private IComponentPinDataModel[] componentPinDataModels;
        private bool missingExtendedConnection;

        protected ComponentViewModel(
            IPDNADocument document,
            IPDNARepository repository,
            IMessenger messenger,
            NetworkViewModel parentViewModel,
            INetworkDataModel network,
            IComponentPinDataModel[] componentPinDataModels)
            : base(messenger)
        {
            Document = document;
            Repository = repository;
            ParentNetworkViewModel = parentViewModel;
            Network = network;
            this.componentPinDataModels = componentPinDataModels;
        }

        public IPDNADocument Document { get; }

        public IPDNARepository Repository { get; }

        public INetworkDataModel Network { get; }

        public NetworkViewModel ParentNetworkViewModel { get; set; }

        /// <summary>
        /// The pin models of the component in the network; replacing them (after the properties
        /// dialog) changes the component and device type shown.
        /// </summary>
        public IComponentPinDataModel[] ComponentPinDataModels
        {
            get => componentPinDataModels;
            set
            {
                if (Set(ref componentPinDataModels, value))
                {
                    OnPropertyChanged(nameof(Component));
                    OnPropertyChanged(nameof(DeviceType));
                    ValidateModels();
                }
            }
        }

        public IComponentDataModel Component => componentPinDataModels?.FirstOrDefault()?.Component;

        public DeviceType DeviceType => componentPinDataModels?.FirstOrDefault()?.DeviceType ?? default;

        /// <summary>
        /// Set by the network when a regulator's load and the network it feeds no longer connect
        /// through an extended net.
        /// </summary>
        public bool MissingExtendedConnection
        {
            get => missingExtendedConnection;
            set => Set(ref missingExtendedConnection, value);
        }

        /// <summary>True when a rule fails or a pin model is not valid.</summary>
        public bool HasValidationErrors => HasErrors || (componentPinDataModels?.Any(model => !model.IsValid) ?? false);

        /// <summary>Checks the pin models again and tells the bindings whether the row is valid.</summary>
        public void ValidateModels()
        {
            ApplyRules();
            OnPropertyChanged(nameof(HasValidationErrors));
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Removes the component from the network (its pin models, or the whole component when it
        /// has none listed) and tells the network to reload.
        /// </summary>
        protected virtual void Delete()
        {
            if (Network == null || Document == null)
            {
                return;
            }

            if (componentPinDataModels != null && componentPinDataModels.Any())
            {
                Repository.DeleteComponentPinFromNetwork(Document, Network, componentPinDataModels);
            }
            else if (Component != null)
            {
                Repository.DeleteComponentFromNetwork(Document, Network, Component, this is SourceComponentViewModel);
            }

            Messenger?.Send(new NetworkUpdatedMessage(this, Network));
        }
    }

    /// <summary>The placeholder row of a network without loads: its command opens the loads manager.</summary>
    public class EmptyLoadComponentViewModel : LoadComponentViewModel
    {
        public EmptyLoadComponentViewModel(IPDNARepository repository, IPDNADocument document, IMessenger messenger, ICommand manageLoadsCommand)
            : base(repository, document, messenger, null, null, null, null)
        {
            ManageLoadsCommand = manageLoadsCommand;
        }

        public ICommand ManageLoadsCommand { get; }
    }

    /// <summary>The placeholder row of a network without sources: its command opens the sources manager.</summary>
    public class EmptySourceComponentViewModel : SourceComponentViewModel
    {
        public EmptySourceComponentViewModel(IPDNARepository repository, IPDNADocument document, IMessenger messenger, ICommand manageSourcesCommand)
            : base(repository, document, messenger, null, null, null, null)
        {
            ManageSourcesCommand = manageSourcesCommand;
        }

        public ICommand ManageSourcesCommand { get; }
    }
}
