/*
 * Describes the project the panel works on: its name, its managed, shared and offline status,
 * server and project identifiers, project and board paths, and a settable cache of last revisions.
 */
using RT_VcsInterfaces;
namespace CollaborativeEditing.Interfaces
{
    public interface IProjectInfo
    {
        string Name { get; }
        string Description { get; }
        bool IsManaged { get; }
        bool IsSharedWithMe { get; }
        bool IsFreeDocumentsProject { get; }
        string ManagedProjectGUID { get; }
        string ServerGUID { get; }
        string ProjectPath { get; }
        string BoardPath { get; }
        bool IsOffline { get; set; }
        bool IsFileless { get; set; }
        ILastRevisionsCache LastRevisionsCache { get; set; }
    }
}
