/*
 * Defines the main panel view model. It moves between screens, synchronously or asynchronously,
 * with optional parameters. It refreshes the connection state, optionally with a revision, and
 * resets comparison state. It sets or reports the board path, forwards refresh, view, layer, key
 * and document-saved events, and brackets long work with BeginProcess and EndProcess, which
 * IsInProcess reports.
 */
using System.Threading.Tasks;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Models.Parameters;

namespace CollaborativeEditing.Interfaces.ViewModels
{
    public interface ICollaborativeEditingViewModel
    {
        /// <summary>
        /// The state parameter defaults to null, so a screen can be entered with no source
        /// parameters.
        /// </summary>
        void MoveToState(ViewKind viewKind, BaseStateParameters state = null);

        Task MoveToStateAsync(ViewKind viewKind, BaseStateParameters state = null);

        void UpdateConnectionState(VCS.IRevisionInfo revision = null);

        void ResetComparisionState();

        void SetSourceBoard(string sourcePath);

        string GetBoardPath();

        void UpdateRefreshAvailable(string documentPath, bool localModification);

        void SetViewConfigIs3D(bool value);

        void SetShowAllOrOnlyWithCurrentLayer();

        void Reset();

        void ClosePopup();

        void ProcessKeyDown(int key);

        void ProcessKeyUp(int key);

        bool IsInProcess();

        void BeginProcess();

        void EndProcess();

        void ProcessDocumentSaved();
    }
}
