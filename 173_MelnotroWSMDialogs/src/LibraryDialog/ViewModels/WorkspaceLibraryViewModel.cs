/*
 * Specialises the server library view for a cloud workspace: fixed resource texts replace the ones
 * built from the server name, and the feature list extends the base list.
 */
using Melnotro.WSM.Dialogs.LibraryDialog.Enums;
using Melnotro.WSM.Dialogs.LibraryDialog.Helpers;
using Melnotro.WSM.Dialogs.Properties;

namespace Melnotro.WSM.Dialogs.LibraryDialog.ViewModels;

public class WorkspaceLibraryViewModel : ServerLibraryViewModel
{
    /// <summary>
    /// This type keeps its own backing field, so its visibility is tracked apart from the base
    /// class field.
    /// </summary>
    private bool visible;

    public override bool Visible
    {
        get => visible;
        set => Set(ref visible, value);
    }

    public override string Name => Resources.WorkspaceLibrary_Header;
    public override string Description => Resources.WorkspaceLibrary_Description;
    public override string ServerDescription => Resources.WorkspaceConnected_Description;
    public override string Title => Resources.WorkspaceLibrary_Title;

    public override LocationType LocationType => LocationType.Workspace;

    /// <summary>
    /// The base list's nine features come first, then the health dashboard, then dictionaries only
    /// when supported and allowed, giving ten or eleven entries.
    /// </summary>
    protected override void CreateLibraryFeatureList()
    {
        base.CreateLibraryFeatureList();
        LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_A365_LibraryHealthDashboard, true));
        if (ServerHelper.IsDictionariesSupportedAndAllowed())
        {
            LibraryFeatureList.Add(new LibraryFeature(Resources.ServerFeatureText_DictionariesForParameters, true));
        }
    }

    public WorkspaceLibraryViewModel(ServerLoginViewModel serverLoginViewModel) : base(serverLoginViewModel)
    {
    }
}
