/*
 * Locates the content vault among the installed vaults after checking the portal's login state. It
 * also calls vault API functions synchronously with fixed flag and option sets. The Request
 * overloads pass SyncRequestFlagSet together with a null callback and a null context. Whether a
 * vault is the content vault is decided by service URL when a URL is known, and otherwise by a
 * fixed GUID.
 */
using Melnotro.Dxp.Classes;
using DXP;
using RT_ClientServerInterface;
using Rt_EDMS;
using System;
using System.Linq;
using System.Threading.Tasks;
using static Rt_EDMS.TEDMS_GetOptions;
using static Rt_EDMS.TEDMS_VaultFlags;

namespace Melnotro.Edp.Classes
{
    public static partial class VaultExtensions
    {
        #region Public Fields

        public const string ContentVaultGuid = "B7D15EC3-160A-466F-A46C-7801FE6295A7";
        /// <summary>
        /// The async set combines SOAP with asynchronous communication; the sync set below uses
        /// SOAP alone.
        /// </summary>
        private static readonly TEDMS_VaultFlags RequestFlagSet = eVF_SOAP | eVF_AsyncComms;
        private static readonly TEDMS_VaultFlags SyncRequestFlagSet = eVF_SOAP;
        private static readonly TEDMS_GetOptions OptionSet = eGO_ContextItems | eGO_WorkflowUrl;

        #endregion Public Fields

        #region Private Methods

        /// <summary>
        /// The cast happens before TrySetResult, so a result of the wrong type throws
        /// InvalidCastException to the caller instead of faulting the task; a second result is
        /// ignored.
        /// </summary>
        private static void SetResult<TResult>(this TaskCompletionSource<TResult> tcs, object result) {
            _ = tcs.TrySetResult((TResult)result);
        }

        #endregion Private Methods

        #region Public Methods

        public static TResult Request<TResult>(this IEDMS_Vault vault, Func<TEDMS_VaultFlags, IEDM_AsyncCallback, IEDM_AsyncContext, TResult> function)
            => function(SyncRequestFlagSet, null, null);

        public static TResult Request<TResult, TParameter>(this IEDMS_Vault vault, Func<TParameter, TEDMS_VaultFlags, IEDM_AsyncCallback, IEDM_AsyncContext, TResult> function, TParameter parameter)
            => function(parameter, SyncRequestFlagSet, null, null);

        /// <summary>
        /// Only this overload also supplies OptionSet, for vault functions that take get options.
        /// </summary>
        public static TResult Request<TResult, TParameter1, TParameter2, TParameter3>(this IEDMS_Vault vault, Func<TParameter1, TParameter2, TParameter3, TEDMS_GetOptions, TEDMS_VaultFlags, IEDM_AsyncCallback, IEDM_AsyncContext, TResult> function, TParameter1 param1, TParameter2 param2, TParameter3 param3)
            => function(param1, param2, param3, OptionSet, SyncRequestFlagSet, null, null);

        /// <summary>
        /// Sets the offset before the page size and returns the same options object, so calls can
        /// be chained; the offset defaults to 0 for the first page.
        /// </summary>
        public static IEDM_RawSearchOptions SetLimits(this IEDM_RawSearchOptions options, int pageSize, int offset = 0) {
            options.SetOffset(offset);
            options.SetPageSize(pageSize);
            return options;
        }

        #endregion Public Methods

        #region Public Methods

        /// <summary>
        /// The checks run in order and stop at the first failure: no portal, not logged in, blank
        /// session handle, then content vault not installed. A vault that is found gives Connected
        /// or VaultDisabled depending on its enabled flag, and the result carries the vault in both
        /// cases.
        /// </summary>
        public static VaultConnectionResult GetCloudVaultConnectionResult() {
            var portal = GlobalVars.Client.GetDXPPortal();

            if (portal == null) {
                return new VaultConnectionResult(CloundVaultConnectionStatus.PortalNotAdded);
            }
            if (!portal.LoggedIn()) {
                return new VaultConnectionResult(CloundVaultConnectionStatus.NotLoggedIn);
            }
            if (string.IsNullOrWhiteSpace(portal.PortalSessionHandle())) {
                return new VaultConnectionResult(CloundVaultConnectionStatus.SessionNotFound);
            }
            // SingleOrDefault throws if more than one installed vault has the content GUID. The
            // GUID comparison is exact and case-sensitive.
            var vault = EDP.Utils.GetVaultManager().GetInstalledVaults().GetEnumerable<IEDMS_Vault>().SingleOrDefault(v => v.GetVaultGUID() == ContentVaultGuid);
            if (vault == null) {
                return new VaultConnectionResult(CloundVaultConnectionStatus.VaultNotFound);
            }

            return new VaultConnectionResult(vault.GetEnabled() ? CloundVaultConnectionStatus.Connected : CloundVaultConnectionStatus.VaultDisabled, vault);
        }

        public static string GetContentVaultUrl() {
            var client = GlobalVars.Client;
            if (client == null) {
                return null;
            }
            // Removes "/?cls=soap" from the portal's service URL. When the portal or its URL is
            // null, the URLs/ContentVault entry of the product info is used instead.
            var urlFromPortal = client.GetDXPPortal()?.GetContentVaultServiceUrl()?.Replace("/?cls=soap", string.Empty);
            return urlFromPortal ?? client.ProductInfo().GetValue("URLs", "ContentVault");
        }

        public static bool IsContentVault(this IEDMS_Vault vault) {
            var expectedUrl = GetContentVaultUrl();
            // A non-blank expected URL decides by case-insensitive URL equality, and the GUID is
            // then ignored; the GUID comparison applies only when there is no URL.
            return !string.IsNullOrWhiteSpace(expectedUrl)
                ? string.Equals(vault.GetServiceURL(), expectedUrl, StringComparison.OrdinalIgnoreCase)
                : vault.GetVaultGUID() == ContentVaultGuid;
        }

        #endregion Public Methods
    }
}
