/*
 * Collects the data a project-sharing dialog works with. The managed project GUID is not stored
 * but read through a delegate given to the constructor. Two SetProjectData overloads fill the
 * sharing fields from either a server Project record or a shared-project DTOSubject; whichever
 * runs last wins for the fields both set.
 */
using Melnotro.Sdk.DxpAppServer.SharingServiceProxy;
using System;
using System.Collections.Generic;

namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
    public class ShareProjectModel
    {
        private readonly Func<string> gettingManagedProject;

        public ShareProjectModel(Func<string> gettingManagedProject)
        {
            this.gettingManagedProject = gettingManagedProject;
        }
        public string ServerGuid { get; set; }
        public string ProjectName { get; set; }
        public string ProjectFullPath { get; set; }
        public string VaultGuid { get; set; }
        public string VaultHRID { get; set; }
        public bool IsSharedWithMe { get; set; }
        public bool IsSnapshotDisabled { get; set; }
        public IEnumerable<string> UsersToShare { get; set; }
        public int SharingControl { get; set; }
        public bool CanUpdateSharingControl { get; set; }
        public string CreatedByGuid { get; set; }
        public string RepositoryGuid { get; set; }
        public string RepositoryPath { get; set; }

        public string SubjectID { get; set; }
        public string TennantID { get; set; }

        /// <summary>
        /// Calls the delegate on every access, so the result follows its current answer and is
        /// never cached.
        /// </summary>
        public string ManagedProjectGUID()
        {
            return gettingManagedProject();
        }
        public void SetProjectData(Project projectData)
        {
            if (projectData == null)
            {
                return;
            }
            // A missing SHARINGCONTROL becomes 0.
            SharingControl = projectData.SHARINGCONTROL ?? 0;
            CanUpdateSharingControl = projectData.CanUpdateSharingControl;
            CreatedByGuid = projectData.CREATEDBYGUID;
            RepositoryGuid = projectData.REPOSITORYGUID;
            RepositoryPath = projectData.REPOSITORYPATH;
        }

        /// <summary>
        /// Null input is ignored. Unlike the Project overload, this one sets SubjectID and
        /// TennantID but leaves RepositoryGuid and RepositoryPath untouched.
        /// </summary>
        public void SetProjectData(DTOSubject sharedProjectData)
        {
            if (sharedProjectData == null)
            {
                return;
            }

            SharingControl = (int)sharedProjectData.SharingControl;
            CanUpdateSharingControl = sharedProjectData.CanUpdateSharingControl;
            CreatedByGuid = sharedProjectData.CreatedBy;
            SubjectID = sharedProjectData.Id;
            TennantID = sharedProjectData.SourceId;
        }
    }
}
