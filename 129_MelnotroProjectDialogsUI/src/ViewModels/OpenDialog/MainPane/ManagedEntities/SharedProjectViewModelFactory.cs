/*
 * Builds shared-project view models from server subject records and, in a separate later call,
 * loads their server project and repository details. Create reads the project type from the
 * subject's parameters, defaulting to PCBPROJECT. It maps that text to a project type to ask
 * whether the project is view-only, and picks an icon. InitSharedProjectRepositoryParams gets a
 * token for the subject and uses it to fetch the server project and then its repository. It raises
 * start and complete events around this work.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.Sdk.DxpAppServer.Projects;
using Melnotro.Sdk.DxpAppServer.SharingServiceProxy;
using Melnotro.Sdk.DxpAppServer.VcsServiceProxy;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities
{
   public class SharedProjectViewModelFactory
   {

      private readonly IIconProvider iconProvider;
      private readonly IActiveConnectionProvider activeConnectionProvider;
      private readonly IWorkspaceService workspaceService;
      private readonly IShareManagerProvider shareManagerProvider;
      private readonly IProjectService projectService;

      /// <summary>
      /// Both events are raised with a null sender and null arguments.
      /// </summary>
      public event EventHandler OnStartGetRepositoryParams;
      public event EventHandler OnGetRepositoryParamsComplete;

      public SharedProjectViewModelFactory(IActiveConnectionProvider activeConnectionProvider, IIconProvider iconProvider, IWorkspaceService workspaceService, IShareManagerProvider shareManagerProvider, IProjectService projectService)
      {
         this.iconProvider = iconProvider;
         this.activeConnectionProvider = activeConnectionProvider;
         this.workspaceService = workspaceService;
         this.shareManagerProvider = shareManagerProvider;
         this.projectService = projectService;
      }

      public SharedProjectViewModel Create(DTOSubject subject)
      {
         var sharedProject = new SharedProjectViewModel(subject);
         Init(sharedProject, subject);
         return sharedProject;
      }

      private ProjectType StringToProjectType(string projectTypeName)
      {
         // Names are compared ignoring case; any text not listed maps to Unknown.
         if (projectTypeName.Equals("PCBPROJECT", StringComparison.OrdinalIgnoreCase))
         {
            return ProjectType.PCB;

         }
         else if (projectTypeName.Equals("SystemDesign", StringComparison.OrdinalIgnoreCase))
         {
            return ProjectType.SystemDesign;
         }
         else if (projectTypeName.Equals("INTLIBRARY", StringComparison.OrdinalIgnoreCase))
         {
            return ProjectType.IntegratedLibrary;
         }
         else if (projectTypeName.Equals("SCRIPTPROJECT", StringComparison.OrdinalIgnoreCase))
         {
            return ProjectType.Script;
         }
         else if (projectTypeName.Equals("HarnessDesign", StringComparison.OrdinalIgnoreCase))
         {
            return ProjectType.Harness;
         }
         return ProjectType.Unknown;
      }

      private void Init(SharedProjectViewModel project, DTOSubject subject)
      {
         // Kept when the subject has no parameters or no ProjectType parameter; the
         // null-conditional call tolerates a null Parameters list.
         project.ProjectType = "PCBPROJECT"; // Default project type
         var dtoSubjectParameter = subject.Parameters?.FirstOrDefault(p => p.Name == "ProjectType"); // Set actual project type
         if (dtoSubjectParameter != null)
         {
            project.ProjectType = dtoSubjectParameter.Value;
         }

         // The enum mapping only decides the view-only flag; ProjectType keeps the raw string,
         // which also selects the icon below.
         project.IsViewOnlyProject = projectService.IsViewOnlyProjectType(StringToProjectType(project.ProjectType));

         project.Description = subject.Description;
         project.CreatedByFirstName = subject.CreatedByFirstName;
         project.CreatedByLastName = subject.CreatedByLastName;
         project.OriginalTimestamp = subject.OriginalTimestamp;
         project.CanDownload = subject.CanDownload;
         project.ImageSrc = iconProvider.GetIconPathByDocumentKind(project.ProjectType, ImageSize.Medium);
      }

      public async Task InitSharedProjectRepositoryParams(SharedProjectViewModel project)
      {
         string tennantID = project.GetTennantId();
         string subjectID = project.GetSubjectId();
         string projectID = project.GetProjectID();

         // The try block's finally always raises the complete event after this one, even when a
         // call throws; the exception still reaches the caller.
         OnStartGetRepositoryParams?.Invoke(null, null);
         try
         {
            // The token comes first because both later lookups pass it, and the repository lookup
            // also needs the project's repository GUID.
            var subjectToken = await shareManagerProvider.GetTokenForSubjectAsync(tennantID, subjectID);
            Project serverProject = await workspaceService.GetServerProjectByID(tennantID, projectID, subjectToken);
            VcsRepositoryInfo projectRepo = await workspaceService.GetVCSRepositoryByID(tennantID, serverProject.RepositoryGUID, subjectToken);
            project.ProjectRepo = projectRepo;
            project.ServerProject = serverProject;
            // Set last, so the flag is true only when both lookups succeeded.
            project.IsRepositoryParamsSet = true;
         }
         finally
         {
            OnGetRepositoryParamsComplete?.Invoke(null, null);
         }
      }
   }
}
