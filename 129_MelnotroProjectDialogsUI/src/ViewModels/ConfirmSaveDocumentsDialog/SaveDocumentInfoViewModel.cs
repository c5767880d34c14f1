using System.IO;
using Melnotro.Controls.Wpf;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ConfirmSaveDocumentsDialog
{
    /// <summary>
    /// A modified document the user decides about before the project is transferred: its name and
    /// kind and what is done with it (the decision is handed back to the host's document info).
    /// </summary>
    public class SaveDocumentInfoViewModel : NotifyPropertyChangedBase
    {
        private readonly ISaveDocumentInfo documentInfo;

        public SaveDocumentInfoViewModel(ISaveDocumentInfo documentInfo, bool canSaveToServer)
        {
            this.documentInfo = documentInfo;
            CanSaveToServer = canSaveToServer;
        }

        public string FileName => documentInfo.GetFileName();

        public string Name => Path.GetFileName(FileName);

        public TSaveDocumentKind Kind => documentInfo.GetKind();

        public bool IsManaged => documentInfo.GetIsManaged();

        /// <summary>Whether saving to the server is offered for it.</summary>
        public bool CanSaveToServer { get; }

        public TSaveDocumentDecision Decision
        {
            get => documentInfo.GetDecision();
            set
            {
                if (documentInfo.GetDecision() == value)
                    return;
                documentInfo.SetDecision(value);
                OnPropertyChanged();
            }
        }
    }
}
