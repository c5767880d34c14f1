/*
 * Connects collaboration code to the host's open documents. It reads, updates and removes board
 * areas, selects board objects and enclosures, and lists available projects. It raises events when
 * the current document or the enclosure models change. As an INotifyPropertyChanged, its property
 * changes can be observed by bound views. The two Suspended flags are settable switches for
 * document and active-document notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public interface IDocumentService : INotifyPropertyChanged
    {
        bool DocumentNotificationsSuspended { get; set; }
        bool ActiveDocNotificationSuspended { get; set; }


        #region keepouts

        List<BoardArea> GetBoardAreas(bool includePotentialKeppouts);
        void UpdateBoardAreas(List<BoardArea> keepouts);
        void RemoveBoardAreas(List<BoardArea> keepouts);
        string ActiveProjectVariantName { get; set; }

        #endregion


        void SelectObject(BoardObject objectToSelect);
        void UpdateView(ProjectData project);

        bool IsMultiRegionBoardOpened { get; }

        bool SupportsCommandBar { get; }

        /// <summary>
        /// Fires when UI wants to provide explicitly user request for the Board Object selection change.
        /// </summary>
        event EventHandler<BoardObject> RequestBoardObjectSelection;

        /// <summary>
        /// Fires the event with provided BoardObject to respect its selection.
        /// </summary>
        /// <param name="boardObject"></param>
        void RaiseRequestBoardObjectSelection(BoardObject boardObject);
        /// <summary>
        /// The string argument names the document, matching the string payload that
        /// EnclosureModelsUpdated carries.
        /// </summary>
        void RaiseEnclosureModelsUpdated(string document);

        /// <summary>
        /// forceGetCurrentActiveDocument defaults to false, so a plain call passes false.
        /// </summary>
        List<DocumentProjectData> GetAvailableProjects(bool forceGetCurrentActiveDocument = false);

        DocumentProjectData ActiveProjectContext { get; set; }

        event EventHandler<string> CurrentDocumentChanged;

        List<EnclosureBody> EnclosureModels { get; set; }

        event EventHandler<string> EnclosureModelsUpdated;

        void AddEnclosureCommandExecute(bool silent = false);

        void SelectEnclosure(List<EnclosureBody> enclosures);

        bool IsCurrentDeviceEnclosure(EnclosureBody enclosure);

        bool HasAssemblyDocumentOpened { get; }

        string ActiveMultiboardProjectId { get; set; }
    }
}
