/*
 * Shows errors to the user in an error message box, either a single exception through
 * GetErrorMessage or many exceptions joined into one message.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.View.Utils;

namespace Melnotro.Edp.PartSearch.Views.Common.Infrastructure
{
    public static class ExceptionHelper
    {
        public static void ShowException(this System.Exception ex)
        {
            MessageBox.ShowError(ex.GetErrorMessage(), "Error");
        }

        public static void ShowExceptions(IReadOnlyCollection<System.Exception> exceptions)
        {
            // Only each exception's Message is used, one per line. An empty collection shows an
            // empty message.
            var providerExceptions = string.Join(System.Environment.NewLine,
                exceptions.Select(ex => ex.Message));

            MessageBox.ShowError(providerExceptions, "Error");
        }
    }
}
