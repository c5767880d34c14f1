/*
 * Provides an IDocumentService, exported through MEF, that reports no open documents, projects,
 * board areas or enclosures. Its two suspension flags hold state and raise PropertyChanged only
 * when the value actually changes. The Raise methods forward to their events, so other code can
 * broadcast selection requests, document switches and enclosure updates through this service. Most
 * other members return fixed empty or false results, or do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;

using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Platform.Properties;

using PCB;

namespace Melnotro.Designer.Mechatronic.Platform
{
    [Export(typeof(IDocumentService))]
    class PlatformDocumentService : IDocumentService, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool documentNotificationsSuspended;
        public bool DocumentNotificationsSuspended
        {
            get => documentNotificationsSuspended;
            set
            {
                // Assigning the current value is ignored, so listeners are not notified twice for
                // the same state.
                if (documentNotificationsSuspended == value)
                {
                    return;
                }

                documentNotificationsSuspended = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DocumentNotificationsSuspended)));
            }
        }

        private bool activeDocNotificationSuspended;
        public bool ActiveDocNotificationSuspended
        {
            get => activeDocNotificationSuspended;
            set
            {
                // This uses the same guard as DocumentNotificationsSuspended: an unchanged value
                // raises no PropertyChanged.
                if (activeDocNotificationSuspended == value)
                {
                    return;
                }

                activeDocNotificationSuspended = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ActiveDocNotificationSuspended)));
            }
        }

        public bool IsCurrentDeviceEnclosure(EnclosureBody enclosure)
        {
            // Every enclosure is reported as not belonging to the current device.
            return false;
        }

        public DocumentProjectData ActiveProjectContext { get; set; }

        public List<EnclosureBody> EnclosureModels { get; set; }

        public event EventHandler<BoardObject> RequestBoardObjectSelection;

        public void RaiseRequestBoardObjectSelection(BoardObject boardObject)
        {
            // Handlers run synchronously on the caller's thread; with no subscribers nothing
            // happens.
            RequestBoardObjectSelection?.Invoke(this, boardObject);
        }

        public event EventHandler<String> CurrentDocumentChanged;

        public event EventHandler<String> EnclosureModelsUpdated;

        public void RaiseEnclosureModelsUpdated(String document)
        {
            EnclosureModelsUpdated?.Invoke(this, document);
        }

        /// <summary>
        /// The flag is ignored, and each call returns a new empty list.
        /// </summary>
        public List<BoardArea> GetBoardAreas(bool includePotentialKeppouts)
        {
            return new List<BoardArea>();
        }

        public void UpdateBoardAreas(List<BoardArea> keepouts)
        {
        }

        public void RemoveBoardAreas(List<BoardArea> keepouts)
        {
        }

        public void SelectObject(BoardObject objectToSelect)
        {

        }

        public string ActiveProjectVariantName
        {
            // Reads always give the empty string, and the setter below discards whatever is
            // assigned.
            get { return ""; }
            set
            {

            }
        }

        public bool IsMultiRegionBoardOpened { get { return false; } }

        public bool SupportsCommandBar { get { return false; } }

        public void UpdateView(ProjectData project)
        {

        }

        /// <summary>
        /// Both flags are ignored, and a new empty list is returned.
        /// </summary>
        public List<DocumentProjectData> GetAvailableProjects(Boolean forceGetCurrentActiveDocument = false, Boolean onlyMBA = false)
        {
            return new List<DocumentProjectData>();
        }

        /// <summary>
        /// Calls through the interface land here and forward with onlyMBA left false, which the
        /// public overload ignores anyway.
        /// </summary>
        List<DocumentProjectData> IDocumentService.GetAvailableProjects(bool forceGetCurrentActiveDocument) => GetAvailableProjects(forceGetCurrentActiveDocument);

        public bool HasAssemblyDocumentOpened => false;

        /// <summary>
        /// This is one of the few plain settable members; the service itself never reads it.
        /// </summary>
        public string ActiveMultiboardProjectId { get; set; }

        public void RaiseCurrentDocumentChanged(String document)
        {
            CurrentDocumentChanged?.Invoke(this, document);
        }

        public void AddEnclosureCommandExecute(bool silent = false)
        {

        }

        public void SelectEnclosure(List<EnclosureBody> enclosures)
        {

        }
    }
}
