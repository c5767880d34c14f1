/*
 * Holds a document's warning and error totals as read-only values for binding. The HasWarnings and
 * HasErrors flags are passed in separately and are not derived from the counts, so nothing here
 * keeps a flag in step with its count.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
    public class DocumentValidationResultsViewModel : NotifyPropertyChangedBase
    {
        public DocumentValidationResultsViewModel(int warningCount, bool hasWarnings, int errorCount, bool hasErrors)
        {
            this.WarningCount = warningCount;
            this.HasWarnings = hasWarnings;
            this.ErrorCount = errorCount;
            this.HasErrors = hasErrors;
        }

        public int WarningCount { get; private set; }

        public bool HasWarnings { get; private set; }

        public int ErrorCount { get; private set; }

        public bool HasErrors { get; private set; }
    }
}
