/*
 * Read-only view of a project: repository id and path, project id, name, type string, HRID, and
 * download and shared-with-me flags.
 */
namespace Melnotro.ProjectDialogs.Interfaces;

public interface IManagedProject
{
    string RepositoryGuid { get; }
    string RepositoryPath { get; }
    string Guid { get; }
    string Name { get; }
    string ProjectType { get; }
    string ProjectHRID { get; }
    bool CanDownload { get; }
    bool IsSharedWithMe { get; }
}
