/*
 * Shared base for vault import and export. It keeps the DXP module it was created with and offers
 * helpers to reach the client, the default vault, a vault by GUID, the EDesignData server module
 * and the folder releaser. Subclasses use the parameter-name and document-kind constants to build
 * releaser parameters and to look up the stackup content type. ThrowOnError turns a failed
 * asynchronous vault result into an exception.
 */
using Rt_EDMS;
using Rt_EDesignData;
using RT_ClientServerInterface;
using System;
using System.Linq;

namespace Melnotro.LayerStackManager.Module.VaultIntegration
{
    internal class VaultIOBase
    {
        protected const string ParamNameVaultGUID = "VaultGUID";
        protected const string ParamNameItemGUID = "ItemGUID";
        protected const string ParamNameRevisionGUID = "RevisionGUID";
        protected const string ParamNameFolderGUID = "FolderGUID";
        protected const string ParamNameSimpleMode = "SimpleUploadMode";
        protected const string ParamNameHideMode = "HideMode";
        protected const string FolderReleaserModuleName = "FolderReleaser";
        protected const string DefaultStackupFileName = "Stackup";
        protected const string StackupDocKind = "LsmDoc";

        public VaultIOBase(LayerStackManagerDxpModule dxpModule)
        {
            DxpModule = dxpModule;
        }

        #region Helper

        protected LayerStackManagerDxpModule DxpModule { get; }

        protected IClient DxpClient
        {
            get
            {
                var dxpModule = DxpModule;
                return dxpModule.Client;
            }
        }

        /// <summary>Builds on the passed in result a final message to be used.</summary>
        /// <param name="asyncResult">The async result from which the details of the error are obtained.</param>
        /// <param name="message">The base message that will be enhanced with the details of the error from the <c>asyncResult</c> parameter.</param>
        protected void ThrowOnError(IEDM_AsyncBasicResult asyncResult, string message)
        {
            // The result is read once. A null result throws with the bare message, and a failed
            // one appends the first error text in parentheses, e.g. "Upload failed (Access
            // denied)". A successful result returns normally.
            IEDM_Result m_result = asyncResult.GetResult();

            if (m_result == null)
                throw new Exception(message);

            if (!m_result.GetSuccess())
            {
                string m_errorMessage = m_result.GetFirstErrorMessage();

                if (!string.IsNullOrEmpty(m_errorMessage))
                    message += " (" + m_errorMessage + ")";

                throw new Exception(message);
            }
        }

        protected IEDMS_Vault GetDefaultVault()
        {
            return DxpModule.DefaultVault;
        }

        protected IEDMS_Vault GetVaultByGuid(string vaultGuid)
        {
            // The null-conditional yields null when no vault manager is returned.
            return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(vaultGuid);
        }

        protected IEDesignDataInterface GetEDesignDataInterface()
        {
            return DxpClient?.GetServerModuleByName("EDesignData") as IEDesignDataInterface;
        }

        protected IFolderReleaser GetFolderReleaser()
        {
            // If the releaser module is not found, the server is started once and the lookup
            // repeated. The result is null if the module is still missing or does not implement
            // IFolderReleaser.
            IServerModule folderReleaserModule = DxpClient.GetServerModuleByName(FolderReleaserModuleName);
            if (folderReleaserModule == null)
            {
                DxpClient.StartServer(FolderReleaserModuleName);
                folderReleaserModule = DxpClient.GetServerModuleByName(FolderReleaserModuleName);
            }

            return folderReleaserModule as IFolderReleaser;
        }

        #endregion
    }
}
