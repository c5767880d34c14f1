/*
 * A job handler that adds no behaviour of its own: its constructor hands every argument unchanged
 * to the base JobHandler.
 */
namespace Melnotro.WorkspaceManager.DataModel;

internal class BoardStackReportJobHandler : JobHandler
{
    public BoardStackReportJobHandler(RT_Workspace.IProject aProject, string aOutJobFilePath,
        OutputConfiguration aOutputConfiguration, PublishSettings aPublishSettings, bool loadSchDocs) : base(
        aProject, aOutJobFilePath, aOutputConfiguration, aPublishSettings, loadSchDocs)
    {
    }
}
