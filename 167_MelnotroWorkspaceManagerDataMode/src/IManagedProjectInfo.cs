/*
 * Describes a managed project: its GUID, type, shared flag, repository path, version-control vault
 * and parameter list. The project name and working-copy directory are the only settable values,
 * and LoadInfo reports success as a bool.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using RT_InterfaceListAdapter;
using RT_VcsInterfaces;

internal interface IManagedProjectInfo
{
    string GetManagedProjectGUID();
    IVcsDesignVault GetVcsDesignVault();
    string GetProjectRepositoryPath();
    string GetProjectType();
    IInterfaceListAdapter GetProjectParameters();
    bool GetIsShared();    
    string GetProjectName();
    void SetProjectName(string aValue);
    string GetWorkingCopyDir();
    void SetWorkingCopyDir (string aValue);
    bool LoadInfo();
}
