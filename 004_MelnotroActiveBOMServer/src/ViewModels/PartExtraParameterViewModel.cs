/*
 * Wraps one extra part parameter for display, passing its string value through and building view
 * models for its document references only when the populate command runs. The reference list
 * starts empty, so nothing is converted until the command executes, and the list is replaced
 * rather than edited.
 */
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.BOM.PartExtraData;
using Melnotro.Controls.Wpf;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
    public class PartExtraParameterViewModel : ViewModelBase
    {
        private readonly IPartExtraParameter partExtraParameter;

        public string StringValue => partExtraParameter.StringValue;

        public List<DocumentReferenceViewModel> DocumentReferences { get; set; }
        public ICommand PopulateDocumentReferencesCommand { get; }

        public PartExtraParameterViewModel(IPartExtraParameter partExtraParameter)
        {
            this.partExtraParameter = partExtraParameter;

            DocumentReferences = new List<DocumentReferenceViewModel>();

            PopulateDocumentReferencesCommand = new SimpleCommand(PopulateDocumentReferences);
        }

        private void PopulateDocumentReferences()
        {
            // Only counts are compared, so a list already built with the same number of entries is
            // kept as is; when the source has no list, the lifted comparison of 0 with null is
            // unequal, so an empty list is rebuilt and announced on every run.
            if (DocumentReferences?.Count != partExtraParameter.DocumentReferences?.Count)
            {
                DocumentReferences = partExtraParameter.DocumentReferences?.Select(
                     docReference => new DocumentReferenceViewModel(docReference.Type, docReference.Url, docReference.FileType, docReference.Primary)).ToList() ?? new List<DocumentReferenceViewModel>();
                // A plain List raises no change events, so bindings only see the new instance
                // through this notification.
                RaisePropertyChanged(nameof(DocumentReferences));
            }
        }
    }
}
