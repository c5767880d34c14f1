/*
 * Supplies the project lookups and clock that the local history manager needs, taken from the open
 * workspace. A project is found through the document at the path, or else directly by path.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using DXP;

internal class LocalHistoryManager : AbstractLocalHistoryManager
{
    public LocalHistoryManager()
        : base()
    {

    }

    protected override string GetProjectName(string aFileName)
    {
        // Files with no project share the history name Unspecified.
        var vResult = "Unspecified";

        var vDocument = EDP.GlobalVars.EDPWorkspace.DM_GetDocumentFromPath(aFileName);
        var vProject = vDocument != null ? vDocument.DM_Project() : EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(aFileName);
        if (vProject == null) { return vResult; }

        return System.IO.Path.ChangeExtension(vProject.DM_ProjectFileName(), null);
    }

    protected override string GetProjectPath(string aFileName)
    {
        // Without a project, history goes to the Repository folder under the application data
        // folder. With a project it goes to the project's folder, or to the file's own folder when
        // the project path has none.
        string vResult = System.IO.Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroApplicationData(), "Repository");

        var vDocument = EDP.GlobalVars.EDPWorkspace.DM_GetDocumentFromPath(aFileName);
        var vProject = vDocument != null ? vDocument.DM_Project() : EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(aFileName);
        if (vProject == null) { return vResult; }

        vResult = RtUtils.GetDirectoryName(vProject.DM_ProjectFullPath());
        if (string.IsNullOrEmpty(vResult)) { vResult = RtUtils.GetDirectoryName(aFileName); }

        return vResult;
    }

    protected override System.DateTime GetCurrentTime()
    {
        // Local time, matching the local last-write times compared during purging.
        return System.DateTime.Now;
    }
}
