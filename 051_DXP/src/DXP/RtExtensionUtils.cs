/*
 * Walks and queries the client's extension registry. ForEachExtension visits registry items by
 * index, by default only those whose status is Installed. It stops early when the callback returns
 * false. ForEachActiveExtension adapts a path-based callback with a ref break flag onto that loop.
 * GetExtensionState maps an item's status, and optionally its version, onto TExtensionState.
 * VersionToInt64 turns a dotted version into one comparable number. WarnInvalidExtension asks the
 * user whether to act on a bad state and can open the extension manager. With no client or no
 * registry, every lookup here quietly does nothing or reports a default.
 */
using RT_ClientServerInterface;
using System;
using Rt_Util;

namespace DXP
{
    public static class RtExtensionUtils
    {
        public static void ForEachActiveExtension(TProcessActiveExtensionCallback aCallback)
        {
            // Relies on the default activeOnly = true, so only Installed items reach the callback.
            // Setting breakProcessing to true makes the lambda return false, which ends the
            // registry loop.
            ForEachExtension(item =>
                {
                    bool breakProcessing = false;
                    // Passes the extension's path to the callback, not the registry item.
                    aCallback(((IPluginsRegistryItem)item).GetPath(), ref breakProcessing);
                    return !breakProcessing;
                }
            );
        }

        public static void ForEachExtension(TProcessExtensionCallback aCallback, bool activeOnly = true)
        {
            if (GlobalVars.Client == null)
                return;

            var tmpRegistry = GlobalVars.Client.GetPluginsRegistry();
            if (tmpRegistry == null)
                return;

            for (int i = 0, z = tmpRegistry.GetCount(); i < z; i++)
            {
                var tmpExtItem = tmpRegistry.GetItem(i);
                // Skips any status other than Installed when activeOnly is set; the registry count
                // is read once before the loop.
                if (activeOnly && tmpExtItem.GetStatus() != TPluginsStatus.Installed)
                    continue;

                if (!aCallback(tmpExtItem))
                    break;
            }
        }

        public static TExtensionState GetExtensionState(string aHRID, string aLeastVersion = "")
        {
            TExtensionState TExtensionState = TExtensionState.NotInstalled;
            if (GlobalVars.Client == null)
                return TExtensionState;

            IPluginsRegistry tmpRegistry = GlobalVars.Client.GetPluginsRegistry();

            if (tmpRegistry == null)
                return TExtensionState;

            IPluginsRegistryItem tmpExtItem = tmpRegistry.FindItemByHRID(aHRID);
            if (tmpExtItem == null)
                return TExtensionState;

            // NotLoaded_Optional counts as installed too. A status not listed here leaves the
            // initial NotInstalled.
            switch (tmpExtItem.GetStatus())
            {
                case TPluginsStatus.Installed:
                case TPluginsStatus.NotLoaded_Optional:
                    // An empty minimum version skips the version check. Otherwise the installed
                    // version must not compare lower; for example, installed "1.2" against minimum
                    // "1.10" compares 1,2 with 1,10 numerically and gives OutOfDate.
                    if (string.IsNullOrEmpty(aLeastVersion))
                        TExtensionState = TExtensionState.Installed;
                    else if (CompareExtensionVersions(tmpExtItem.GetVersion(), aLeastVersion) < 0)
                        TExtensionState = TExtensionState.OutOfDate;
                    else
                        TExtensionState = TExtensionState.Installed;
                    break;

                case TPluginsStatus.NotLoaded_Disabled:
                    TExtensionState = TExtensionState.Disabled;
                    break;

                case TPluginsStatus.NotLoaded_Uninstalled:
                    TExtensionState = TExtensionState.NotInstalled;
                    break;
            }

            return TExtensionState;
        }

        private static int CompareExtensionVersions(string aExtVersion1, string aExtVersion2)
        {
            Int64 parsedExtVersion1 = VersionToInt64(aExtVersion1);
            Int64 parsedExtVersion2 = VersionToInt64(aExtVersion2);
            return parsedExtVersion1.CompareTo(parsedExtVersion2);
        }

        public static Int64 VersionToInt64(string aValue)
        {
            string tmpMajor = string.Empty;
            string tmpMinor = string.Empty;
            string tmpRelease = string.Empty;
            string tmpBuild = string.Empty;

            Int64 tmpResult = 0;

            // Any character other than a digit or a dot makes the whole version 0; for example,
            // "2.0-beta" returns 0 before any parsing.
            for (int i = 0, z = aValue.Length; i < z; i++)
                if (!(aValue[i] >= '0' && aValue[i] <= '9') && aValue[i] != '.')
                    return tmpResult;

            sbyte tmpCurrentPart = 1;
            for (int i = 0; i < aValue.Length;)
            {
                if (aValue[i] == '.')
                {
                    tmpCurrentPart++;
                    i++;
                    continue;
                }

                switch (tmpCurrentPart)
                {
                    case 4:
                        tmpBuild = $"{tmpBuild}{aValue[i]}";
                        break;

                    case 3:
                        tmpRelease = $"{tmpRelease}{aValue[i]}";
                        break;

                    case 1:
                        tmpMajor = $"{tmpMajor}{aValue[i]}";
                        break;

                    case 2:
                        tmpMinor = $"{tmpMinor}{aValue[i]}";
                        break;
                }
                i++;
            }

            // A part that is empty or does not parse, such as the missing ones in "3" or "1..2",
            // counts as 0.
            _ = Int64.TryParse(tmpBuild, out Int64 tmpParsedBuild);
            _ = Int64.TryParse(tmpRelease, out Int64 tmpParsedRelease);
            _ = Int64.TryParse(tmpMajor, out Int64 tmpParsedMajor);
            _ = Int64.TryParse(tmpMinor, out Int64 tmpParsedMinor);

            tmpResult = tmpParsedMajor    * 0xFFFFFFFFFFFFL +
                        tmpParsedMinor    * 0xFFFFFFFFL +
                        tmpParsedRelease  * 0xFFFFL +
                        tmpParsedBuild;

            return tmpResult;
        }

        /// <summary>
        /// Shows a No/Yes confirmation that names the extension's title, or the HRID when the
        /// registry has no such item. A Yes posts a command that opens the extension manager on its
        /// available list and returns true. A No, or a missing client or registry, returns false.
        /// </summary>
        public static bool WarnInvalidExtension(string aHRID, TExtensionState aState, string aUserMessage = "")
        {
            // Both arrays are indexed by the numeric value of aState, so their order must match
            // the TExtensionState values: NotInstalled, Installed, Disabled, OutOfDate.
            string[] tmpStateStr = new string[] { "not installed", "installed", "disabled", "out of date" };
            string[] tmpActionStr = new string[] { "install", "keep", "enable", "update" };

            if (GlobalVars.Client == null)
                return false;

            IPluginsRegistry tmpRegistry = GlobalVars.Client.GetPluginsRegistry();

            if (tmpRegistry == null)
                return false;

            string tmpExtName;
            IPluginsRegistryItem tmpExtItem = tmpRegistry.FindItemByHRID(aHRID);
            if (tmpExtItem != null)
                tmpExtName = tmpExtItem.GetTitle();
            else
                tmpExtName = aHRID;

            string tmpMessage = string.Empty;
            if (!string.IsNullOrEmpty(aUserMessage))
            {
                // tmpMessage is still empty here, so this puts the user message and a blank line
                // in front of the extension text.
                tmpMessage = $"{aUserMessage}\r\n\r\n{tmpMessage}";
            }
            tmpMessage += $"Extension \"{tmpExtName}\" is {tmpStateStr[(int)aState]}.";
            tmpMessage = $"{tmpMessage}\r\nDo you want to {tmpActionStr[(int)aState]} it?";
            if (Utils.ConfirmNoYesWithCaptionExclamation("Extension Error", tmpMessage))
            {
                string tmpStr = "Category=Available";
                Utils.MessageRouterPostCommandToModule("ExtensionManager:ManageExtensions", ref tmpStr, null);
                return true;
            }

            return false;
        }

        #region Delegates

        public delegate void TProcessActiveExtensionCallback(string aExtensionRootFolder, ref bool aBreakProcessing);
        public delegate bool TProcessExtensionCallback(object item);

        #endregion
    }
}
