/*
 * Gathers in one contract every outside call the add-in needs: sign-in and workspace connections,
 * project info and files, design data and violations, quotes and orders, web pages, browser
 * hosting, analytics and settings. Most members take the IProjectInfo of the project being worked
 * on. The slow steps return a Task: preview images, orders, design data, quotes, part id mapping,
 * violations and order submission. The other members are synchronous. Because IProjectInfo is
 * read-only, values are written back to it through the Set methods here.
 */
using Melnotro.Altimade.Contracts.Enums;
using Melnotro.Altimade.Contracts.Model;
using Melnotro.Altimade.Contracts.Model.ProjectDesignData;
using Melnotro.Altimade.Contracts.Model.Validations;
using Melnotro.Altimade.Contracts.Model.Workspaces;
using DXP;
using EDP;
using RT_ClientServerInterface;
using RT_Workspace;
using Infrastructure.Messaging.Interfaces;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms.Integration;

namespace Melnotro.Altimade.Contracts.Repositories
{
    public interface IRepository
    {
        ConnectionState GetConnectionState(IProjectInfo projectInfo);
        void ShowSignInDialog();
        void ShowSignUpDialog();
        void OpenA365LearnMorePage();
        void ShowCreateWorkspaceDialog();
        void LoginWithUI();
        /// <summary>
        /// Connections listed here are the inputs to LoginToWorkspace and LoginOnPremServer.
        /// </summary>
        IList<IWorkspaceConnectionInfo> GetAvailableWorkspaceConnections();
        void LoginToWorkspace(IWorkspaceConnectionInfo connection);
        void LoginOnPremServer(IWorkspaceConnectionInfo connection);
        /// <summary>
        /// Builds a connection value from a project, in the same shape the login methods take.
        /// </summary>
        IWorkspaceConnectionInfo CreateWorkspaceConnection(IProjectInfo projectInfo);
        void ShowMakeAvailableOnlineDialog(WorkspaceConnectionType workspaceConnectionType);
        bool IsCurrentConnectionWorkspace();
        string GetConnectedWorkspaceGuid();
        void OpenAllOrdersPage();
        void OpenOrderInfo(ISubmittedOrder order);
        void RunDrcCheck(IProjectInfo projectInfo);
        /// <summary>
        /// The preview image comes back as raw bytes.
        /// </summary>
        Task<byte[]> GetGetPreviewImageAsync(IProjectInfo projectInfo);
        void UpdateBoardPreferences(IProjectInfo projectInfo, IBoardPreferences boardPreferences);
        /// <summary>
        /// Orders, design data and quotes load asynchronously; SetRapidQuoteRequestInfo and
        /// SetProjectDesignData below store quote and design results on the project.
        /// </summary>
        Task<ISubmittedOrder[]> LoadSubmittedOrdersInfo(IProjectInfo projectInfo);
        Task<IProjectDesignData> GetProjectDesignData(IProjectInfo projectInfo);
        Task<IRapidQuoteResponse> GetRapidQuote(IProjectInfo projectInfo);
        /// <summary>
        /// Maps Alnevio ids to part ids.
        /// </summary>
        Task<IEnumerable<string>> GetPartIdsFromAlnevioIds(IEnumerable<string> alnevioIds);
        Task<IViolationInfo[]> GetProjectViolations(IProjectInfo projectInfo);
        IList<string> GetProjectFiles(string projectFullPath);
        string CommitProject(IProjectInfo projectInfo, string comment);
        Task SubmitOrder(IProjectInfo projectInfo);
        /// <summary>
        /// Maps a platform IProject to the contract's IProjectInfo.
        /// </summary>
        IProjectInfo GetProjectInfo(IProject document);
        void SetBoardsCount(IProjectInfo projectInfo, int count);
        void SetRapidQuoteRequestInfo(IProjectInfo projectInfo, IRapidQuoteResponse quoteResponse);
        void SetProjectDesignData(IProjectInfo projectInfo, IProjectDesignData projectDesignData);
        /// <summary>
        /// Returns the unit system as a string; DefaultUnitSystems defines the "mil" and "mm"
        /// values.
        /// </summary>
        string GetCurrentProjectUnitSystem(IProjectInfo projectInfo);
        void ViewTermsOfServicePage();
        void ViewPrivatePolicyPage();

        /// <summary>
        /// Creates the browser inside a WindowsFormsHost, the WPF element that hosts a WinForms
        /// control.
        /// </summary>
        IWebBrowserModel CreateWebBrowser(WindowsFormsHost host);
        string GetBomIssuesUrl(IProjectInfo projectInfo);
        /// <summary>
        /// CreateBomViolation and ShowBomIssuesView both take an IMessenger;
        /// CreateEmptyBomViolation needs neither a project nor a messenger.
        /// </summary>
        IViolationInfo CreateBomViolation(IProjectInfo projectInfo, IMessenger messenger);
        string GetSessionId();
        string GetNexarProjectId(IProjectInfo projectInfo);
        string GetNexarComponentId(IProjectInfo projectInfo, string revisionGuid, string componentName);
        IViolationInfo CreateEmptyBomViolation();
        void ShowBomIssuesView(IProjectInfo projectInfo, IMessenger messenger);
        /// <summary>
        /// featureClass is optional and is null when omitted.
        /// </summary>
        void ReportFeature(string featureName, string featureClass = null);
        /// <summary>
        /// Agreement to the terms of service is read and written as a get/set pair.
        /// </summary>
        bool GetUserAgreeWithTermsOfService();
        void SetUserAgreeWithTermsOfService(bool value);
        bool IsSourceDocumentIsLoaded(IProjectInfo projectInfo);
        bool IsProjectStateChanged(IProjectInfo projectInfo);
        /// <summary>
        /// hasBomViolations is passed separately from the violations array.
        /// </summary>
        void ReportViolations(IProjectInfo projectInfo, IViolationInfo[] violations, bool hasBomViolations);
        (IDocument Source, IServerDocument Server) TryActualizeProjectDocumentPath(IProjectInfo projectInfo);
    }
}
