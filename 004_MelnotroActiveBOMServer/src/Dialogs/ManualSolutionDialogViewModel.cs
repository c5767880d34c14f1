/*
 * Holds the values of one hand-entered supply solution while a dialog edits them, and checks the
 * price break rows before the dialog accepts them. The scalar properties store their values
 * through the base class's Set. Rows are built by CreatePriceBreak, placed in PriceBreaks by the
 * caller, and checked together by Validate.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.BOM.Common.UI.Dialogs.Core;
using Melnotro.Controls.Wpf;

namespace Melnotro.ActiveBOM.Server.Dialogs
{
    /// <summary>
    /// Enters a manual supply solution by hand: manufacturer and part number, supplier and its part
    /// number, description, stock, currency and price breaks.
    /// </summary>
    public class ManualSolutionDialogViewModel : DialogViewModelBase
    {
        private string currency;
        private string manufacturerName;
        private string manufacturerPartNo;
        private string supplierName;
        private string supplierPartNo;
        private string description;
        private int availableQuantity;

        public ManualSolutionDialogViewModel(string title)
        {
            Title = title;
        }

        /// <summary>
        /// Get-only, so the title passed to the constructor is fixed for the life of the dialog.
        /// </summary>
        public override string Title { get; }

        /// <summary>
        /// Both collections are read-only references, so callers fill or clear the existing
        /// instances instead of replacing them.
        /// </summary>
        public ObservableCollectionEx<string> AvailableCurrencies { get; } = new ObservableCollectionEx<string>();

        public ObservableCollectionEx<PriceBreak> PriceBreaks { get; } = new ObservableCollectionEx<PriceBreak>();

        public string Currency { get => currency; set => Set(ref currency, value); }
        public string ManufacturerName { get => manufacturerName; set => Set(ref manufacturerName, value); }
        public string ManufacturerPartNo { get => manufacturerPartNo; set => Set(ref manufacturerPartNo, value); }
        public string SupplierName { get => supplierName; set => Set(ref supplierName, value); }
        public string SupplierPartNo { get => supplierPartNo; set => Set(ref supplierPartNo, value); }
        public string Description { get => description; set => Set(ref description, value); }
        public int AvailableQuantity { get => availableQuantity; set => Set(ref availableQuantity, value); }

        /// <summary>
        /// Only builds the row. The caller must add it to PriceBreaks before Validate can see it.
        /// </summary>
        public PriceBreak CreatePriceBreak(int quantity, double price, string location) =>
            new PriceBreak { Quantity = quantity, Price = price, Location = location };

        /// <summary>
        /// A price break needs a positive quantity and a price of zero or more, each quantity once.
        /// </summary>
        protected override bool Validate(out string failReason)
        {
            // The IsNaN test is needed because NaN < 0 is false, so a NaN price would otherwise
            // pass. Example: rows (0, 1.5) or (10, -1) fail here.
            if (PriceBreaks.Any(pb => pb.Quantity <= 0 || double.IsNaN(pb.Price) || pb.Price < 0))
            {
                failReason = "Each price break needs a positive quantity and a price.";
                return false;
            }
            // Runs only when every row passed the first check, so the first failing rule supplies
            // the message. Example: quantities 10, 100, 10 give a group of 10 with count 2, so the
            // check fails. An empty list passes both checks.
            if (PriceBreaks.GroupBy(pb => pb.Quantity).Any(g => g.Count() > 1))
            {
                failReason = "Each price break quantity may be entered once.";
                return false;
            }
            failReason = null;
            return true;
        }

        /// <summary>
        /// A price break: from the quantity on, the unit price (at a location).
        /// </summary>
        public class PriceBreak : NotifyPropertyChangedBase
        {
            private int quantity;
            private double price;
            private string location;

            /// <summary>
            /// Rows stay editable after they are added, so the rules hold only as of the last
            /// Validate call.
            /// </summary>
            public int Quantity { get => quantity; set => Set(ref quantity, value); }
            public double Price { get => price; set => Set(ref price, value); }
            public string Location { get => location; set => Set(ref location, value); }
        }
    }
}
