using System;
using System.Linq;
using Rt_EDMS;

namespace VaultExplorer.Common.Licensing
{
    /// <summary>
    /// What the vault's licence lets the explorer show: a revision's lifecycle state only where the
    /// signed-in user's licence has the lifecycle feature (the vault's user details tell).
    /// </summary>
    public static class LicenseAccessibility
    {
        /// <summary>The parameters that hold a revision's lifecycle state.</summary>
        private static readonly string[] lifecycleParameters = { "State", "LifeCycleStateGUID" };

        public static bool IsParameterAllowed(IEDMS_Vault vault, string parameterName) =>
            !lifecycleParameters.Contains(parameterName, StringComparer.OrdinalIgnoreCase)
            || EDP.RtEdmsUtils.IsFeatureAllowed(vault, Consts.cMelnotro_AFS_Lifecycle);
    }
}
