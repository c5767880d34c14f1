using System.Threading.Tasks;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces.VCS;
using CollaborativeEditing.Interfaces.ViewModels;
using CollaborativeEditing.Models.Parameters;

namespace CollaborativeEditing.ViewModels;

/// <summary>
/// The panel when no board of a project is active: nothing to compare, every request ignored.
/// </summary>
public class NoDataViewModel : ICollaborativeEditingViewModel
{
    public void MoveToState(ViewKind viewKind, BaseStateParameters state = null) { }

    public Task MoveToStateAsync(ViewKind viewKind, BaseStateParameters state = null) => Task.CompletedTask;

    public void UpdateConnectionState(IRevisionInfo revision = null) { }

    public void ResetComparisionState() { }

    public void SetSourceBoard(string sourcePath) { }

    public string GetBoardPath() => null;

    public void UpdateRefreshAvailable(string documentPath, bool localModification) { }

    public void SetViewConfigIs3D(bool value) { }

    public void SetShowAllOrOnlyWithCurrentLayer() { }

    public void Reset() { }

    public void ClosePopup() { }

    public void ProcessKeyDown(int key) { }

    public void ProcessKeyUp(int key) { }

    public bool IsInProcess() => false;

    public void BeginProcess() { }

    public void EndProcess() { }

    public void ProcessDocumentSaved() { }
}
