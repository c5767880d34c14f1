/*
 * Edits an alternatives group. AssignFrom fills one row per component of the BOM item's group
 * relatives, sorted by designator in natural order. Validate checks the user's choices before
 * ApplyTo writes the group name and the included components' unique ids into a catalog item. In
 * Add mode, or when the name has changed, Validate also checks for an existing equal group by
 * building a temporary catalog item with ApplyTo and comparing it with the catalog items already
 * used in the schema.
 */
namespace Melnotro.ActiveBOM.Server.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
using Melnotro.BOM.Common.UI.Converters;
    using Melnotro.BOM.Common.UI.Dialogs.Core;
    using Melnotro.BOM.Common.UI.Utils;
    using Melnotro.Controls.Wpf;
    using BOM;
    using Catalog;

    public class AlternativeGroupDialogViewModel : DialogViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// The item the dialog was opened for. Its BOM supplies the catalog factory and schema used
        /// by the duplicate-group check.
        /// </summary>
        private readonly ViewModels.BomItem bomItem;
        private readonly Mode mode;
        /// <summary>
        /// The name loaded by AssignFrom. In Edit mode, Validate compares it with the current name
        /// to decide whether the duplicate check is needed.
        /// </summary>
        private string oldName;

        public AlternativeGroupDialogViewModel(ViewModels.BomItem bomItem, Mode mode)
        {
            this.bomItem = bomItem;
            this.mode = mode;
            this.Name = "";
            this.Components = new ObservableItemsCollection<Component>();
        }

        public string Name { get; set; }

        public ObservableItemsCollection<Component> Components { get; }

        /// <summary>
        /// Only rows the user ticked as Included, mapped back to their schema components.
        /// </summary>
        public IEnumerable<BOM.Schema.IBomComponent> SelectedCompoents => this.Components.Where(c => c.Included).Select(c => c.Origin);

        public override string Title { get; } = "Edit Alternatives Group";

        public void AssignFrom(ViewModels.BomItem alternativesGroup)
        {
            this.Name = alternativesGroup.CatalogItem.AlternativeGroupName;
            this.oldName = this.Name;
            // For each relative item and each of its flattened components there is one row. A
            // component is Includable only when its item is not an alternatives group or is this
            // very group, so members of other groups are shown but locked. CurrentGroup shows the
            // other group's name, or "<no name>" when that name is blank.
            this.Components.AssignBulk(alternativesGroup.AlternativesGroupsRelatives()
                .SelectMany(
                    item => item.ComponentsFlatten,
                    (item, component) => new Component(component)
                    {
                        Included = component.IsIncludedTo(alternativesGroup.CatalogItem),
                        Includable = !item.IsAlternativesGroup || item == alternativesGroup,
                        CurrentGroup = item.IsAlternativesGroup ? item.CatalogItem.AlternativeGroupName.OrIf(string.IsNullOrWhiteSpace, "<no name>") : ""
                    })
                .OrderBy(c => c.Designator, NaturalStringComparer.Default)
            );
        }

        public void ApplyTo(IActiveBomCatalogItem catalogItem)
        {
            catalogItem.AlternativeGroupName = this.Name;
            // Each included component contributes the string value of its "UniqueId" parameter.
            catalogItem.AlternativeUniqueIds.Assign(this.SelectedCompoents.Select(c => c.Parameters["UniqueId"].StrValue));
        }

        protected override bool Validate(out string failReason)
        {
            failReason = null;
            if (string.IsNullOrEmpty(this.Name))
            {
                failReason = "Name must not be empty.";
            }
            else if (this.Components.All(c => !c.Included))
            {
                failReason = "At least one component must be included.";
            }
            else if (this.mode != Mode.Edit || !string.Equals(this.oldName, this.Name, StringComparison.InvariantCultureIgnoreCase))
            {
                if (this.IsAlternativeGroupExists(this.Name))
                {
                    failReason = $"Alternatives group '{this.Name}' is already exists.";
                }
            }

            return failReason == null;
        }

        private bool IsAlternativeGroupExists(string alternativeGroupName)
        {
            // The temporary item is built from the BOM item's catalog and existing catalog item,
            // then given this dialog's values. The real catalog item is not changed here.
            var item = this.bomItem.Bom.Manager.Catalog.Factory.CreateItem(this.bomItem.CatalogItem.Catalog, this.bomItem.CatalogItem);
            this.ApplyTo(item);
            // Distinct removes repeated catalog items before Contains. A match therefore depends
            // on how those catalog items define equality.
            return this.bomItem.Bom.Manager.Schema.Components.Select(c => c.CatalogItem.AsActiveBom()).Distinct().Contains(item);
        }

        string IDataErrorInfo.this[string columnName]
        { 
            get
            {
                // This per-field check also rejects whitespace-only names, so the binding shows an
                // error for them.
                if (columnName == nameof(this.Name))
                {
                    if (!string.IsNullOrWhiteSpace(this.Name))
                    {
                        return null;
                    }

                    return "Name must not be empty";
                }

                return null;
            }
        }

        string IDataErrorInfo.Error => null;

        public enum Mode
        {
            Add,
            Edit
        }

        /// <summary>
        /// One selectable row in the dialog. It starts excluded and takes its designator from the
        /// component's "Designator" parameter.
        /// </summary>
        public class Component : NotifyPropertyChangedBase
        {
            public BOM.Schema.IBomComponent Origin { get; }

            public Component(BOM.Schema.IBomComponent origin)
            {
                this.Origin = origin;
                this.Included = false;
                this.Designator = origin.Parameters["Designator"].StrValue;
                this.CurrentGroup = "";
            }

            public bool Included { get; set; }

            public string Designator { get; }

            public string CurrentGroup { get; set; }

            public bool Includable { get; set; }
        }
    }
}
