/*
 * Holds the inputs for adding item instances: a designator prefix, a separator and a quantity that
 * starts at 1. IsOk reports whether the quantity is positive and the prefix has text.
 */
namespace Melnotro.ActiveBOM.Server.Dialogs
{
    using System;
    using BOM.Common.UI.Dialogs.Core;

    public class AddItemInstanceCommandParametersDialogViewModel : DialogViewModelBase
    {
        public override string Title { get; } = "Add to BOM Components";     

        public string DesignatorPrefix
        {
            get => this.designatorPrefix;
            set
            {
                // The setter throws on null, empty or whitespace-only input, so a blank prefix is
                // never stored and the old value stays.
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ArgumentOutOfRangeException(nameof(value), "Value cannot be empty");
                }

                this.Set(ref this.designatorPrefix, value);
            }
        }

        public string Separator { get; set; }

        public int Quanitity { get; set; } = 1;

        public bool IsOk => this.Quanitity > 0 && !string.IsNullOrWhiteSpace(this.DesignatorPrefix);

        private string designatorPrefix;
    }
}
