using System;
using System.Linq;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.Sdk.DxpAppServer.Projects;
using Melnotro.Sdk.DxpAppServer.SharingServiceProxy;
using Melnotro.Sdk.DxpAppServer.VcsServiceProxy;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities
{
    /// <summary>
    /// A project another workspace shares with the user (a subject of the global sharing
    /// service): its tenant, subject and project ids, what the sharer tells of it and, once asked of
    /// its tenant, its server record and repository.
    /// </summary>
    public class SharedProjectViewModel : ManagedEntityViewModel, IManagedProject
    {
        private readonly DTOSubject subject;

        public SharedProjectViewModel(DTOSubject subject)
        {
            this.subject = subject;
        }

        /// <summary>The tenant (workspace) the subject comes from.</summary>
        public string GetTennantId() => subject.SourceId;

        public string GetSubjectId() => subject.Id;

        /// <summary>The project's GUID in its tenant (the subject's ProjectId parameter).</summary>
        public string GetProjectID() => subject.Parameters?.FirstOrDefault(p => p.Name == "ProjectId")?.Value;

        public override string Name => subject.Parameters?.FirstOrDefault(p => p.Name == "Name")?.Value ?? ServerProject?.NAME ?? subject.Description;

        public string ProjectType { get; set; }

        public bool IsViewOnlyProject { get; set; }

        public string Description { get; set; }

        public string CreatedByFirstName { get; set; }

        public string CreatedByLastName { get; set; }

        public DateTime OriginalTimestamp { get; set; }

        public bool CanDownload { get; set; }

        public string ImageSrc { get; set; }

        /// <summary>A shared project that may not be downloaded opens in the web viewer only.</summary>
        public bool IsWebViewerOnly => !CanDownload;

        public VcsRepositoryInfo ProjectRepo { get; set; }

        public Project ServerProject { get; set; }

        /// <summary>Whether ServerProject and ProjectRepo have been asked of the tenant.</summary>
        public bool IsRepositoryParamsSet { get; set; }

        public string Guid => GetProjectID();

        public string ProjectHRID => ServerProject?.HRID;

        public string RepositoryGuid => ServerProject?.RepositoryGUID;

        public string RepositoryPath => ServerProject?.RepositoryPath;

        public bool IsSharedWithMe => true;
    }
}
