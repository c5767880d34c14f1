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
        public static void PrintContext(IEDM_AsyncContext context, string label, bool multiline = false)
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

        /// <summary>The start of the explorer's navigation commands (the URL form names the other command).</summary>
        public const string NavigateCommandPrefix = "DXP://VaultExplorer:Navigate?";

        private const string NavigateUrlCommandPrefix = "DXP://VaultExplorer:Navigate_URL?";

        /// <summary>The explorer's command that shows the vault's folder at a path (its names separated by '\\').</summary>
        public static string GetDxpCommandByFolderPath(string vaultGuid, string folderPath) =>
            $"{NavigateCommandPrefix}VaultGUID={vaultGuid}&Plugin=Folders&FolderPath={folderPath?.Trim()}";

        public static string GetDxpCommandByFolderGuid(string vaultGuid, string folderGuid) =>
            $"{NavigateCommandPrefix}VaultGUID={vaultGuid}&Plugin=Folders&FolderGUID={folderGuid}";

        public static string GetDxpCommandByRevisionGuid(string vaultGuid, string revisionGuid) =>
            $"{NavigateCommandPrefix}VaultGUID={vaultGuid}&Plugin=Folders&RevisionGUID={revisionGuid}";

        /// <summary>The folder path a navigation command names; the text itself when it names none.</summary>
        public static string GetFolderPathFromDxpCommand(string command)
        {
            var parameters = ParseParameters(command);
            return parameters != null && parameters.TryGetValue("FolderPath", out var path) ? path : command;
        }

        /// <summary>
        /// A navigation command's parameters by name (any case): the text after the command's '?' (or
        /// all of it), "Name=Value" pairs separated by '&amp;' or '|'; null for no text.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> ParseParameters(string command)
        {
            if (command == null)
                return null;
            var query = command.Trim();
            foreach (var prefix in new[] { NavigateCommandPrefix, NavigateUrlCommandPrefix })
            {
                if (query.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase))
                    query = query.Substring(prefix.Length);
            }

            var result = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            foreach (var pair in query.Split(new[] { '&', '|' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                var separator = pair.IndexOf('=');
                if (separator > 0)
                    result[pair.Substring(0, separator).Trim()] = pair.Substring(separator + 1).Trim();
            }

            return result;
        }

        /// <summary>The flags, with the vault asked to read afresh when the context asks for a refresh.</summary>
        public static TEDMS_VaultFlags GetVaultFlagsFromContext(IEDM_AsyncContext context, TEDMS_VaultFlags flags)
        {
            if (ContainsForceRefresh(context))
                flags.Set(TEDMS_VaultFlag.edmsForceRefresh);
            return flags;
        }

        /// <summary>Whether the context asks for the vault or the folder to be read again.</summary>
        public static bool ContainsForceRefresh(IEDM_AsyncContext context) =>
            context != null && (context.IsForceRefreshNeeded() || context.IsForceFolderRefreshNeeded());

        private static System.Func<bool> isEditorsLicense;

        /// <summary>Keeps how to tell whether the explorer runs under an editor's licence (the plug-in's module hands it).</summary>
        public static void SetIsEditorsLicenseValueFunction(System.Func<bool> function) => isEditorsLicense = function;

        /// <summary>Whether the explorer runs under an editor's licence (no: until the module says how to tell).</summary>
        public static bool IsEditorsLicense => isEditorsLicense?.Invoke() ?? false;

        /// <summary>The vault's folder with the GUID (waiting for the vault); null when there is none.</summary>
        public static IULB_Folder GetFolderByGUID(IEDMS_Vault vault, string folderGuid)
        {
            if (vault == null || string.IsNullOrEmpty(folderGuid))
                return null;
            var result = DXP.IEDMS_VaultHelper.GetFoldersByGUID(vault, folderGuid, false, new TEDMS_VaultFlags(TEDMS_VaultFlag.edmsWait));
            return result?.GetFirstFolder();
        }

        public static bool IsGuid(string text) => System.Guid.TryParse(text, out _);

        /// <summary>A pause of the milliseconds (to let the vault apply a change).</summary>
        public static System.Threading.Tasks.Task ShowDelay(int milliseconds) => System.Threading.Tasks.Task.Delay(milliseconds);

        /// <summary>
        /// The context with the navigation the vault state asks for: the folder, item and revision to
        /// focus, the page and its size, whether filtered (nothing for no state).
        /// </summary>
        public static IEDM_AsyncContext GetNavigationParameters(VaultExplorer.Common.EventArguments.VaultStateEventArg state, IEDM_AsyncContext context)
        {
            if (state == null || context == null)
                return context;
            void Put(string name, string value)
            {
                if (!string.IsNullOrEmpty(value))
                    context.SetParameter(name, value);
            }
            Put("Nav_FocusFolderGUID", state.FocusFolderGUID);
            Put("Nav_FocusItemGUID", state.ItemGUID);
            Put("Nav_FocusRevisionGUID", state.RevisionGUID);
            Put("Nav_PageInFolder", state.PageInFolder.ToString());
            Put("Nav_PageSize", state.PageSize.ToString());
            if (state.Filtered)
                Put("Nav_Filtered", bool.TrueString);
            return context;
        }
    }
}
