using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;
using Melnotro.Controls.Wpf;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
    /// <summary>
    /// One line of the BOM document: a component of the BOM's schema (a group of components for a
    /// grouped line), its catalog item, its parameters' values and its child lines.
    /// </summary>
    public class BomItem : NotifyPropertyChangedBase
    {
        private readonly List<BomItem> children = new List<BomItem>();

        public BomItem(BillOfMaterials bom, IBomComponent component)
        {
            Bom = bom;
            Component = component;
            Parameters = new ParameterValues(component);
        }

        public BillOfMaterials Bom { get; }

        public IBomComponent Component { get; }

        public IActiveBomCatalogItem CatalogItem => Component.CatalogItem.AsActiveBom();

        /// <summary>
        /// The values of the line's parameters by name (none for a parameter it lacks).
        /// </summary>
        public ParameterValues Parameters { get; }

        public BomItem Parent { get; private set; }

        public IReadOnlyList<BomItem> Children => children;

        /// <summary>
        /// The line's place among the BOM's lines, from 1; a child line shows its parent's.
        /// </summary>
        public int LineNumber => Parent?.LineNumber ?? Bom.Items.IndexOf(this) + 1;

        /// <summary>
        /// The components the line stands for: a group's components (and theirs), else the
        /// component itself.
        /// </summary>
        public IEnumerable<IBomComponent> ComponentsFlatten => Flatten(Component);

        private static IEnumerable<IBomComponent> Flatten(IBomComponent component) =>
            component is IBomGroup group ? group.Components.SelectMany(Flatten) : new[] { component };

        /// <summary>
        /// A line the user made (an extra, manual line), not one of the design's components.
        /// </summary>
        public bool IsCustom => CatalogItem.IsManual();

        public bool IsAlternativeItem => CatalogItem.IsAlternateItem;

        public bool IsAlternativesGroup => CatalogItem.ItemType == BomItemType.Alternatives;

        public bool IsFromVault => CatalogItem.LinkedToVault;

        public static void AssignChildParentRelations(BomItem parent, BomItem child)
        {
            child.Parent = parent;
            if (!parent.children.Contains(child))
                parent.children.Add(child);
        }

        /// <summary>
        /// The lines of the same part (same catalog id and grouping parameters), this one among
        /// them: the lines an alternatives group may take components from.
        /// </summary>
        public IEnumerable<BomItem> AlternativesGroupsRelatives() =>
            Bom.Items.Flatten().Where(item =>
                item.CatalogItem.UniqueIdOnly == CatalogItem.UniqueIdOnly
                && item.CatalogItem.SelectedParametersHash == CatalogItem.SelectedParametersHash);

        /// <summary>
        /// Removes the line's catalog item: an alternate from its main item, any other from the
        /// catalog.
        /// </summary>
        public void Remove()
        {
            var catalogItem = Component.CatalogItem;
            if (catalogItem.IsAlternateItem && catalogItem.Parent != null)
                catalogItem.Parent.AlternateItems.Remove(catalogItem);
            else
                catalogItem.Catalog.Items.Remove(catalogItem);
        }

        public event EventHandler SupplySolutionsChanged;

        /// <summary>
        /// Tells the views that the line's supply solutions (their ranks, choices) changed.
        /// </summary>
        public void NotifySupplySolutionsChanged()
        {
            SupplySolutionsChanged?.Invoke(this, EventArgs.Empty);
            OnPropertyChanged(nameof(Parameters));
        }

        public override string ToString() => Parameters["Designator"]?.ToString() ?? CatalogItem.Comment;

        /// <summary>
        /// A line's parameter values by name, as the grid's columns bind them.
        /// </summary>
        public sealed class ParameterValues
        {
            private readonly IBomComponent component;

            public ParameterValues(IBomComponent component)
            {
                this.component = component;
            }

            public object this[string name] =>
                component.Parameters.Contains(name) ? component.Parameters[name]?.Value : null;
        }
    }
}
