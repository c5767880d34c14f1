using System;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.Controls.Wpf;

namespace Melnotro.ActiveBOM.Server.Dialogs
{
    /// <summary>
    /// An instance of a custom BOM line in the change / remove dialog: its designator and quantity,
    /// marked for removal or restored; nothing reaches the catalog item until Apply.
    /// </summary>
    public class CustomComponentItem : NotifyPropertyChangedBase
    {
        private readonly EditCustomComponentDialogViewModel owner;
        private bool removed;
        private string error;

        public CustomComponentItem(EditCustomComponentDialogViewModel owner, IActiveBomCatalogItemInstance instance)
        {
            this.owner = owner;
            Instance = instance;
        }

        public IActiveBomCatalogItemInstance Instance { get; }

        public string Designator => Instance.PhysicalDesignator;

        public int Quantity => Instance.Quantity;

        public bool Removed
        {
            get => removed;
            private set
            {
                if (!Set(ref removed, value))
                    return;
                // Another row's duplicate may be gone or back.
                foreach (var item in owner.Items)
                    item.UpdateErrors();
            }
        }

        /// <summary>
        /// Why the instance cannot stay as it is (no designator, or one another kept row has too);
        /// null when it can, or when it is removed.
        /// </summary>
        public string Error
        {
            get => error;
            private set => Set(ref error, value);
        }

        public void Remove() => Removed = true;

        public void Restore() => Removed = false;

        public void UpdateErrors()
        {
            if (Removed)
                Error = null;
            else if (string.IsNullOrWhiteSpace(Designator))
                Error = "The component has no designator.";
            else if (owner.Items.Any(item => item != this && !item.Removed
                         && string.Equals(item.Designator, Designator, StringComparison.OrdinalIgnoreCase)))
                Error = $"Designator {Designator} is used more than once.";
            else
                Error = null;
        }

        /// <summary>
        /// Takes a removed instance out of its catalog item.
        /// </summary>
        public void Apply()
        {
            if (Removed)
                Instance.CatalogItem.ItemInstances.Remove(Instance);
        }
    }
}
