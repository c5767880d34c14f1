/*
 * Holds an editable list of supplier links for a view to bind to, with one row per supply item of
 * each manufacturer part. Create builds the list from parts. AddParts appends rows for newly given
 * parts and skips rows that are already present, matched by part data and supplier part.
 * ReorderItems and DeleteSelectedItem edit the same collection in place. Items must have been set,
 * through Create, before any editing method runs, because each one dereferences it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using DevExpress.Data.Extensions;

namespace Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels;

public class SupplierLinksViewModel : NotifyPropertyChangedBase
{
    /// <summary>
    /// Stateless, so a single shared instance serves every AddParts call.
    /// </summary>
    private static readonly SupplierLinksComparer ItemsComparer = new SupplierLinksComparer();
    private bool isLoading;
    private bool isSelectable;
    private ManufacturerSupplierLinkViewModel selectedItem;
    private ObservableCollectionEx<ManufacturerSupplierLinkViewModel> items;

    public bool IsLoading
    {
        get => this.isLoading;
        set => Set(ref this.isLoading, value);
    }

    public bool IsSelectable
    {
        get => this.isSelectable;
        set => Set(ref this.isSelectable, value);
    }

    public ManufacturerSupplierLinkViewModel SelectedItem
    {
        get => this.selectedItem;
        set => Set(ref this.selectedItem, value);
    }

    public ObservableCollectionEx<ManufacturerSupplierLinkViewModel> Items
    {
        get => this.items;
        protected set => Set(ref this.items, value);
    }

    public static SupplierLinksViewModel Create(IEnumerable<ManufacturerPart> manufacturerParts)
    {
        var items = new ObservableCollectionEx<ManufacturerSupplierLinkViewModel>(CreateItems(manufacturerParts));

        return new SupplierLinksViewModel
        {
            Items = items
        };
    }

    /// <summary>
    /// Moves the source row to the position of the destination row, with both found by reference.
    /// The approach is to insert a second copy of the source first and then remove the original
    /// copy.
    /// </summary>
    public void ReorderItems(object source, object destination)
    {
        var sourceIndex = Items.FindIndex(item => item == source);
        var destinationIndex = Items.FindIndex(item => item == destination);

        // Moving forward, for example A (index 0) onto C (index 2) in [A,B,C,D]: inserting at
        // index 3 gives [A,B,C,A,D], and removing index 0 gives [B,C,A,D]. The insert lands after
        // the original, so sourceIndex still points at it.
        if (sourceIndex < destinationIndex)
        {
            using (Items.DeclareSuppressChangeEventsBlock())
            {
                this.Items.Insert(destinationIndex + 1, (ManufacturerSupplierLinkViewModel)source);
                this.Items.RemoveAt(sourceIndex);
            }
        }
        else
        {
            // Moving backward, for example D (index 3) onto B (index 1): inserting at index 1
            // shifts the original to index 4, giving [A,D,B,C,D], and removing index 4 gives
            // [A,D,B,C]. When both indexes are equal, the net effect is no change.
            var removeIndex = sourceIndex + 1;
            if (Items.Count + 1 > removeIndex)
            {
                this.Items.Insert(destinationIndex, (ManufacturerSupplierLinkViewModel)source);
                this.Items.RemoveAt(removeIndex);
            }
        }
    }

    public virtual void Reset()
    {
        // Writes the field directly rather than going through Items, so Set is not called for this
        // change.
        this.items = null;
    }

    public void AddParts(IEnumerable<ManufacturerPart> manufacturerParts)
    {
        var newItems = CreateItems(manufacturerParts);
        // Except also removes duplicates within newItems, so a part and supplier part pair given
        // twice is added once. Rows with null part data or a null supplier part never compare
        // equal, so they are always added.
        var itemsToAdd = newItems.Except(Items, ItemsComparer).ToList();
        if (itemsToAdd.Count > 0)
        {
            Items.AddRange(itemsToAdd);
        }
    }

    public void DeleteSelectedItem()
    {
        // After a removal, SelectedItem still holds the removed row.
        if (this.selectedItem != null && Items.Contains(this.selectedItem))
        {
            Items.Remove(this.selectedItem);
        }
    }

    /// <summary>
    /// Evaluated lazily. Each part is wrapped by ManufacturerPartViewModel.Create and expanded into
    /// one link per entry of its SupplyItems, so a part with no supply items adds no rows.
    /// </summary>
    protected static IEnumerable<ManufacturerSupplierLinkViewModel> CreateItems(IEnumerable<ManufacturerPart> parts)
    {
        var viewModels = Convert(parts);
        return viewModels.SelectMany(part => part.SupplyItems.Select(item => new ManufacturerSupplierLinkViewModel(part, item)));
    }

    private static IEnumerable<ManufacturerPartViewModel> Convert(IEnumerable<ManufacturerPart> manufacturerParts)
    {
        return manufacturerParts.Select(ManufacturerPartViewModel.Create);
    }

    private class SupplierLinksComparer : IEqualityComparer<ManufacturerSupplierLinkViewModel>
    {
        public bool Equals(ManufacturerSupplierLinkViewModel? x, ManufacturerSupplierLinkViewModel? y)
        {
            // Any missing part data or supplier part makes the pair unequal, even for the same
            // instance. ReferenceEquals below therefore applies only when both sides are complete.
            if (x?.Part?.Data == null)
            {
                return false;
            }

            if (y?.Part?.Data == null)
            {
                return false;
            }

            if (x.SupplyItem?.Presentation?.SupplierPart == null)
            {
                return false;
            }

            if (y.SupplyItem?.Presentation?.SupplierPart == null)
            {
                return false;
            }

            // ReSharper disable once MergeConditionalExpression
            return ReferenceEquals(x, y) || x.Part.Data.Equals(y.Part.Data) && x.SupplyItem.Presentation.SupplierPart.Equals(y.SupplyItem.Presentation.SupplierPart);
        }

        public int GetHashCode(ManufacturerSupplierLinkViewModel obj)
        {
            // Because * binds tighter than ^, this computes (partHash * 397) XOR supplierHash,
            // with a missing value counting as 0. Pairs that Equals treats as equal always get the
            // same hash.
            return (obj.Part?.Data == null ? 0 : obj.Part.Data.GetHashCode()) * 397 ^
                (obj.SupplyItem?.Presentation?.SupplierPart == null ? 0 : obj.SupplyItem.Presentation.SupplierPart.GetHashCode());
        }
    }
}
