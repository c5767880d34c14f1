/*
 * Wraps a layer group's top and bottom layers in two layer view models and presents them as one
 * tree item. The pair's selection is derived from the two layers and never stored: a change on
 * either layer re-raises IsSelected and forwards SelectionChanged to the group's listeners.
 */
using System;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels.PagesAndLayers
{
    /// <summary>
    /// A component layer pair of the layer tree (its top and bottom layers, of a layer stack): selected
    /// while both are on the page; selecting puts both on, clearing takes both off.
    /// </summary>
    public class GroupPageLayerViewModel : NotifyPropertyChangedBase, IGroupLayerTreeItem
    {
        private readonly PageLayerViewModel top;
        private readonly PageLayerViewModel bottom;
        private bool isLayerDetailsOpen;

        public GroupPageLayerViewModel(ILayerManager manager, PageLayerGroup model, IPCBPrintPreviewRepository repository)
        {
            Model = model;
            // Index -1 gives neither layer a numeric hot key, because PageLayerViewModel assigns
            // one only for indexes 1 to 9.
            top = new PageLayerViewModel(manager, model.Top, repository, -1);
            bottom = new PageLayerViewModel(manager, model.Bottom, repository, -1);
            top.SelectionChanged += OnLayerSelectionChanged;
            bottom.SelectionChanged += OnLayerSelectionChanged;
        }

        public event EventHandler SelectionChanged;

        public PageLayerGroup Model { get; }

        public string Name => Model.PairKindName;

        public ILayerTreeItem Top => top;

        public ILayerTreeItem Bottom => bottom;

        public string SourceIdentity => Model.StackId;

        public string SourceName => Model.StackName;

        public bool IsEmpty => top.IsEmpty && bottom.IsEmpty;

        public bool IsSelected
        {
            // With one layer on and one off, the pair reads as not selected. Setting it to true
            // then adds only the missing layer, because each layer ignores a value it already has.
            get => top.IsSelected && bottom.IsSelected;
            set
            {
                // This can fire SelectionChanged twice, once for each layer that actually changes.
                top.IsSelected = value;
                bottom.IsSelected = value;
            }
        }

        public bool IsLayerDetailsOpen
        {
            get => isLayerDetailsOpen;
            set => Set(ref isLayerDetailsOpen, value);
        }

        private void OnLayerSelectionChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(IsSelected));
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
