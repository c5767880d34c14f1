/*
 * Wraps a configurable section model and builds one view model per settings block through the
 * factory, keeping only those the factory returns non-null and marked available. The constructor
 * runs Initialize, which fills SettingsBlocks with change events suppressed and then calls the
 * SubscribeMessenger hook. Dispose calls the matching UnsubscribeMessenger hook. Name and
 * IsAvailable forward to the model, and IsValid combines the validity of the block view models.
 */
using Melnotro.Common.Dialogs.FabricationDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Controls.Wpf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Common.Dialogs.FabricationDialog.ViewModels
{
    public abstract class BaseSettingsViewModel<T, T1> : NotifyPropertyChangedBase, IDisposable, IConfigurableSectionBlockViewModel, IConfigurableSectionBlock, IConfigurableSectionViewModel<T>, IConfigurableSectionViewModel, IConfigurableSection where T : IConfigurableSection where T1 : IGerberSettingsRepositoryBase
    {
        private readonly T model;
        private readonly T1 repository;
        private readonly IGerberSettingsViewModelFactory factory;

        /// <summary>
        /// Initialize runs inside the base constructor, so a derived SubscribeMessenger override
        /// executes before the derived constructor body and must not rely on fields assigned there.
        /// </summary>
        protected BaseSettingsViewModel(T model, T1 repository, IGerberSettingsViewModelFactory factory)
        {
            this.model = model;
            this.repository = repository;
            this.factory = factory;
            Initialize();
        }

        public void Initialize()
        {
            // Each call replaces the collection and calls SubscribeMessenger again, so repeated
            // calls rebuild the blocks and subscribe once more.
            SettingsBlocks = new ObservableCollectionEx<IConfigurableSectionBlockViewModel>();

            using (SettingsBlocks.DeclareSuppressChangeEventsBlock())
            {
                foreach (var block in model.SettingsBlocks)
                {
                    var vm = factory.Construct(block, repository);
                    // Null or unavailable results are dropped, so SettingsBlocks can hold fewer
                    // entries than model.SettingsBlocks.
                    if (vm != null && vm.IsAvailable)
                        SettingsBlocks.Add(vm);
                }
            }
            SubscribeMessenger();

        }

        protected virtual void SubscribeMessenger() { }
        protected virtual void UnsubscribeMessenger() { }

        public string Name => Model.Name;
        public bool IsAvailable => Model.IsAvailable;
        public T Model => model;

        IConfigurableSection IConfigurableSectionViewModel.Model => Model;

        /// <summary>
        /// Exposes the model's raw blocks, not the filtered view models held in SettingsBlocks.
        /// </summary>
        IList<IConfigurableSectionBlock> IConfigurableSection.SettingsBlocks => model?.SettingsBlocks;
        public ObservableCollectionEx<IConfigurableSectionBlockViewModel> SettingsBlocks { get; private set; }
        protected T1 Repository => repository;
        protected IGerberSettingsViewModelFactory Factory => factory;

        /// <summary>
        /// With no blocks this is true, because All over an empty sequence is true.
        /// </summary>
        public bool IsValid => SettingsBlocks?.All(block => block.IsValid) ?? true;

        public void Dispose()
        {
            UnsubscribeMessenger();
        }

        public void Invalidate()
        {

        }

        IConfigurableSectionBlock IConfigurableSectionBlockViewModel.Model => throw new NotSupportedException();
    }
}
