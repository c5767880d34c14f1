/*
 * Contract for the user-facing collaboration actions: checking a local project out from a server
 * or from test files, linking a new local project to a server, pushing local designs, detecting
 * and applying incoming design changes, and comparing saved data-model files. Most actions take a
 * UserActionsData bundle that carries the current design, the server environment and the
 * parameters. Results come back as booleans, change lists or notification messages.
 */
using System.Collections.Generic;
using System.Threading;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Mechatronic.Remoting;

namespace Melnotro.Designer.Mechatronic.Core.Interfaces
{
    public interface IUserActionsService
    {
        CollaborationUiConfiguration Configuration { get; }
        RepositoryDomain OppositeDomain { get; }

        void Initialize(CollaborationUiConfiguration configurationArg);
        bool CheckoutLocalProjectFromServer(UserActionsData actionsData, bool isMultiboard, bool linkOnly = false);

        bool CreateInitialLocalProjectAndLinkToServer(UserActionsData actionsData);

        bool CheckoutFromTestFiles(UserActionsData actionsData);

        void ExportToTestFiles(UserActionsData actionsData);
        IEnumerable<NotificationMessage> PushLocalDesignToServer(ProjectData project, string commentText);

        IList<DesignChangeItemsViewModel> DetectIncomingDesignChanges(UserActionsData actionsData);

        /// <summary>
        /// Overload that also reports, through out flags, whether the user canceled and whether
        /// there was no incoming design.
        /// </summary>
        IList<DesignChangeItemsViewModel> DetectIncomingDesignChanges(
            UserActionsData actionsData,
            out bool canceledByUser,
            out bool noIncomingDesign);

        bool CheckoutPcbByManagedProjectGuid(string managedProjectGuid, ProjectData[] availableProjects, UiProgressData progressData, out string projectFullPath);

        /// <summary>
        /// Same as the overload above, plus a variantId; both return the checked-out project path
        /// through an out parameter.
        /// </summary>
        bool CheckoutPcbByManagedProjectGuid(string managedProjectGuid, ProjectData[] availableProjects, UiProgressData progressData, string variantId, out string projectFullPath);

        void ApplyChanges(UserActionsData actionsData, IList<DesignChangeItemsViewModel> changes);

        void ApplyChangesFromTestFiles(UserActionsData actionsData);

        /// <summary>
        /// All three flags default to false.
        /// </summary>
        ServerEnvironment GetServerEnvironment(
            bool allowCreateNewProject = false,
            bool dontRequireProject = false,
            bool raiseOnCancel = false);

        bool RunCommandInUIThread(SendOrPostCallback callback);
        bool CheckoutLocalProjectFromServerSilent(
            UserActionsData userActionsData,
            string serverProjectName,
            string targetProjectName,
            bool isMultiboard);

        void SaveDataModelToFile(UserActionsData userActionsData, string fileName);
        /// <summary>
        /// Compares two files and returns the differences as a string list through result;
        /// maxIndent defaults to 4 and filter defaults to None.
        /// </summary>
        bool DetectDesignChangesFromFile(string file1, string file2, out List<string> result, int maxIndent = 4, RemoteActionsSettings.CompareFilter filter = RemoteActionsSettings.CompareFilter.None);
    }
}
