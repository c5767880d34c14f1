/*
 * Shows a task dialog announcing that Content Vault models have moved to the Manufacturer Part
 * Search panel, then acts on the result. A Button2 result opens that panel, a Button3 result
 * starts the help link, and any other result does nothing.
 */
using System.Collections.Generic;
using Melnotro.Edp.PartSearch.Interfaces;
using DXP;

namespace VaultExplorer.Wpf.Dialogs
{
    /// <summary>
    /// Promotion dialog in search for new Model Search
    /// </summary>
    internal static class PartSearchPromotionDialog
    {
        private const string PartSearchHelpLink = "https://docs.example/part-search-panel";

        /// <summary>
        /// Show the dialog
        /// </summary>
        public static void Show()
        {
            var title = "Content Vault replaced with Manufacturer Part Search";
            var message = "In order to enhance your experience, increase performance and most importantly improve search and usage capabilities, Content Vault models are now part of the Manufacturer Part Search panel.";
            
            // Each entry puts a caption and a second descriptive line in one string, split by \n.
            var  showButtons = new List<string>
            {
                $"Proceed with Search\nOpen the Manufacturer Part Search panel",
                $"Learn More\nVisit documentation about the Manufacturer Part Search panel"
            };

            var result = DXP.Utils.RunTaskDialog(title, message, showButtons, TaskDialogIcon.Error, false);
            
            if (result == TaskDialogResult.Button2)
            {
                // The search string passed here is empty, and the return skips the documentation
                // check.
                PartSearchEntry.Instance.ShowSearchPanel("");
                return;
            }
            
            // Open Documentation
            if (result == TaskDialogResult.Button3)
            {
                ProcessHelper.SafeStartProcess(PartSearchHelpLink);
            }
        }
    }
}
