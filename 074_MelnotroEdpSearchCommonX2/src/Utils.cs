/*
 * Static helpers for host client queries. One reads the all-users application data folder and
 * throws when the client or its API is missing. The other decides whether harness features are
 * usable for a vault, combining vault, user and product checks, and caches the product check for
 * the life of the process.
 */
using System;
using Melnotro.Edp.Features.Core;
using RT_ClientServerInterface;
using Rt_EDMS;
using DXP;
using Melnotro.Edp.Interfaces;

namespace Melnotro.Edp.Search.Common.X2
{
    public class Utils
    {
        /// <summary>
        /// Evaluated on first use only and then cached for the process, so later changes to product
        /// features are not seen.
        /// </summary>
        private static readonly Lazy<bool> HarnessDesignAvailable = new Lazy<bool>(InitHarnessDesignAvailable);

        public static string GetSpecialFolderMelnotroAllUserApplicationData()
        {
            // A missing client or client API is reported as a plain Exception rather than a null
            // result.
            IClient client = GlobalVars.Client ?? throw new Exception("GetApplicationDataFolder: dxp client is null");
            IClientAPI_Interface? clientApi = client.GetClientAPI() ?? throw new Exception("GetApplicationDataFolder: dxp client api is null");

            return clientApi.SpecialFolder_MelnotroAllUserApplicationData();
        }

        private static bool InitHarnessDesignAvailable()
        {
            return Synchronize.Run<bool>(() => EDP.GlobalVars.ProductFeatures.GetSystemFeatures().HarnessDesignAvailable());
        }

        public static bool IsHarnessFeatureAvailable(IEDMS_Vault vault)
        {
            // The conditions short-circuit in order, so the cached product check runs only once
            // the vault supports harness libraries and the user is allowed the harness feature.
            return vault != null
                && vault.IsFeatureSupported("HarnessLibrarySupport")
                && vault?.GetUserDetails()?.IsSuffixedFeatureAllowed("Melnotro_AFS_Harness") == true
                && HarnessDesignAvailable.Value;
        }
    }
}
