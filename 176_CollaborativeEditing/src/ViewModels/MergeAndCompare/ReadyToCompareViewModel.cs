/*
 * Panel for ViewKind.ReadyToCompare that can start a comparison with the server or update the
 * project from it, driving the parent view model through its states. Moving here with compare
 * parameters hands their revision to the base class and can start the comparison right away.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Helpers;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Interfaces.ViewModels;
using CollaborativeEditing.Models.Parameters;
using CollaborativeEditing.Models.VCS;
using SR = CollaborativeEditing.Resources.Resources;

namespace CollaborativeEditing.ViewModels.MergeAndCompare;

internal class ReadyToCompareViewModel : CommitAwareChildViewModel
{
    private readonly ICollaborativeEditingViewModel parentViewModel;

    private ICommand compareToServerCommand;

    private ICommand updateProjectFromServerCommand;

    public ReadyToCompareViewModel(ICollaborativeEditingViewModel parentViewModel, IRepository repository)
        : base(repository, SR.ViewModel_ModifiedOnTheServerBy, true)
    {
        this.parentViewModel = parentViewModel;
    }

    public override ViewKind Kind => ViewKind.ReadyToCompare;

    public ICommand CompareToServerCommand
    {
        get { return compareToServerCommand ??= new SimpleCommand(ExecuteCompareToServer); }
    }

    public ICommand UpdateProjectFromServerCommand
    {
        get { return updateProjectFromServerCommand ??= new SimpleCommand(UpdateProjectFromServer); }
    }

    private void ExecuteCompareToServer()
    {
        CompareToServer(new CompareStateParameters(CompareMode.Latest, true));
    }

    /// <summary>
    /// This closes the popup, then awaits the progress state and the Compared state in that order.
    /// The finally block ends the parent's process only if one is still running. Because the method
    /// is async void, its callers return without waiting for it.
    /// </summary>
    private async void CompareToServer(CompareStateParameters parameters)
    {
        parentViewModel.ClosePopup();

        try
        {
            await parentViewModel.MoveToStateAsync(ViewKind.ComparisonProcess, new ComparisonProcessStateParameters(SR.ViewModel_Comparing, SR.ViewModel_Comparing_Description));
            await parentViewModel.MoveToStateAsync(ViewKind.Compared, parameters);
        }
        finally
        {
            if (parentViewModel.IsInProcess())
            {
                parentViewModel.EndProcess();
            }
        }
    }

    /// <summary>
    /// Nothing happens when the repository has no project info. Otherwise the popup is closed and
    /// the project is updated from the server by its path.
    /// </summary>
    private void UpdateProjectFromServer()
    {
        IProjectInfo projectInfo = Repository.GetProjectInfo();
        if (projectInfo != null)
        {
            parentViewModel.ClosePopup();
            WorkspaceHelper.UpdateFromServer(projectInfo.ProjectPath);
        }
    }

    /// <summary>
    /// This returns true only for a request with RevisionInfo.Empty and a mode of Latest or Base. A
    /// set revision, or any other mode, returns false.
    /// </summary>
    private bool IsCompareCommand(CompareStateParameters parameters)
    {
        if (parameters.RevisionInfo != RevisionInfo.Empty)
        {
            return false;
        }
        if (parameters.Mode == CompareMode.Latest)
        {
            return true;
        }
        if (parameters.Mode == CompareMode.Base)
        {
            return true;
        }
        return false;
    }

    public override void OnMove(BaseStateParameters source)
    {
        // Any other parameter type is ignored, including the base step. A request that passes
        // IsCompareCommand starts the comparison immediately.
        if (source is CompareStateParameters stateParameters)
        {
            base.OnMove(new RevisionStateParameters(stateParameters.RevisionInfo));

            if (IsCompareCommand(stateParameters))
            {
                CompareToServer(stateParameters);
            }
        }
    }
}
