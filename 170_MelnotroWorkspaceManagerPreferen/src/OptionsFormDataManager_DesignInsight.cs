/*
 * Copies the insight display settings held by the client API to and from an exported ini file, and
 * imports them from earlier registry settings. Every load route builds an IOptionsReader and hands
 * it to LoadFromIniFile, and SaveToIniFile is its mirror, so both share the key constants below.
 * The ini section and the registry section differ: ini files use SectionSysPrefDesignInsight,
 * while registry imports read the Client subkey under "Client Preferences". Settings go straight
 * through the client API getters and setters. This class keeps no copy of them.
 */
using System;
using System.IO;
using Melnotro.Dxp.Classes;
using Melnotro.Com;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.WorkspaceManager.Preferences
{
    class OptionsFormDataManager_DesignInsight : WSMOptionsFormDataManager
    {
        #region "-----Constants and variables -----"
        
        /// <summary>
        /// LoadSettingsFromFiles matches this name against list entries by file name only, ignoring
        /// case.
        /// </summary>
        private const string FileNameSysPrefDesignInsight = "WorkspaceManager_DesignInsight.ini";
        private const string SectionSysPrefDesignInsight = "SysPref_DesignInsight";
        /// <summary>
        /// These key strings appear in exported files and are used by both save and load. Changing
        /// one stops older exports from supplying that setting, which then keeps its current value.
        /// </summary>
        private const string IdentEnableDocumentInsight = "DocumnetInsight";
        private const string IdentEnableProjectInsight = "ProjectInsight";
        private const string IdentEnableConnectivityInsight = "ConnectivityInsight";
        private const string IdentEnableHyperlinkInsight = "HyperlinkInsight";
        private const string IdentConnectivityInsightHoverTree = "ConnectivityInsightHoverTree";
        private const string IdentConnectivityInsightHoverPreview = "ConnectivityInsightHoverPreview";
        private const string IdentConnectivityInsightHoverTextHint = "ConnectivityInsightHoverTextHint";
        private const string IdentConnectivityInsightClickTree = "ConnectivityInsightClickTree";
        private const string IdentConnectivityInsightClickPreview = "ConnectivityInsightClickPreview";
        private const string IdentConnectivityInsightClickTextHint = "ConnectivityInsightClickTextHint";
        private const string IdentConnectivityInsightHoverDelay = "ConnectivityInsightHoverDelay";
        private const string IdentHyperlinkInsightHoverEnabled = "HyperlinkInsightHoverEnabled";
        private const string IdentHyperlinkInsightClickEnabled = "HyperlinkInsightClickEnabled";

        #endregion

        public OptionsFormDataManager_DesignInsight()
        {
        }

        /// <summary>
        /// Joins the client's export-preferences folder with the fixed file name, so every save
        /// goes to the same path.
        /// </summary>
        private string GetIniFileName()
        {
            return Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameSysPrefDesignInsight);
        }


        #region "-----Load Save implementation methods -----"


        /// <summary>
        /// Sets thirteen settings in a fixed order. Each read uses the value currently in effect as
        /// its default, so a key the source lacks writes back the same value. The API reference is
        /// fetched once and used for every getter and setter.
        /// </summary>
        private void LoadFromIniFile(IOptionsReader aIniFile, string aSection)
        {
            IClientAPI_Interface api = DXP.GlobalVars.ClientAPI;

            api.SetPrefEnableDocumentInsight(aIniFile.ReadBoolean(aSection, IdentEnableDocumentInsight, api.GetPrefEnableDocumentInsight()));
            api.SetPrefEnableProjectInsight(aIniFile.ReadBoolean(aSection, IdentEnableProjectInsight, api.GetPrefEnableProjectInsight()));
            api.SetPrefEnableConnectivityInsight(aIniFile.ReadBoolean(aSection, IdentEnableConnectivityInsight, api.GetPrefEnableConnectivityInsight()));
            api.SetPrefEnableHyperlinkInsight(aIniFile.ReadBoolean(aSection, IdentEnableHyperlinkInsight, api.GetPrefEnableHyperlinkInsight()));

            api.SetPrefConnectivityInsightHoverTree(aIniFile.ReadBoolean(aSection, IdentConnectivityInsightHoverTree, api.GetPrefConnectivityInsightHoverTree()));
            api.SetPrefConnectivityInsightHoverPreview(aIniFile.ReadBoolean(aSection, IdentConnectivityInsightHoverPreview, api.GetPrefConnectivityInsightHoverPreview()));
            api.SetPrefConnectivityInsightHoverTextHint(aIniFile.ReadBoolean(aSection, IdentConnectivityInsightHoverTextHint, api.GetPrefConnectivityInsightHoverTextHint()));

            api.SetPrefConnectivityInsightClickTree(aIniFile.ReadBoolean(aSection, IdentConnectivityInsightClickTree, api.GetPrefConnectivityInsightClickTree()));
            api.SetPrefConnectivityInsightClickPreview(aIniFile.ReadBoolean(aSection, IdentConnectivityInsightClickPreview, api.GetPrefConnectivityInsightClickPreview()));
            api.SetPrefConnectivityInsightClickTextHint(aIniFile.ReadBoolean(aSection, IdentConnectivityInsightClickTextHint, api.GetPrefConnectivityInsightClickTextHint()));

            api.SetPrefHyperlinkInsightHoverEnabled(aIniFile.ReadBoolean(aSection, IdentHyperlinkInsightHoverEnabled, api.GetPrefHyperlinkInsightHoverEnabled()));
            api.SetPrefHyperlinkInsightClickEnabled(aIniFile.ReadBoolean(aSection, IdentHyperlinkInsightClickEnabled, api.GetPrefHyperlinkInsightClickEnabled()));

            // The hover delay is the only integer setting. Its fallback is also the delay in
            // effect.
            api.SetPrefConnectivityInsightHoverDelay(aIniFile.ReadInteger(aSection, IdentConnectivityInsightHoverDelay, api.GetPrefConnectivityInsightHoverDelay()));
        }

        /// <summary>
        /// Writes every key LoadFromIniFile reads, each value taken directly from the client API,
        /// so a saved section can be fully restored.
        /// </summary>
        private void SaveToIniFile(IOptionsWriter aIniFile, string aSection)
        {
            IClientAPI_Interface api = DXP.GlobalVars.ClientAPI;

            aIniFile.WriteBoolean(aSection, IdentEnableDocumentInsight, api.GetPrefEnableDocumentInsight());
            aIniFile.WriteBoolean(aSection, IdentEnableProjectInsight, api.GetPrefEnableProjectInsight());
            aIniFile.WriteBoolean(aSection, IdentEnableConnectivityInsight, api.GetPrefEnableConnectivityInsight());
            aIniFile.WriteBoolean(aSection, IdentEnableHyperlinkInsight, api.GetPrefEnableHyperlinkInsight());

            aIniFile.WriteBoolean(aSection, IdentConnectivityInsightHoverTree, api.GetPrefConnectivityInsightHoverTree());
            aIniFile.WriteBoolean(aSection, IdentConnectivityInsightHoverPreview, api.GetPrefConnectivityInsightHoverPreview());
            aIniFile.WriteBoolean(aSection, IdentConnectivityInsightHoverTextHint, api.GetPrefConnectivityInsightHoverTextHint());

            aIniFile.WriteBoolean(aSection, IdentConnectivityInsightClickTree, api.GetPrefConnectivityInsightClickTree());
            aIniFile.WriteBoolean(aSection, IdentConnectivityInsightClickPreview, api.GetPrefConnectivityInsightClickPreview());
            aIniFile.WriteBoolean(aSection, IdentConnectivityInsightClickTextHint, api.GetPrefConnectivityInsightClickTextHint());

            aIniFile.WriteBoolean(aSection, IdentHyperlinkInsightHoverEnabled, api.GetPrefHyperlinkInsightHoverEnabled());
            aIniFile.WriteBoolean(aSection, IdentHyperlinkInsightClickEnabled, api.GetPrefHyperlinkInsightClickEnabled());

            aIniFile.WriteInteger(aSection, IdentConnectivityInsightHoverDelay, api.GetPrefConnectivityInsightHoverDelay());
        }


        #endregion

        #region "-----Save Load methods -----"

        /// <summary>
        /// Flush runs before the existence test. The file is added to the list only if it is on
        /// disk afterwards, so a failed write simply leaves it out.
        /// </summary>
        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {
            string iniFileName = GetIniFileName();
            IOptionsWriter iniFile = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(iniFileName);
            SaveToIniFile(iniFile, SectionSysPrefDesignInsight);
            iniFile.Flush();
            //  returning Settings file
            if (File.Exists(iniFileName))
            {
                aSettingsFiles.Add(iniFileName);
            }
        }

        /// <summary>
        /// Loads only the first entry whose file name matches. The loop ends there even when the
        /// file is missing, so a later duplicate is never used. aDocumentsInstallPath is not used.
        /// If the reader is not a Disposable, the cast gives null and nothing is disposed.
        /// </summary>
        public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
        {
            int count = aSettingsFiles.GetCount();
            for (int lLoop = 0; lLoop < count; lLoop++)
            {
                string lFileName = aSettingsFiles.GetItem(lLoop);
                if (string.Equals(Path.GetFileName(lFileName), FileNameSysPrefDesignInsight, StringComparison.OrdinalIgnoreCase))
                {
                    if (!File.Exists(lFileName))
                    {
                        break;
                    }

                    IOptionsReader reader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(lFileName);
                    using ((reader as Disposable))
                    {
                        LoadFromIniFile(reader, SectionSysPrefDesignInsight);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// A null or empty registry path means there is nothing to import. These settings come from
        /// the Client subkey and the "Client Preferences" section, not from the WorkspaceManager
        /// subkey used elsewhere.
        /// </summary>
        public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
        {
            string regPath = OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex);
            if (string.IsNullOrEmpty(regPath))
            {
                return;
            }

            regPath = Path.Combine(regPath, "Client");
            IOptionsReader reader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(regPath);
            using ((reader as Disposable))
            {
                LoadFromIniFile(reader, "Client Preferences");
            }
        }

        /// <summary>
        /// Reads the same subkey and section as the previous-version import. aExtractedPath is not
        /// used.
        /// </summary>
        public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
        {
            IOptionsReader reader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromRegistry(Path.Combine(aRegistryPath, "Client"));
            using ((reader as Disposable))
            {
                LoadFromIniFile(reader, "Client Preferences");
            }
        }


        #endregion
    }
}
