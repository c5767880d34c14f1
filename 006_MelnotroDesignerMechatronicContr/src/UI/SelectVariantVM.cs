using System.ComponentModel;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Contracts.UI
{
    /// <summary>
    /// The view model of the variant choice: the board's variants, the one preselected by its
    /// unique id (none where no variant has it), and whether the user confirmed a choice.
    /// </summary>
    public class SelectVariantVM : IAbstractVM
    {
        private VariantItemVM selectedVariant;

        public SelectVariantVM(BoardVariants variants, string preselectedVariantUniqueId, bool currentVariantNotValid)
        {
            Variants = (variants?.Variants ?? Enumerable.Empty<BoardVariant>()).Select(v => new VariantItemVM(v)).ToList();
            selectedVariant = Variants.FirstOrDefault(v => v.Variant.UniqueId == preselectedVariantUniqueId);
            CurrentVariantNotValid = currentVariantNotValid;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public List<VariantItemVM> Variants { get; }

        /// <summary>The variant the design had is no longer valid (the dialog says so).</summary>
        public bool CurrentVariantNotValid { get; }

        public VariantItemVM SelectedVariant
        {
            get => selectedVariant;
            set
            {
                selectedVariant = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SelectedVariant)));
            }
        }

        public bool ResultOK { get; set; }

        public bool ModalResultOK()
        {
            return ResultOK && SelectedVariant != null;
        }
    }

    /// <summary>A variant as the choice lists it.</summary>
    public class VariantItemVM
    {
        public VariantItemVM(BoardVariant variant)
        {
            Variant = variant;
        }

        public BoardVariant Variant { get; }
    }
}
