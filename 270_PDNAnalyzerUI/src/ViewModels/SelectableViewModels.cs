/*
 * Wraps net and component data models as selectable list entries that report selection changes
 * through an event and display a name. The base class holds the selection flag. The net variants
 * take their name from the net model, and SelectableNetViewModel also carries a chosen reference
 * net and a view of candidate reference nets. The component variants use the designator as their
 * name, and the load and source variants add a command that asks the repository to cross-probe the
 * component.
 */
using Infrastructure.Messaging.Interfaces;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using Melnotro.Controls.Wpf;
using System;
using System.ComponentModel;
using System.Windows.Input;

// ReSharper disable once CheckNamespace
namespace PDNAnalyzer.UI.ViewModels
{
    public abstract class SelectableViewModel : ViewModelBase
    {
        private bool isSelected;

        protected SelectableViewModel(IMessenger messenger) : base(messenger)
        {
        }

        /// <summary>
        /// This is null unless a subclass overrides it. ToString returns it, so list controls that
        /// fall back to ToString show this name.
        /// </summary>
        public virtual string Name { get; }

        public bool IsSelected
        {
            get => isSelected;
            // SetAndRun hands the value to OnSelectionChanged, which raises SelectionChanged so
            // owners can react without watching property-changed notifications.
            set => SetAndRun(ref isSelected, value, OnSelectionChanged);
        }

        public event EventHandler<bool> SelectionChanged;

        private void OnSelectionChanged(bool value)
        {
            SelectionChanged?.Invoke(this, value);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class SelectableSimpleNetViewModel : SelectableViewModel
    {
        public SelectableSimpleNetViewModel(IMessenger messenger, INetDataModel model) : base(messenger)
        {
            Model = model;
        }

        /// <summary>
        /// The null-conditional makes a missing net model yield a null name instead of throwing.
        /// </summary>
        public override string Name => Model?.Name;
        public INetDataModel Model { get; }
    }

    public class SelectableNetViewModel : SelectableSimpleNetViewModel
    {
        private INetDataModel referenceNet;
        public SelectableNetViewModel(IMessenger messenger, INetDataModel model) : base(messenger, model)
        {
        }

        public INetDataModel ReferenceNet
        {
            get => referenceNet;
            set => Set(ref referenceNet, value);
        }

        /// <summary>
        /// Plain auto-property, so replacing the view raises no change notification.
        /// </summary>
        public ICollectionView ReferenceNetsView { get; set; }
    }

    public class SelectableComponentViewModel : SelectableViewModel
    {
        public SelectableComponentViewModel(IMessenger messenger, IComponentDataModel model) : base(messenger)
        {
            Model = model;
        }

        /// <summary>
        /// Unlike the net variant, this reads Model directly, so a null model throws here.
        /// </summary>
        public override string Name => Model.Designator;
        public IComponentDataModel Model { get; }
    }

    public class SelectableLoadViewModel : SelectableComponentViewModel
    {
        private readonly IPDNARepository repository;
        private ICommand crossProbeToComponentCommand;

        public SelectableLoadViewModel(IPDNARepository repository, IMessenger messenger, IComponentDataModel model) : base(messenger, model)
        {
            this.repository = repository;
        }

        public ICommand CrossProbeToComponentCommand
        {
            get
            {
                // The command is created on first access and then cached, so every binding gets
                // the same instance.
                return crossProbeToComponentCommand ??= new SimpleCommand(CrossProbeToComponentAction);
            }
        }
        private void CrossProbeToComponentAction()
        {
            repository.CrossProbe(Model);
        }

        /// <summary>
        /// This reads straight from the component model and is recomputed on each access.
        /// </summary>
        public string DesignItemId => Model.DesignItemId;
    }

    public class SelectableSourceViewModel : SelectableComponentViewModel
    {
        private readonly IPDNARepository repository;
        private ICommand crossProbeToComponentCommand;

        public SelectableSourceViewModel(IPDNARepository repository, IMessenger messenger, IComponentDataModel model) : base(messenger, model)
        {
            this.repository = repository;
        }

        public ICommand CrossProbeToComponentCommand
        {
            get
            {
                return crossProbeToComponentCommand ??= new SimpleCommand(CrossProbeToComponentAction);
            }
        }
        private void CrossProbeToComponentAction()
        {
            repository.CrossProbe(Model);
        }

        public string DesignItemId => Model.DesignItemId;
    }
}
