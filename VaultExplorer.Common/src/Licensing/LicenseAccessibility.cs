using System;
using System.Linq;
using Rt_EDMS;

namespace VaultExplorer.Common.Licensing
{
    /// <summary>
    /// What the vault's licence lets the explorer show: a revision's lifecycle state only where the
    /// signed-in user's licence has the lifecycle feature, reuse blocks and snippets only where it has
    /// design reuse (the vault's user details tell).
    /// </summary>
    public static class LicenseAccessibility
    {
        /// <summary>The parameters that hold a revision's lifecycle state.</summary>
        private static readonly string[] lifecycleParameters = { "State", "LifeCycleStateGUID" };

        /// <summary>A reuse block's or snippet's revision only where the licence has design reuse of that kind.</summary>
        public static bool IsItemRevisionAllowed(IULB_ItemRevision revision, IEDMS_Vault vault)
        {
            var contentType = revision?.GetContentTypeGUID();
            if (string.Equals(contentType, EDMS_ConstantGUIDs.Consts.cContentTypeGUID_ReuseBlock, StringComparison.OrdinalIgnoreCase))
                return EDP.RtEdmsUtils.IsFeatureAllowed(vault, Consts.cMelnotro_AFS_Reuse_Blocks);
            if (string.Equals(contentType, EDMS_ConstantGUIDs.Consts.cContentTypeGUID_SchematicSnippet, StringComparison.OrdinalIgnoreCase)
                || string.Equals(contentType, EDMS_ConstantGUIDs.Consts.cContentTypeGUID_PCBSnippet, StringComparison.OrdinalIgnoreCase))
                return EDP.RtEdmsUtils.IsFeatureAllowed(vault, Consts.cMelnotro_AFS_Reuse_Snippets);
            return true;
        }

        /// <summary>A revision aspect where the licence allows the revisions of the content type it is shown for.</summary>
        public static bool IsAspectAllowed(VaultExplorer.Common.Classes.AspectViewInfo aspect, IEDMS_Vault vault, string contentTypeGuid)
        {
            if (aspect == null)
                return false;
            if (string.Equals(contentTypeGuid, EDMS_ConstantGUIDs.Consts.cContentTypeGUID_ReuseBlock, StringComparison.OrdinalIgnoreCase))
                return EDP.RtEdmsUtils.IsFeatureAllowed(vault, Consts.cMelnotro_AFS_Reuse_Blocks);
            if (string.Equals(contentTypeGuid, EDMS_ConstantGUIDs.Consts.cContentTypeGUID_SchematicSnippet, StringComparison.OrdinalIgnoreCase)
                || string.Equals(contentTypeGuid, EDMS_ConstantGUIDs.Consts.cContentTypeGUID_PCBSnippet, StringComparison.OrdinalIgnoreCase))
                return EDP.RtEdmsUtils.IsFeatureAllowed(vault, Consts.cMelnotro_AFS_Reuse_Snippets);
            return true;
        }

        public static bool IsParameterAllowed(IEDMS_Vault vault, string parameterName) =>
            !lifecycleParameters.Contains(parameterName, StringComparer.OrdinalIgnoreCase)
            || EDP.RtEdmsUtils.IsFeatureAllowed(vault, Consts.cMelnotro_AFS_Lifecycle);
    }
}
