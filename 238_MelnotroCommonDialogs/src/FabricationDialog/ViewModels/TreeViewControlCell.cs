/*
 * Holds the state of one tree view cell: flags for first cell, last cell and updating, plus a raw,
 * a bound and a displayed value, each stored through the base class's Set.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.Common.Dialogs.FabricationDialog.ViewModels
{
    public class TreeViewControlCell : NotifyPropertyChangedBase
    {
        private bool isLastCell;
        private object valueField;
        private object bindValue;
        private object displayValue;
        private bool isFirstCell;
        private bool isUpdating;

        public bool IsLastCell
        {
            get => isLastCell;
            set => Set(ref isLastCell, value);
        }

        public bool IsUpdating
        {
            get => isUpdating;
            set => Set(ref isUpdating, value);
        }

        public bool IsFirstCell
        {
            get => isFirstCell;
            set => Set(ref isFirstCell, value);
        }

        public object Value
        {
            get => valueField;
            set => Set(ref valueField, value);
        }
        public object BindValue
        {
            get => bindValue;
            set => Set(ref bindValue, value);
        }
        public object DisplayValue
        {
            // With no display value assigned, the raw Value is shown. For example, Value 5 with
            // DisplayValue null reads 5, and setting DisplayValue back to null restores that
            // fallback.
            get => displayValue ?? valueField;
            set => Set(ref displayValue, value);
        }
    }
}
