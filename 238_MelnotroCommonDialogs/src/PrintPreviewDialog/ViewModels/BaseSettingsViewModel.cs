/*
 * Base view model for a print settings section. The constructor stores the model, the repository
 * and the factory, then runs Initialize. Initialize asks the factory for a view model per block
 * and keeps the non-null available ones, then lets the subclass subscribe to messages. Dispose
 * undoes the subscriptions and disposes the kept blocks. A section is valid only when every kept
 * block is valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Controls.Wpf;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels
{
    /// <summary>
    /// Base for a section of the print settings. It wraps its model's blocks in view models,
    /// keeping only those the factory builds and reports as available.
    /// </summary>
    public abstract class BaseSettingsViewModel<T> : NotifyPropertyChangedBase, IConfigurableSectionViewModel<T> where T : IConfigurableSection
    {
        private readonly T model;
        private readonly IPrintSettingsRepository repository;
        private readonly IPrintPreviewViewModelFactory factory;

        protected BaseSettingsViewModel(T model, IPrintSettingsRepository repository, IPrintPreviewViewModelFactory factory)
        {
            this.model = model;
            this.repository = repository;
            this.factory = factory;
            // Initialize runs inside this base constructor, before a subclass's constructor body,
            // so an overridden SubscribeMessenger cannot rely on fields that the subclass sets
            // there.
            Initialize();
        }

        public void Initialize()
        {
            // Each call makes a new collection; any block view models from an earlier call are not
            // disposed here.
            SettingsBlocks = new ObservableCollectionEx<IConfigurableSectionBlockViewModel>();
            using (SettingsBlocks.DeclareSuppressChangeEventsBlock())
            {
                foreach (var block in model.SettingsBlocks)
                {
                    var vm = factory.Construct(block, repository);
                    // Blocks that the factory cannot build (null) or reports as unavailable are
                    // left out, so they are never shown, validated or disposed.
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

        public ObservableCollectionEx<IConfigurableSectionBlockViewModel> SettingsBlocks { get; private set; }

        protected IPrintSettingsRepository Repository => repository;

        protected IPrintPreviewViewModelFactory Factory => factory;

        /// <summary>A section with no blocks counts as valid.</summary>
        public bool IsValid => SettingsBlocks?.All(block => block.IsValid) ?? true;

        public void Dispose()
        {
            UnsubscribeMessenger();
            // Only the blocks kept in SettingsBlocks are disposed.
            foreach (var block in SettingsBlocks)
                block.Dispose();
        }
    }
}
