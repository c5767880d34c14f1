using CollaborativeEditing.Interfaces;
using RT_VcsInterfaces;

namespace CollaborativeEditing.Models.Workspace
{
    /// <summary>
    /// What the repository keeps of the board's project (filled from the host's project each
    /// time it changes): its names, whether it is managed or shared, its server, paths and VCS
    /// revision cache, and whether the repository's callback is set on that cache.
    /// </summary>
    public class ProjectInfo : IProjectInfo
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public bool IsManaged { get; set; }

        public bool IsSharedWithMe { get; set; }

        public bool IsFreeDocumentsProject { get; set; }

        public string ManagedProjectGUID { get; set; }

        public string ServerGUID { get; set; }

        public string ProjectPath { get; set; }

        public string BoardPath { get; set; }

        public bool IsOffline { get; set; }

        public bool IsFileless { get; set; }

        public ILastRevisionsCache LastRevisionsCache { get; set; }

        public bool CallbackSet { get; set; }
    }
}
