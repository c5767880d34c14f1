using Rt_EDMS;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// The explorer's vault helpers: the installed vault of a GUID, the folder name a released
    /// file type has in a revision's cached files (the EDMS utilities' names).
    /// </summary>
    public static class Helpers
    {
        /// <summary>Null when the vault is not installed (or there is no vault manager).</summary>
        public static IEDMS_Vault GetVault(string vaultGuid)
        {
            return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(vaultGuid);
        }

        /// <summary>Whether the object (a host object too) implements the interface.</summary>
        public static bool Supports(object instance, System.Type interfaceType) => instance != null && interfaceType.IsInstanceOfType(instance);

        /// <summary>A new GUID in upper case (the vault's form of GUIDs).</summary>
        public static string NewGuidUpperString() => System.Guid.NewGuid().ToString().ToUpperInvariant();

        /// <summary>Whether the vault's server offers its task service.</summary>
        public static bool TaskServiceIsAvailable(IEDMS_Vault vault) => vault != null && vault.TaskServiceIsAvailable();

        public static string ULB_ReleasedFileTypeToString(TULB_ReleasedFileType fileType)
        {
            return EDP.RtEdmsUtils.ULB_ReleasedFileTypeToString(fileType);
        }
    }
}
