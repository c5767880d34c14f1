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

        /// <summary>Whether the type GUID is one of the vault's parameter types.</summary>
        public static bool IsParameterType(string parameterType) =>
            !string.IsNullOrEmpty(parameterType)
            && System.Array.Exists(Constants.Constants.CAvailableParameterTypeGUIDs, guid => string.Equals(guid, parameterType, System.StringComparison.OrdinalIgnoreCase));

        /// <summary>Writes the context's parameters to the log (each on its own line, or all on one).</summary>
        public static void PrintContext(IEDM_AsyncContext context, string label, bool multiline)
        {
            if (context == null)
                return;
            var parameters = new System.Collections.Generic.List<string>();
            for (int i = 0, count = context.GetParameterCount(); i < count; i++)
                parameters.Add(context.GetParameterNameAtIndex(i) + "=" + context.GetParameterValueAtIndex(i));
            Managers.Logger.Debug(label + (multiline ? System.Environment.NewLine : " ") + string.Join(multiline ? System.Environment.NewLine : "|", parameters));
        }

        /// <summary>The host's list of what the selector gives for each source (nulls left out).</summary>
        public static Melnotro.Edp.Classes.Utils.SafeInterfaceList CreateInterfaceListDxp<T>(this System.Collections.Generic.IEnumerable<T> source, System.Func<T, object> selector)
        {
            var list = new Melnotro.Edp.Classes.Utils.SafeInterfaceList();
            foreach (var item in source)
            {
                var value = selector(item);
                if (value != null)
                    list.Add_ISafeInterfaceList(value);
            }
            return list;
        }

        public static string ULB_ReleasedFileTypeToString(TULB_ReleasedFileType fileType)
        {
            return EDP.RtEdmsUtils.ULB_ReleasedFileTypeToString(fileType);
        }
    }
}
