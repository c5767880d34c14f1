/*
 * Shows a modal font-substitution dialog over a view model built from the unavailable and
 * available font lists. It returns the chosen replacements together with the apply-to-all flag.
 */
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.FontsSubstitutionDialog.ViewModels;

namespace Melnotro.PCB.Dialogs.FontsSubstitutionDialog.Views
{
    public partial class FontsSubstitutionView
    {
        /// <summary>
        /// The constructor has no access modifier, so it is private and ShowDialog is the only way
        /// to create the window.
        /// </summary>
        FontsSubstitutionView()
        {
            InitializeComponent();
        }

        public static Dictionary<string, string> ShowDialog(IEnumerable<string> unavailableFonts, IEnumerable<string> availableFonts, out bool applyToAll)
        {
            var view = new FontsSubstitutionView();
            var viewModel = new FontsSubstitutionViewModel(unavailableFonts, availableFonts);
            view.DataContext = viewModel;
            var dialogResult = view.ShowDialog();

            // applyToAll is read before the result is checked, so callers get the flag even on
            // cancel. Only a true result yields the dictionary; false or null returns null.
            applyToAll = viewModel.IsReplaceForAll;

            if (dialogResult == true)
            {
                return viewModel.GetSubstitutionFonts();
            }

            return null;
        }

        protected override void OnSourceInitialized(System.EventArgs e)
        {
            base.OnSourceInitialized(e);
            this.CenterWindowOnMouseScreen();
        }
    }
}
