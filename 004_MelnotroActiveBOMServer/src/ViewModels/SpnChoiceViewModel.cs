using Melnotro.SupplyChain.Views;
using Melnotro.GarneZa.Server.ViewModels;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
    /// <summary>
    /// One supplier part number a supplier row can show; choosing it makes it the row's shown
    /// choice.
    /// </summary>
    public abstract class SpnChoiceViewModel
    {
        public abstract string SupplierPartNo { get; }
        public abstract string UnitPriceText { get; }
        public abstract int AvailableQuantity { get; }
        public abstract bool IsChosen { get; }

        public abstract void Choose();

        public override string ToString() => SupplierPartNo;
    }

    /// <summary>
    /// A supplier part number of a row whose choices are of type TPartChoice: its values read
    /// through the row.
    /// </summary>
    public class SpnChoiceViewModel<TPartChoice> : SpnChoiceViewModel
    {
        private readonly SupplySolutionItemViewModelBase<TPartChoice> owner;

        public SpnChoiceViewModel(TPartChoice partChoice, SupplySolutionItemViewModelBase<TPartChoice> owner)
        {
            PartChoice = partChoice;
            this.owner = owner;
        }

        public TPartChoice PartChoice { get; }

        public override string SupplierPartNo => owner.GetSupplierPartNo(PartChoice);

        public override string UnitPriceText =>
            owner.GetUnitPrice(PartChoice).FormatWithCurrencySign(owner.GetPricesCurrency(PartChoice));

        public override int AvailableQuantity => owner.GetAvailableQuantity(PartChoice);

        public override bool IsChosen => Equals(owner.Choosen, PartChoice);

        public override void Choose() => owner.Choosen = PartChoice;
    }
}
