/*
 * Host-side helper for the part search engine: suggests keyword parameters, reports parameter
 * visibility and the registry path, opens option dialogs, checks vault connections and item
 * editability, exports and acquires component revisions, and handles portal sign-in.
 */
using System.Collections.Generic;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction
{
    public interface IDxpHelper : IPartSearchService, IDxpHelperCommon
    {
        IEnumerable<string> GetSuggestedKeywordParameters();

        bool GetParamIsVisible(string paramName);

        string GetRegistryPath();

        void ShowSearchOptions();

        void ShowNetworkActivityOptions();

        /// <summary>
        /// addSendReportProposalToErrorMessage defaults to false when a caller leaves it out.
        /// </summary>
        void ExportToZipFileCommand(string vaultGuid, IEnumerable<string> componentRevisionGuids, bool addSendReportProposalToErrorMessage = false);

        bool IsItemEditable(string vaultGuid, string itemGuid);

        bool IsEnterpriseVaultConnected();

        bool IsContentVaultConnected();

        bool Acquire(string vaultGuid, string itemRevisionGuid, ManufacturerPart selectedPart);

        string GetUserName();
        
        void EditComponentSupplierLinks();


        #region Portal logging helpers
        bool IsPortalLoggedIn();

        void SignIn();

        void RegisterToA365();
        void LearnMoreAboutA365();
        #endregion
    }

    /// <summary>
    /// Separate contract for objects that accept a WPF Window as their owner.
    /// </summary>
    public interface IWindowOwner
    {
        void SetOwner(System.Windows.Window window);
    }
}
