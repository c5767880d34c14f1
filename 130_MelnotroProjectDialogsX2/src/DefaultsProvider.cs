/*
 * Supplies the dialogs with values taken from the host client: product build and name, document
 * and registry paths, portal service URLs, test-mode state and managed-project working copies. The
 * options reader, the options writer and the server manager are each created lazily on first use
 * and then reused for the life of the instance, so constructing the provider touches none of them.
 */
using System;
using System.IO;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.X2;

internal class DefaultsProvider : IDefaultsProvider
{
    /// <summary>
    /// Section owner name passed to both the options reader and the options writer, so reads and
    /// writes address the same stored preferences.
    /// </summary>
    private const string WorkspaceManageServerName = "WorkspaceManager";

    private readonly Lazy<IServerPreferencesReader> optionsReader = new(
        () => new OptionsReaderWrapper(DXP.Utils.ServerOptionsReader(WorkspaceManageServerName, false))
    );

    private readonly Lazy<IServerPreferencesWriter> optionsWriter = new(
        () => new OptionsWriterWrapper(DXP.Utils.ServerOptionsWriter(WorkspaceManageServerName, false))
    );

    /// <summary>
    /// The factory throws when no server manager is returned. Lazy caches that exception, so every
    /// later access through DXPServerManager rethrows it instead of retrying.
    /// </summary>
    private readonly Lazy<Rt_EDMS.IEDMS_DXPServerManager> dxpServerManager = new(() =>
    {
        var mgr = EDP.Utils.GetDXPServerManager();
        if (mgr == null) throw new Exception("EDMS_DXPServerManager is not available.");

        return mgr;
    });

    private const string MelnotroViewer = "MelnotroViewer";
    private const string MelnotroViewerApi = "MelnotroViewerApi";

    private Rt_EDMS.IEDMS_DXPServerManager DXPServerManager => dxpServerManager.Value;

    public string CurrentProductFullBuild()
        => DXP.GlobalVars.ClientApi.GetCurrentProductFullBuild();

    public string GetRootFolderPath()
        => DXP.GlobalVars.DXPWorkspacePreferences.GetDefaultDocumentPath();

    public string GetDesignExplorerRegistryPath()
        => DXP.GlobalVars.Client.GetClientAPI().SpecialKey_SoftwareMelnotroAppDXP();

    public string GetProjectWorkingCopyDir(string userGuid, string managedProjectGUID)
    {
        // A path is returned only if the lookup succeeds, the path is non-empty and the directory
        // exists on disk. Any miss yields an empty string rather than null.
        if (DXPServerManager.GetProjectsService().GetPreferences()
            .GetManagedProjectLocalPath(userGuid, managedProjectGUID, out var path)
            && !string.IsNullOrEmpty(path) && Directory.Exists(path))
        {
            return path;
        }

        return string.Empty;
    }

    public string CoerceProjectWorkingCopyDir(IManagedProject project, string workingCopyDir)
        => EDP.GlobalVars.WorkspaceHelper.CoerceProjectWorkingCopyDir(project.Guid,
            project.ProjectHRID, project.ProjectType, workingCopyDir);

    public bool GetInTestMode() 
        => DXP.GlobalVars.Client.InTestMode();

    public IServerPreferencesReader GetOptionsReader() => optionsReader.Value;

    public IServerPreferencesWriter GetOptionsWriter() => optionsWriter.Value;

    /// <summary>
    /// The null-conditional chain returns null when the workspace or its preferences are absent.
    /// GetRootFolderPath reads a different source.
    /// </summary>
    public string GetDefaultDocumentPath()
        => DXP.GlobalVars.Client.GetDXPWorkspace()?.DM_Preferences()?.GetDefaultDocumentPath();

    public string GetMelnotroViewerUrl()
        => DXP.GlobalVars.Portal.GetPRT_GlobalServiceUrl(MelnotroViewer);

    public string GetMelnotroViewerApiUrl()
        => DXP.GlobalVars.Portal.GetPRT_GlobalServiceUrl(MelnotroViewerApi);

    public string GetProductName() 
        => DXP.GlobalVars.Client.GetProductName();
}
