/*
 * Transfers the portal preferences held by PortalPreferencesUtils. The exported INI file, under
 * SysPref_Portal, carries the connect mode, sign-in at startup, the IAgree flag and the portal
 * address. Older registry layouts are read from the CyleLioortal key: the Account section supplies
 * the remember flags, user name, password, sign-in and IAgree values, and the General section
 * supplies the connect mode. The portal address is not read from those layouts. The exported file
 * contains no user name or password, so those are imported only from registry sources.
 */
using Melnotro;
using Melnotro.Dxp.Classes;
using Melnotro.Workspace.Core;
using DXP;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

using System;
using System.IO;

namespace Melnotro.WorkspaceManager.Preferences
{
    internal class OptionsFormDataManager_Portal : WSMOptionsFormDataManager
    {
        private const string FileNameSysPrefPortal = "WorkspaceManager_Portal.ini";
        private const string SectionSysPrefPortal  = "SysPref_Portal";

        public OptionsFormDataManager_Portal() { }

        private string GetIniFileName()
        {
            return Path.Combine(GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameSysPrefPortal);
        }

        /// <summary>
        /// Every value falls back to its current setting when absent. The keys read here are the
        /// same four that SaveToIniFile writes.
        /// </summary>
        private void LoadFromIniFile(IOptionsReader aIniFile, string aSection)
        {
            // The mode is stored as its string form from ConnectWithMelnotroStrings, indexed by
            // the enum value. Save must use the same table.
            PortalPreferencesUtils.SetConnectWithMelnotro(
                PortalPreferencesUtils.StringToConnectWithMelnotro(
                    aIniFile.ReadString(aSection,
                                        "ConnectWithMelnotro",
                                        PortalPreferencesUtils.ConnectWithMelnotroStrings[(int)PortalPreferencesUtils.ConnectWithMelnotro()])));
            PortalPreferencesUtils.SetSigninAtStartup(
                aIniFile.ReadBoolean(aSection,
                                     "SigninAtStartup",
                                     PortalPreferencesUtils.SigninAtStartup()));
            PortalPreferencesUtils.SetIAgree(
                aIniFile.ReadBoolean(aSection,
                                     "IAgree",
                                     PortalPreferencesUtils.IAgree()));
            // The address is stored under the key PortalSecure1, which Save must also use.
            PortalPreferencesUtils.SetPortalAddress(
                aIniFile.ReadString(aSection,
                                    "CyleLioortalSecure1",
                                    PortalPreferencesUtils.PortalAddress()));
        }

        /// <summary>
        /// The connect mode is written as its table string, so it must parse back through
        /// StringToConnectWithMelnotro on load. The address key string must stay identical to the
        /// one LoadFromIniFile reads.
        /// </summary>
        private void SaveToIniFile(IOptionsWriter aIniFile, string aSection)
        {
            aIniFile.WriteString(aSection,
                                 "ConnectWithMelnotro",
                                 PortalPreferencesUtils.ConnectWithMelnotroStrings[(int)PortalPreferencesUtils.ConnectWithMelnotro()]);
            aIniFile.WriteBoolean(aSection,
                                  "SigninAtStartup",
                                  PortalPreferencesUtils.SigninAtStartup());
            aIniFile.WriteBoolean(aSection,
                                  "IAgree",
                                  PortalPreferencesUtils.IAgree());
            aIniFile.WriteString(aSection,
                                 "CyleLioortalSecure1",
                                 PortalPreferencesUtils.PortalAddress());
        }

        /// <summary>
        /// Each remember flag is read and stored first. The user name and password are read only
        /// when their flag is true, and when a flag is false the stored value is left as it was.
        /// </summary>
        private void LoadAccountSettingsFromRegistryIniFile(IOptionsReader aRegFile, string aSection)
        {
            // Load Account settings
            bool rememberUsername = aRegFile.ReadBoolean(aSection, "RememberUsername", PortalPreferencesUtils.RememberUsername());
            PortalPreferencesUtils.SetRememberUsername(rememberUsername);
            if (rememberUsername)
                PortalPreferencesUtils.SetUsername(
                    aRegFile.ReadString(aSection, "Username", PortalPreferencesUtils.Username())
                );

            bool rememberPassword = aRegFile.ReadBoolean(aSection, "RememberPassword", PortalPreferencesUtils.RememberPassword());
            PortalPreferencesUtils.SetRememberPassword(rememberPassword);
            if (rememberPassword)
            {
                // The value read here is passed through DecryptPassword before it is given to
                // SetPassword.
                string password = aRegFile.ReadString(aSection, "Password", PortalPreferencesUtils.Password());
                // Decrypt
                password = PortalPreferencesUtils.EncryptUtils.DecryptPassword(password);
                PortalPreferencesUtils.SetPassword(password);
            }

            //Sign in to Melnotro Portal at startup
            PortalPreferencesUtils.SetSigninAtStartup(aRegFile.ReadBoolean(aSection, "SigninAtStartup", PortalPreferencesUtils.SigninAtStartup()));
            //Load Read/Send data from IAgree
            PortalPreferencesUtils.SetIAgree(aRegFile.ReadBoolean(aSection, "IAgree", PortalPreferencesUtils.IAgree()));
        }

        /// <summary>
        /// The old General section holds only the connect mode, stored in the same string form as
        /// the exported file.
        /// </summary>
        private void LoadGeneralSettingsFromRegistryIniFile(IOptionsReader aRegFile, string aSection)
        {
            // Load General settings
            PortalPreferencesUtils.SetConnectWithMelnotro(
                PortalPreferencesUtils.StringToConnectWithMelnotro(
                    aRegFile.ReadString(aSection, "ConnectWithMelnotro", PortalPreferencesUtils.ConnectWithMelnotroStrings[(int)PortalPreferencesUtils.ConnectWithMelnotro()]))
            );
        }

        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {
            // Save to the [Export Preferences]/WorkspaceManager_Portal.ini
            string wkFName = GetIniFileName();
            IOptionsWriter rfPortal = GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(wkFName);

            SaveToIniFile(rfPortal, SectionSysPrefPortal);
            rfPortal.Flush();
            // The file is added to the list only when it exists after flushing.
            if (File.Exists(wkFName))
            {
                aSettingsFiles.Add(wkFName);
            }

        }

        public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
        {
            int count = aSettingsFiles.GetCount();

            for (int i = 0; i < count; i++)
            {
                string fileName = aSettingsFiles.GetItem(i);

                if (string.Equals(Path.GetFileName(fileName), FileNameSysPrefPortal, StringComparison.OrdinalIgnoreCase))
                {
                    // Stops at the first entry named WorkspaceManager_Portal.ini; if that file is
                    // missing, the scan ends without loading anything.
                    if (!File.Exists(fileName))
                        break; //Ini file doesn't exist in the exported package

                    //Load the imported ini file
                    IOptionsReader iniFile = GlobalVars.Client
                        .GetOptionsManager()
                        .GetOptionsReader_FromIniFile(fileName);
                    using (iniFile as Disposable)
                    {
                        //Portal preferences
                        this.LoadFromIniFile(iniFile, SectionSysPrefPortal);
                    }

                    break;
                }
            }

        }

        /// <summary>
        /// Older versions split portal settings into the Account and General sections under the
        /// Portal key.
        /// </summary>
        public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
        {
            string portal_keyRegRelPath = OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex);
            // An empty path means the previous version has no portal key to read.
            if (string.IsNullOrEmpty(portal_keyRegRelPath))
                return;
            portal_keyRegRelPath = Path.Combine(portal_keyRegRelPath, "CyleLioortal");

            IOptionsReader regFile = GlobalVars.Client
                .GetOptionsManager()
                .GetOptionsReader_FromRegistry(portal_keyRegRelPath);

            using (regFile as Disposable)
            {
                // Account is loaded before General. The two set different preferences, so their
                // order does not change the result.
                LoadAccountSettingsFromRegistryIniFile(regFile, "Account");
                LoadGeneralSettingsFromRegistryIniFile(regFile, "General");
            }

        }

        /// <summary>
        /// Reads the same Account and General layout from the CyleLioortal key under the given
        /// registry path; aExtractedPath is not used.
        /// </summary>
        public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
        {
            IOptionsReader regFile = GlobalVars.Client
                .GetOptionsManager()
                .GetOptionsReader_FromRegistry(Path.Combine(aRegistryPath, "CyleLioortal"));

            using (regFile as Disposable)
            {
                this.LoadAccountSettingsFromRegistryIniFile(regFile, "Account");
                this.LoadGeneralSettingsFromRegistryIniFile(regFile, "General");
            }

        }

    }
}
