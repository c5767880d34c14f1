using System;
using System.Collections.Generic;
using System.Windows.Media;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels.PagesAndLayers
{
    /// <summary>
    /// A layer (or layer class) of the print preview's layer tree and of a page's layer list: selected
    /// while it is on the page (selecting adds it, clearing removes it), its hot key (signal layers
    /// 1-9, T and B), colour, the draw modes of its free primitives and whether its details are open.
    /// </summary>
    public class PageLayerViewModel : NotifyPropertyChangedBase, ILayerTreeItem, ILayerColorSource
    {
        /// <summary>The draw modes a primitive kind of a layer may take, with their texts.</summary>
        public static readonly Dictionary<PageLayerPrimitiveState, string> CommonLayerStates = new Dictionary<PageLayerPrimitiveState, string>
        {
            [PageLayerPrimitiveState.Full] = "Full",
            [PageLayerPrimitiveState.Draft] = "Draft",
            [PageLayerPrimitiveState.Hide] = "Hide",
        };

        private readonly ILayerManager manager;
        private readonly IPCBPrintPreviewRepository repository;
        private string hotKey;
        private bool isLayerDetailsOpen;

        public PageLayerViewModel(ILayerManager manager, PageLayer model, IPCBPrintPreviewRepository repository, int index)
        {
            this.manager = manager;
            this.repository = repository;
            Model = model;
            Index = index;
            hotKey = index > 0 && index < 10 ? index.ToString() : null;
            FreePrimitives = new LayerFreePrimitivesValueViewModel(model, manager, repository);
        }

        public event EventHandler SelectionChanged;

        public PageLayer Model { get; }

        /// <summary>The signal layer's number from 1 (-1 for the other layers).</summary>
        public int Index { get; }

        public string Name => Model.Name;

        public string ShortName => Model.ShortName;

        public bool IsEmpty => Model.IsEmpty;

        public string HotKey
        {
            get => hotKey;
            set => Set(ref hotKey, value);
        }

        public LayerFreePrimitivesValueViewModel FreePrimitives { get; }

        public bool IsSelected
        {
            get => manager.GetLayerIndex(Model) >= 0;
            set
            {
                if (value == IsSelected)
                    return;
                if (value)
                    manager.AddLayerToPage(this);
                else
                    manager.RemoveLayerFromPage(this);
                RaisePropertyChanged();
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsLayerDetailsOpen
        {
            get => isLayerDetailsOpen;
            set => Set(ref isLayerDetailsOpen, value);
        }

        public Color Color
        {
            get => repository.GetPageLayerColor(Model.LayerId.ID);
            set
            {
                repository.SetPageLayerColor(Model.LayerId.ID, value);
                manager.UpdateSameModels(Model);
                manager.SendPreviewInvalidateMessage();
            }
        }

        public PageColorSet Palette => (repository as Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure.IPrintSettingsRepository)?.GetColorSet() ?? default;

        /// <summary>The layer's hot key or a click: puts the layer on the page or takes it off.</summary>
        public void Activate() => IsSelected = !IsSelected;
    }
}
