using System.Windows.Media;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Extensions;
using PDNAnalyzer.UI.Infrastructure.ViewModels;

namespace PDNAnalyzer.UI.ViewModels
{
    /// <summary>
    /// The properties dialog of a network's source or load: its device type and a terminal row for
    /// each terminal kind of that type, edited on a copy and written to the pin models only by
    /// <see cref="SaveChanges"/>. The values as loaded are kept in
    /// <see cref="InitialPropertiesDictionary"/>, so saving knows what changed.
    /// </summary>
    public abstract class BaseComponentPropertiesViewModel : ViewModelBase, IDisposable
    {
        private DeviceType deviceType;
        private bool isLoading;

        protected BaseComponentPropertiesViewModel(
            Brush borderBrush,
            IPDNARepository repository,
            IMessenger messenger,
            IComponentPinDataModel[] componentPinDataModels,
            INetworkDataModel network,
            IPDNADocument document)
            : base(messenger)
        {
            BorderBrush = borderBrush;
            Repository = repository;
            Network = network;
            Document = document;
            ComponentPinDataModels = componentPinDataModels ?? Array.Empty<IComponentPinDataModel>();
            deviceType = FirstComponentPinDataModel?.DeviceType ?? default;
            InitialPropertiesDictionary.Add(nameof(DeviceType), deviceType);
            LoadTerminals();
        }

        public Brush BorderBrush { get; }

        public INetworkDataModel Network { get; }

        public IComponentPinDataModel[] ComponentPinDataModels { get; }

        public IComponentDataModel Component => FirstComponentPinDataModel?.Component;

        /// <summary>The device type chosen in the dialog; choosing another one lists its terminals.</summary>
        public DeviceType DeviceType
        {
            get => deviceType;
            set
            {
                if (Set(ref deviceType, value))
                {
                    LoadTerminals();
                }
            }
        }

        /// <summary>True while the dialog loads its values, so setters do not treat them as edits.</summary>
        public bool IsLoading
        {
            get => isLoading;
            protected set => Set(ref isLoading, value);
        }

        /// <summary>Whether the component is a source of the network (else a load).</summary>
        public virtual bool IsSourceComponent => false;

        /// <summary>A row for each terminal kind of the device type.</summary>
        public ObservableCollectionEx<TerminalModelViewModel> Terminals { get; } = new ObservableCollectionEx<TerminalModelViewModel>();

        /// <summary>The output terminals among <see cref="Terminals"/>.</summary>
        public ObservableCollectionEx<TerminalModelViewModel> OutTerminals { get; } = new ObservableCollectionEx<TerminalModelViewModel>();

        protected IPDNARepository Repository { get; }

        protected IPDNADocument Document { get; }

        protected IComponentPinDataModel FirstComponentPinDataModel => ComponentPinDataModels.FirstOrDefault();

        /// <summary>The values as loaded, by property name.</summary>
        protected Dictionary<string, object> InitialPropertiesDictionary { get; } = new Dictionary<string, object>();

        /// <summary>The voltage of the device at a pin model, in volts (0 without one).</summary>
        public double GetDeviceVoltage(IComponentPinDataModel componentPinDataModel)
        {
            return componentPinDataModel == null ? 0 : Repository.GetVoltageFromPinModel(componentPinDataModel);
        }

        /// <summary>
        /// Writes the changes: a changed device type replaces the pin models by ones of the new
        /// type, then the terminals and parameters are saved on them. Returns the pin models the
        /// component now has; <paramref name="pinsUpdated"/> tells whether anything was written.
        /// </summary>
        public IEnumerable<IComponentPinDataModel> SaveChanges(out bool pinsUpdated)
        {
            pinsUpdated = IsPropertiesChanged();
            if (!pinsUpdated)
            {
                return ComponentPinDataModels;
            }

            IReadOnlyList<IComponentPinDataModel> componentPins = ComponentPinDataModels;
            if (!Equals(InitialPropertiesDictionary[nameof(DeviceType)], DeviceType))
            {
                componentPins = ComponentPinDataModels
                    .Select(componentPin => Repository.ChangeComponentType(Document, Network, componentPin, DeviceType, IsSourceComponent))
                    .ToArray();
            }

            SaveCommonParameters(componentPins);
            Repository.MarkDocumentAsModifiedIfRequired(Document);
            return componentPins;
        }

        public void Dispose()
        {
            foreach (var terminal in Terminals)
            {
                terminal.Dispose();
            }
        }

        /// <summary>A value the dialog needs; the base has none.</summary>
        protected virtual bool CheckRequiredValue(NotifyPropertyChangedBase source, string propertyName) => true;

        /// <summary>Whether the device type or a terminal's net or component changed.</summary>
        protected virtual bool IsPropertiesChanged()
        {
            return !Equals(InitialPropertiesDictionary[nameof(DeviceType)], DeviceType) || Terminals.Any(terminal => terminal.IsChanged);
        }

        /// <summary>Writes each changed terminal's net and component to the pin models.</summary>
        protected virtual void SaveCommonParameters(IReadOnlyList<IComponentPinDataModel> componentPinDataModels)
        {
            foreach (var componentPin in componentPinDataModels)
            {
                foreach (var terminal in Terminals.Where(terminal => terminal.IsChanged || terminal.IsNewTerminal))
                {
                    Repository.UpdateTerminalForModel(componentPin, terminal.TerminalKind, terminal.CurrentNet?.Model, terminal.CurrentComponent?.Model);
                }
            }
        }

        private void LoadTerminals()
        {
            foreach (var terminal in Terminals)
            {
                terminal.Dispose();
            }

            Terminals.Clear();
            OutTerminals.Clear();
            if (FirstComponentPinDataModel == null)
            {
                return;
            }

            var terminals = Repository.GetAvailableTerminals(FirstComponentPinDataModel);
            foreach (var kind in Repository.GetTerminalKinds(DeviceType))
            {
                terminals.TryGetValue(kind, out var terminal);
                var terminalViewModel = new TerminalModelViewModel(this, kind, terminal, Network, FirstComponentPinDataModel, Document, Repository, Messenger);
                Terminals.Add(terminalViewModel);
                if (kind.IsOutTerminal())
                {
                    OutTerminals.Add(terminalViewModel);
                }
            }
        }
    }
}
