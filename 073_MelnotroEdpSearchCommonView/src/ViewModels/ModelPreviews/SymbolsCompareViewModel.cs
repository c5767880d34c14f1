/*
 * Compares two symbol previews after both finish loading; the comparison starts from the
 * constructor and is not awaited. When both are managed, they are compared by Guid; otherwise by
 * name and description. AreDifferent starts false and stays false if either load throws, because
 * the exception is swallowed.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews
{
    public class SymbolsCompareViewModel : NotifyPropertyChangedBase
    {
        private bool areDifferent;

        public SymbolsCompareViewModel(SymbolPreviewViewModel symbol1, SymbolPreviewViewModel symbol2)
        {
            Symbol1 = symbol1 ?? throw new ArgumentNullException(nameof(symbol1));
            Symbol2 = symbol2 ?? throw new ArgumentNullException(nameof(symbol2));
            BeginCompare();
        }

        public SymbolPreviewViewModel Symbol1 { get; }
        public SymbolPreviewViewModel Symbol2 { get; }

        public bool AreDifferent { get => areDifferent; set => Set(ref areDifferent, value); }

        private async void BeginCompare()
        {
            try
            {
                // Both previews load concurrently; ConfigureAwait(true) runs Compare on the
                // captured context.
                await Task.WhenAll(Symbol1.ShowAsync(), Symbol2.ShowAsync()).ConfigureAwait(true);
                Compare();
            }
            catch (Exception)
            {
            }
        }

        private void Compare()
        {
            // A pair with only one managed preview falls to the name and description test.
            if (Symbol1.IsManaged && Symbol2.IsManaged)
            {
                AreDifferent = !string.Equals(Symbol1.Guid, Symbol2.Guid, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                // Despite its name, namesEqual is true when the names differ. "R1" and "r1" count
                // as equal under the ordinal case-insensitive test.
                var namesEqual = !string.Equals(Symbol1.Name, Symbol2.Name, StringComparison.OrdinalIgnoreCase);
                var descriptionEqual = !string.Equals(Symbol1.Description, Symbol2.Description, StringComparison.OrdinalIgnoreCase);
                AreDifferent = namesEqual || descriptionEqual;
            }
        }
    }
}
