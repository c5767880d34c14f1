using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Server.Columns;
using Melnotro.ActiveBOM.Server.Comments;
using Melnotro.Controls.Wpf;
using RT_ComponentSearch;
using Rt_Comments.Interfaces;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
    /// <summary>
    /// The BOM document's grid: its rows (one per BOM line, children under their line) rebuilt
    /// when the BOM changes, its columns, the selected rows, the related managed BOMs, and the
    /// comments of its rows.
    /// </summary>
    public class BomViewModel : NotifyPropertyChangedBase, ICommentsController
    {
        private IReadOnlyList<BomItem> selectedItems = new List<BomItem>();

        public BomViewModel(BillOfMaterials bom)
        {
            Bom = bom;
            Items = new ObservableCollectionEx<BomItemViewModel>();
            Columns = new BomColumnsSetup(this);
            RelatedBomManager = new RelatedBomManagerViewModel(bom.Manager, bom.Project, bom.Totals,
                (catalogItems, _) => SetSelection(Bom.Items.Flatten()
                    .Where(item => catalogItems?.Contains(item.CatalogItem) == true).ToArray()));
            Bom.Changed += (_, _) => UpdateItems();
            UpdateItems();
        }

        public BillOfMaterials Bom { get; }

        public BomColumnsSetup Columns { get; }

        public ObservableCollectionEx<BomItemViewModel> Items { get; }

        public RelatedBomManagerViewModel RelatedBomManager { get; }

        /// <summary>
        /// A BOM shown without a document of its own (nothing in it may be edited).
        /// </summary>
        public bool VirtualDocumentMode { get; set; }

        public IReadOnlyList<BomItem> SelectedItems => selectedItems;

        public event EventHandler SelectionChanged;

        private void UpdateItems()
        {
            var previous = selectedItems;
            using (Items.DeclareSuppressChangeEventsBlock())
            {
                Items.Clear();
                Items.AddRange(Bom.Items.Select(item => new BomItemViewModel(item)));
            }
            // Lines are made anew with the BOM: the selection follows them by their catalog item.
            SetSelection(Items.ActualFlatten().Select(row => row.BomItem)
                .Where(item => previous.Any(p => ReferenceEquals(p.CatalogItem, item.CatalogItem))).ToArray());
        }

        public void SetSelection(BomItem[] items)
        {
            selectedItems = items;
            OnPropertyChanged(nameof(SelectedItems));
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A vault item added by hand as a new line.
        /// </summary>
        public BomItem AddNewCustomVaultItem(string vaultGuid, string itemGuid, string revisionGuid) =>
            Bom.AddNewVaultItem(vaultGuid, itemGuid, revisionGuid);

        /// <summary>
        /// Adds each managed component as an alternate of the line and hands on its catalog item.
        /// </summary>
        public void AddAlternativeItem(BomItem parentItem, List<ManagedComponentIdentifier> components,
            Action<ManagedComponentIdentifier, IActiveBomCatalogItem> onAddAlternateItem)
        {
            using (Bom.Changing.BeginEnd())
            {
                foreach (var component in components)
                {
                    Bom.AddAlternateItem(parentItem, component.VaultGUID, component.ItemGUID, component.RevisionGUID);
                    var catalogItem = Bom.GetFirstMatchingAlternateItem(component.ItemGUID, component.RevisionGUID);
                    onAddAlternateItem?.Invoke(component, catalogItem?.AsActiveBom());
                }
            }
        }

        #region ICommentsController

        public ICommentService CommentService => Bom.Comments.CommentService;

        public bool ShowCommentsOnDocument => Bom.Comments.ShowCommentsOnDocument;

        public void ShowCommentsOnDocumentTemporary() => Bom.Comments.ShowCommentsOnDocumentTemporary();

        public bool GetIsCommentingEnabled() => Bom.Comments.GetIsCommentingEnabled();

        /// <summary>
        /// The row of the line the thread was made on.
        /// </summary>
        public bool TryGetCommentedEntry(ICommentThread commentThread, out ICommentedEntry commentedEntry)
        {
            commentedEntry = null;
            if (!Bom.Comments.TryGetCommentRow(commentThread, out var component))
                return false;
            commentedEntry = Items.ActualFlatten().FirstOrDefault(row =>
                ReferenceEquals(row.BomItem.Component, component) || row.BomItem.ComponentsFlatten.Contains(component));
            return commentedEntry != null;
        }

        #endregion
    }

    public static class BomItemViewModelExtensions
    {
        /// <summary>
        /// The rows and, depth first, the rows below them.
        /// </summary>
        public static IEnumerable<BomItemViewModel> ActualFlatten(this IEnumerable<BomItemViewModel> rows)
        {
            foreach (var row in rows)
            {
                yield return row;
                foreach (var child in row.Children.ActualFlatten())
                    yield return child;
            }
        }
    }
}
