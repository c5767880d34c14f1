/*
 * Builds the state behind the reuse topology dialog from a repository. That state holds the source
 * components, the target blocks matched to them, and one entry per component in those blocks
 * carrying its replaceable models. Changing the main component, the selected block or any
 * replication option asks the repository for a new preview. The preview arrives later through the
 * repository's PreviewGenerated event and replaces Preview. Replicate stops any preview in
 * progress, then hands the checked blocks and current options to the repository. Dispose must be
 * called to unhook the event and stop preview generation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.ReuseTopologyDialog.Models;
using Melnotro.PCB.Dialogs.ReuseTopologyDialog.Repositories;
using Melnotro.Plugins.ReuseTopology;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.ViewModels
{
    /// <summary>
    /// The reuse topology dialog over an analysed selection: the source block's components (one of
    /// them the main one, which places the copies), the matched target blocks numbered from 1 (those
    /// without routing first), the replication options, the preview of the selected block, and the
    /// replication of the checked blocks.
    /// </summary>
    public class ReuseTopologyDialogViewModel : NotifyPropertyChangedBase, IDisposable
    {
        private readonly IReuseTopologyRepository repository;
        private PcbComponentViewModel mainComponent;
        private PcbComponentTargetGroupViewModel selectedBlock;
        private Bitmap preview;
        /// <summary>
        /// Four options start set and UseTheInteractivePlacement starts cleared. Each boolean
        /// property below reads or flips one bit of this combined flag value.
        /// </summary>
        private ReplicationOptions options = ReplicationOptions.CopyComponentPlacement | ReplicationOptions.CopyRoutedNets
            | ReplicationOptions.CopyDesignatorAndCommentFormatting | ReplicationOptions.CopyUnroutedObjects;

        public ReuseTopologyDialogViewModel(IReuseTopologyRepository repository)
        {
            this.repository = repository;
            // Subscribed first, so a preview that completes while the rest of the constructor runs
            // is still received. The handler is removed again in Dispose.
            repository.PreviewGenerated += OnPreviewGenerated;

            SourceComponents = new ObservableCollection<PcbComponentViewModel>(
                repository.GetReferenceFragmentMapping().Select(model => new PcbComponentViewModel(model) { ShowImage = true }));
            // Marks as main the source component whose model is the repository's current base
            // component. If none matches, no component is marked and MainComponent stays null
            // until one is chosen.
            mainComponent = SourceComponents.FirstOrDefault(x => x.Model == repository.BaseComponent);
            if (mainComponent != null)
                mainComponent.IsMain = true;

            var data = repository.GetMatchedFragments();
            int groupNumber = 0;
            // Blocks without routing are numbered first and checked; blocks with routing detected
            // follow and start unchecked. For example, two unrouted blocks and one routed block
            // become groups 1 and 2 (checked) and group 3 (unchecked). Replicate therefore skips
            // routed blocks unless they are checked by hand.
            foreach (var (blocks, routing) in new[] { (data.TargetBlocksNoRouting, false), (data.TargetBlocksRoutingDetected, true) })
            {
                // The sequence is copied to a list first, so it is enumerated exactly once while
                // the groups are added.
                foreach (var block in blocks.ToList())
                {
                    var group = new PcbComponentTargetGroupViewModel(++groupNumber, block) { IsChecked = !routing };
                    BlockGroups.Add(group);
                    foreach (var model in block.Components)
                    {
                        // Each target component gets its routing flag, its group and the
                        // repository's replaceable models for it, copied to a list once at
                        // construction.
                        PcbComponentTargetViewModels.Add(new PcbComponentTargetViewModel(this, model, routing, group, repository.GetReplaceableModels(model).ToList()));
                    }
                }
            }

            // The command is enabled only while at least one block group is checked.
            ReplicateCommand = new RelayCommand(Replicate, () => BlockGroups.Any(x => x.IsChecked));
        }

        public ObservableCollection<PcbComponentViewModel> SourceComponents { get; }

        public ObservableCollection<PcbComponentTargetGroupViewModel> BlockGroups { get; } = new ObservableCollection<PcbComponentTargetGroupViewModel>();

        public ObservableCollection<PcbComponentTargetViewModel> PcbComponentTargetViewModels { get; } = new ObservableCollection<PcbComponentTargetViewModel>();

        /// <summary>False when the analysis matched no target block (the dialog then shows its error).</summary>
        public bool SelectionAnalyzeSuccessful => BlockGroups.Count > 0;

        /// <summary>The source component that places the copies (the repository's base component).</summary>
        public PcbComponentViewModel MainComponent
        {
            get => mainComponent;
            set
            {
                // Null and the current component are both ignored. The main component can
                // therefore never be cleared, and choosing it again does not rebuild the preview.
                if (value == null || value == mainComponent)
                    return;
                if (mainComponent != null)
                    mainComponent.IsMain = false;
                value.IsMain = true;
                // The repository's base component is updated before the preview request at the
                // end, so that preview is built with the new main component.
                repository.BaseComponent = value.Model;
                Set(ref mainComponent, value);
                GeneratePreview();
            }
        }

        public PcbComponentTargetGroupViewModel SelectedBlock
        {
            get => selectedBlock;
            set
            {
                // A preview is requested only when the selection actually changes; setting the
                // same block again does nothing.
                if (Set(ref selectedBlock, value))
                    GeneratePreview();
            }
        }

        public Bitmap Preview
        {
            get => preview;
            private set => Set(ref preview, value);
        }

        public ReplicationOptions Options => options;

        public bool CopyComponentPlacement { get => Has(ReplicationOptions.CopyComponentPlacement); set => SetOption(ReplicationOptions.CopyComponentPlacement, value); }

        public bool CopyRoutedNets { get => Has(ReplicationOptions.CopyRoutedNets); set => SetOption(ReplicationOptions.CopyRoutedNets, value); }

        public bool CopyDesignatorAndCommentFormatting { get => Has(ReplicationOptions.CopyDesignatorAndCommentFormatting); set => SetOption(ReplicationOptions.CopyDesignatorAndCommentFormatting, value); }

        public bool CopyUnroutedObjects { get => Has(ReplicationOptions.CopyUnroutedObjects); set => SetOption(ReplicationOptions.CopyUnroutedObjects, value); }

        public bool UseTheInteractivePlacement { get => Has(ReplicationOptions.UseTheInteractivePlacement); set => SetOption(ReplicationOptions.UseTheInteractivePlacement, value); }

        public ICommand ReplicateCommand { get; }

        private bool Has(ReplicationOptions option) => options.HasFlag(option);

        private void SetOption(ReplicationOptions option, bool value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Sets or clears one bit. With the four defaults set, clearing CopyRoutedNets leaves
            // the other three. Setting a flag that is already present yields the same value, so
            // Set reports no change and nothing further happens.
            var changed = value ? options | option : options & ~option;
            if (Set(ref options, changed, propertyName))
            {
                // Set already raises the change for the boolean property through the caller's
                // name. Options is raised as well because it exposes the whole flag value.
                RaisePropertyChanged(nameof(Options));
                GeneratePreview();
            }
        }

        private void GeneratePreview()
        {
            // With no block selected, no preview is requested and the previous Preview is kept.
            if (selectedBlock != null)
                repository.GeneratePreview(selectedBlock.TargetBlock, options);
        }

        private void OnPreviewGenerated(object sender, Bitmap bitmap) => Preview = bitmap;

        private void Replicate()
        {
            // Any running preview is stopped first. Then the checked blocks, in group order, are
            // replicated with the current options.
            repository.StopPreviewGeneration();
            repository.Replicate(BlockGroups.Where(x => x.IsChecked).Select(x => x.TargetBlock).ToList(), options);
        }

        public void Dispose()
        {
            // Unhooking stops the repository from reaching this view model through the handler and
            // from replacing Preview after the dialog is gone.
            repository.PreviewGenerated -= OnPreviewGenerated;
            repository.StopPreviewGeneration();
        }
    }
}
