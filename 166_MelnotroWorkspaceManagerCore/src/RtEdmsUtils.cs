/*
 * Wraps the connected Workspace's vault API for the rest of the module. Callers resolve an
 * installed vault by GUID through GetVault, then look up item revisions, prefetch revisions and
 * their download URLs into the vault file cache, or ask that cache for a revision's file on disk.
 * Vault results go through the HandleVaultResult overloads, which all end in the bool version; it
 * shows an error dialog unless silent mode is on. The DesignReuse 2.0 option is read once and kept
 * in a static field for the process.
 */
using Rt_EDMS;
using System;
using System.IO;
using System.Windows.Forms;
using DXP;
using Melnotro.Dxp.Classes;

namespace Melnotro.WorkspaceManager.Core
{
    public static class RtEdmsUtils
    {
        public const string ParamNameVaultGUID = "VaultGUID";
        public const string ParamNameItemGUID = "ItemGUID";
        public const string ParamNameRevisionGUID = "RevisionGUID";
        private static bool? isDesignReuse2Enabled;
        public const string ParamNameFileExt = "FileExt";

        /// <summary>
        /// A null result counts as a failure with the message "No response received."; otherwise
        /// the result's own success flag and message decide the outcome.
        /// </summary>
        private static bool HandleVaultResult(IEDM_Result aResult, string aDescription = "", bool aSilentMode = false)
        {
            if (aResult == null)
            {
                return HandleVaultResult(false, "No response received.", aDescription, aSilentMode);
            }
            return HandleVaultResult(aResult.GetSuccess(), aResult.GetMessage(), aDescription, aSilentMode);
        }

        /// <summary>
        /// Passes the async result's output back through the overloads, so it is judged like a
        /// direct vault result; only a missing async result itself is caught here.
        /// </summary>
        private static bool HandleVaultResult(IEDM_AsyncResult aResult, string aDescription = "", bool aSilentMode = false)
        {
            if (aResult == null)
            {
                return HandleVaultResult(false, "No response received.", aDescription, aSilentMode);
            }
            return HandleVaultResult(aResult.GetOutput(), aDescription, aSilentMode);
        }

        /// <summary>
        /// Builds the dialog text from the description, or from a generic header when none is
        /// given, then a newline and the vault message; e.g. an empty description and message
        /// "Timeout" give the header line followed by "Timeout". The dialog appears only on failure
        /// with silent mode off, and aSuccess is returned unchanged either way.
        /// </summary>
        private static bool HandleVaultResult(bool aSuccess, String aMessage, String aDescription = "", bool aSilentMode = false)
        {
            string lErrorMessage;
            if (string.IsNullOrEmpty(aDescription))
            {
                lErrorMessage = "A problem has occurred communicating with your connected Workspace:";
            }
            else
            {
                lErrorMessage = aDescription;
            }
            lErrorMessage = lErrorMessage + "\n" + aMessage;

            var lResult = aSuccess;
            if (!aSuccess && !aSilentMode)
            {
                DXP.Utils.ShowError(lErrorMessage);
            }
            return lResult;
        }

        public static bool GetItemNamesFromGUIDs(string aVaultGUID, string aItemRevisionGUID, bool aSilentMode, out string aVaultName,
            out string aItemRevisionName, out string aItemName)
        {
            aVaultName = string.Empty;
            aItemRevisionName = string.Empty;
            aItemName = string.Empty;

            if (string.IsNullOrEmpty(aVaultGUID))
            {
                return false;
            }

            IEDMS_Vault lVault = EDP.Utils.GetVaultManager().GetInstalledVaultByGUID(aVaultGUID);

            if (lVault == null)
            {
                return false;
            }

            aVaultName = lVault.GetHRID();

            // Without a revision GUID only the vault name is filled in, and the call still
            // succeeds.
            if (string.IsNullOrEmpty(aItemRevisionGUID) == false)
            {
                IULB_ItemRevisionsResult lItemRevisionsResult = lVault.GetItemRevisionsByGUID(aItemRevisionGUID,
                    new TEDMS_VaultFlags(new TEDMS_VaultFlag[1]), null, null);

                // Success needs both a successful vault result and at least one revision. A failed
                // result shows a dialog unless aSilentMode is set, while an empty revision list
                // fails without one.
                bool lItemLookupSuccess = HandleVaultResult(lItemRevisionsResult.GetResult(), string.Empty, aSilentMode) &&
                                          lItemRevisionsResult.GetFirstItemRevision() != null;

                if (lItemLookupSuccess)
                {
                    aItemRevisionName = lItemRevisionsResult.GetFirstItemRevision().GetHRID();
                    aItemName = lItemRevisionsResult.GetFirstItemRevision().GetItemHRID();
                }

                return lItemLookupSuccess;
            }

            return true;
        }

        public static bool GetVault(string aVaultGUID, out IEDMS_Vault aVault)
        {
            aVault = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(aVaultGUID);
            return aVault != null;
        }

        /// <summary>
        /// aRevisionGUIDs is a '|'-separated list sent as one request string. Every failure, a
        /// timed-out wait included, returns quietly without caching anything.
        /// </summary>
        public static void WarmRevisionsCache(string aVaultGUID, string aRevisionGUIDs)
        {
            IEDMS_Vault lVault;
            if (!GetVault(aVaultGUID, out lVault))
            {
                return;
            }
            var lRevisionsResult = lVault.GetItemRevisionsByGUID(aRevisionGUIDs, new TEDMS_VaultFlags(), null, null);
            var lUrlsResult = lVault.GetItemRevisionDownloadURLs(aRevisionGUIDs, new TEDMS_VaultFlags(), null, null);
            // Both requests are started before the single wait on the list, which returns false if
            // they are not done within the limit of 30.
            var lResultsList = lVault.CreateAsyncResultList();
            lResultsList.Add(lRevisionsResult);
            lResultsList.Add(lUrlsResult);
            if (!lResultsList.WaitUntilDone(30))
            {
                return;
            }
            if (lRevisionsResult.GetResult() == null || !lRevisionsResult.GetResult().GetSuccess() || lUrlsResult.GetResult() == null || !lUrlsResult.GetResult().GetSuccess())
            {
                return;
            }
            var lGuids = aRevisionGUIDs.Split('|');
            // URLs are matched to GUIDs by position, so the counts must agree; e.g. "A|B" needs
            // exactly two URLs, and URL 1 is used for B.
            if (lGuids.Length != lUrlsResult.GetURLs().GetCount())
            {
                return;
            }
            var lCache = EDP.Utils.GetEDMS_VaultFileCache();
            var i = 0;
            for (int lGuidsCount = lGuids.Length; i < lGuidsCount; i++)
            {
                // A GUID with no revision is skipped, but i still advances, so later GUIDs keep
                // their URL pairing.
                var lRevision = lRevisionsResult.GetItemRevisionByGUID(lGuids[i]);
                if (lRevision == null)
                {
                    continue;
                }
                lCache.GetCachedFilesForItemRevisionEx(lVault, lRevision, lUrlsResult.GetURLs().GetItem(i), new TEDMS_VaultFlags(), null, null);
            }
        }

        /// <summary>
        /// Returns an empty string on every failure: a null input, a failed cache lookup, a missing
        /// cache folder, or a found path that does not exist on disk.
        /// </summary>
        public static string GetRevisionDocumentFromVaultCache(IEDMS_Vault aVault, IULB_ItemRevision aRevision, string aFileExt = "")
        {
            if (aVault == null)
            {
                return string.Empty;
            }
            if (aRevision == null)
            {
                return string.Empty;
            }

            var lStopWatch = System.Diagnostics.Stopwatch.StartNew();

            try
            {
                var lResult = EDP.Utils.GetEDMS_VaultFileCache().GetItemRevisionCachedFilesPath(aVault, aRevision, TULB_ReleasedFileType.EDMS_FILE_RELEASED_AS_RECORDED);
                if (!lResult.GetSuccess())
                {
                    return string.Empty;
                }

                if (!Directory.Exists(lResult.GetFilePath()))
                {
                    return string.Empty;
                }

                lResult = EDP.Utils.GetEDMS_VaultFileCache().FindFirstFilePath(aVault, aRevision, TULB_ReleasedFileType.EDMS_FILE_RELEASED_AS_RECORDED, aFileExt);
                if (!lResult.GetSuccess())
                {
                    return string.Empty;
                }

                if (!File.Exists(lResult.GetFilePath()))
                {
                    return string.Empty;
                }

                return lResult.GetFilePath();
            }
            finally
            {
                // Runs on every path after the null checks, so the elapsed time is traced for
                // successes and empty results alike.
                lStopWatch.Stop();
                Logger.Trace("GetRevisionDocumentFromVaultCache = %d ms (RevisionGUID = %s; FileExt = \"%s\")", lStopWatch.ElapsedMilliseconds, aRevision.GetGUID(), aFileExt);
            }
        }

        /// <summary>
        /// DesignReuse 2.0 feature
        /// </summary>
        public static bool IsDesignReuse2Enabled
        {
            get
            {
                // The option is read once. A missing option counts as disabled, and later changes
                // to it are not seen by this process.
                if (!isDesignReuse2Enabled.HasValue)
                {
                    var lPropertyManager = DXP.GlobalVars.Client.GetInternalOptions();
                    isDesignReuse2Enabled = lPropertyManager.OptionExists("System.DesignReuse2.0") && lPropertyManager.ReadBoolean("System.DesignReuse2.0");
                }
                return isDesignReuse2Enabled.Value;
            }
        }
    }
}
