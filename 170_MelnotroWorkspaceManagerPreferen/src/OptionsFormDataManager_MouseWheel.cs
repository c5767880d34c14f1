/*
 * Keeps one MouseConfigurationOptions object for the mouse-wheel preferences and moves it between
 * the SCH and PCB servers, two exported INI files and older registry keys. The constructor gives
 * each instance its own client id and registers it as a listener for
 * MSG_MOUSECONFIGURATIONUPDATED. Notify then refills the options whenever that message arrives.
 * Dispose or the finalizer removes the registration. Saving first sends a read request to both
 * servers and then writes the options to both INI files. Loading from files or from a previous
 * version imports into the options and then sends a write request carrying the exported string to
 * both servers.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Workspace.Core;
using DXP;
using OptionsDataManager.Interfaces;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_MouseConfigurationOptions;
using RT_OptionsDataManager;

using System;
using System.IO;
using System.Threading;

namespace Melnotro.WorkspaceManager.Preferences
{
    internal class OptionsFormDataManager_MouseWheel : WSMOptionsFormDataManager
        , IMouseWheelOptionsFormDataManager
        , IDisposable
        , IOptionsMessageCallbackRecv
    {
        /// <summary>
        /// Counter shared by every instance; each constructor increments it before reading it, so
        /// the first instance gets id 101 and the second gets 102.
        /// </summary>
        private static int currentClientId = 100;

        /// <summary>
        /// These names are compared case-insensitively with the file-name part of each entry in the
        /// settings list on load, and are combined with the export-preferences folder on save.
        /// </summary>
        private const string FileNamePcbPrefMouseConfig = "Pcb__MouseConfig.ini";
        private const string FileNameSchPrefsMouseConfiguration = "Sch_MouseConfiguration.ini";

        /// <summary>
        /// Registry sub-keys read when importing from a previous version. The SCH value is also
        /// passed to StartServer as the server name, while the PCB server is started as "PCB"
        /// rather than "AdvPCB".
        /// </summary>
        private const string RegSectionPcbPrefsMouseConfig = "AdvPCB";
        private const string RegSectionSchPrefsMouseConfig = "SCH";

        /// <summary>
        /// Destination listener ids for read and write requests: the first is used for the SCH
        /// server and the second for the PCB server.
        /// </summary>
        private const int ListenerIdSch = 3;
        private const int ListenerIdPcb = 2;

        /// <summary>
        /// Single options instance shared by the interface methods, Notify and every import and
        /// export path. It has no setter, so it is never replaced, only refilled.
        /// </summary>
        public MouseConfigurationOptions MouseConfigurationOptions { get; }

        /// <summary>
        /// Id this instance listens under and sends from; the same value is passed when
        /// unregistering, so it must not change after construction.
        /// </summary>
        private int clientId;
        /// <summary>
        /// Set before the one call to Dispose(bool) from either Dispose or the finalizer, so the
        /// unregister code runs at most once per object.
        /// </summary>
        private bool disposed;

        public OptionsFormDataManager_MouseWheel()
        {
            MouseConfigurationOptions = new MouseConfigurationOptions();

            Interlocked.Increment(ref currentClientId);
            this.clientId = currentClientId;

            // Registration is skipped when no client exists; the unregister call in Dispose(bool)
            // is null-guarded the same way.
            GlobalVars.Client?.GetOptionsManager()
                            .RegisterMessageListenerIntf(clientId,
                                (int)TWSM.MSG_MOUSECONFIGURATIONUPDATED,
                                this);

        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization; it
        /// reaches the same unregister code.
        /// </summary>
        ~OptionsFormDataManager_MouseWheel()
        {
            if (!disposed)
            {
                disposed = true;

                // If disposing equals false, the method has been called by the system-called Finalize method.
                // If disposing equals true, the method has been called directly or indirectly by a user's code.
                // Managed and unmanaged resources can be disposed.
                Dispose(false);
            }
        }

        public void Dispose()
        {
            if (!disposed)
            {
                disposed = true;

                // If disposing equals false, the method has been called by the system-called Finalize method.
                // If disposing equals true, the method has been called directly or indirectly by a user's code.
                // Managed and unmanaged resources can be disposed.
                Dispose(true);
                // Prevents the finalizer from running later for an object that has already been
                // unregistered.
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// The disposing flag is not consulted, so both paths do the same work: the listener is
        /// removed by this instance's id and the message code it registered for.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            GlobalVars.Client?.GetOptionsManager()
                              .UnregisterMessageListener(clientId,
                                                         (int)TWSM.MSG_MOUSECONFIGURATIONUPDATED);
        }

        /// <summary>
        /// Messages with any other code are ignored. A matching message refills the options by
        /// passing its parameter string to ImportFromString.
        /// </summary>
        public void Notify(int argSenderId, int argMessageCode, string argParameters)
        {
            if (argMessageCode == (int)TWSM.MSG_MOUSECONFIGURATIONUPDATED)
            {
                MouseConfigurationOptions.ImportFromString(argParameters);
            }
        }

        #region IMouseWheelOptionsFormDataManager implementation

        /// <summary>
        /// Uses the enum's integer value as the index into Actions, so the enum order and the
        /// collection order must agree.
        /// </summary>
        public IConfigMouseAction Options_Actions(TMouseActionKind argKind)
        {
            return MouseConfigurationOptions.Actions[(int)argKind];
        }

        public void Options_EnumUsedMouseActions(IEnumMouseActionsProc argEnumMouseActionsProc)
        {
            MouseConfigurationOptions.EnumUsedMouseActions(argEnumMouseActionsProc);
        }

        public void Options_SetState_Default()
        {
            MouseConfigurationOptions.SetState_Default();
        }

        #endregion

        /// <summary>
        /// Calls StartServer for both servers, then sends each one a read request with empty
        /// parameters from this client id. Nothing is sent when there is no client. The method does
        /// not itself change MouseConfigurationOptions.
        /// </summary>
        public void ReadMouseConfugurationFromServers()
        {
            if (GlobalVars.Client != null)
            {
                GlobalVars.Client.StartServer(RegSectionSchPrefsMouseConfig);                               // SCH
                GlobalVars.Client.StartServer("PCB");
                GlobalVars.Client.GetOptionsManager()                                                       // SCH
                                 .SendMessageToListener(clientId,                                           // SCH
                                                        ListenerIdSch,                                      // SCH
                                                        (int)TWSM.MSG_READMOUSECONFIGURATION,               // SCH
                                                        string.Empty);                                      // SCH
                GlobalVars.Client.GetOptionsManager()                                                       // PCB
                                 .SendMessageToListener(clientId,                                           // PCB
                                                        ListenerIdPcb,                                      // PCB
                                                        (int)TWSM.MSG_READMOUSECONFIGURATION,               // PCB
                                                        string.Empty);                                      // PCB
            }
        }

        /// <summary>
        /// Exports the options once and sends the same string to both servers, so SCH and PCB
        /// receive identical settings.
        /// </summary>
        public void WriteMouseConfugurationToServers()
        {
            if (GlobalVars.Client != null)
            {
                GlobalVars.Client.StartServer(RegSectionSchPrefsMouseConfig);                               // SCH
                GlobalVars.Client.StartServer("PCB");
                string parameters = MouseConfigurationOptions.ExportToString();
                GlobalVars.Client.GetOptionsManager()                                                       // SCH
                                 .SendMessageToListener(clientId,                                           // SCH
                                                        ListenerIdSch,                                      // SCH
                                                        (int)TWSM.MSG_WRITEMOUSECONFIGURATION,              // SCH
                                                        parameters);                                        // SCH
                GlobalVars.Client.GetOptionsManager()                                                       // PCB
                                 .SendMessageToListener(clientId,                                           // PCB
                                                        ListenerIdPcb,                                      // PCB
                                                        (int)TWSM.MSG_WRITEMOUSECONFIGURATION,              // PCB
                                                        parameters);                                        // PCB
            }
        }

        /// <summary>
        /// For example, Pcb__MouseConfig.ini becomes that file name inside the folder returned by
        /// SpecialFolder_ExportPreferences.
        /// </summary>
        private string GetIniFilePath(string aFileName)
        {
            return Path.Combine(GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(),
                aFileName);
        }

        /// <summary>
        /// The reader is disposed by the using block only when it is a Disposable; otherwise the
        /// using statement receives null and disposes nothing.
        /// </summary>
        private void LoadFromIniFile(string aFileName)
        {
            IOptionsReader iniFile = GlobalVars.Client
                .GetOptionsManager()
                .GetOptionsReader_FromIniFile(aFileName);
            using (iniFile as Disposable)
            {
                // Mouse Configuration (Mouse Wheel)
                MouseConfigurationOptions.ImportFromOptionsReader(iniFile);
            }
        }

        /// <summary>
        /// Writes the whole options set and flushes it, so the file is on disk before its path is
        /// reported to the caller.
        /// </summary>
        private void SaveToIniFile(string aFileName)
        {
            IOptionsWriter iniFile = GlobalVars.Client
                .GetOptionsManager()
                .GetOptionsWriter_ForIniFile(aFileName);

            MouseConfigurationOptions.ExportToOptionsWriter(iniFile);

            iniFile.Flush();
        }

        #region IOptionsFormDataManager implementation

        public override void SaveSettingsToFiles(IStrings aSettingsFiles)
        {

            // The read request goes out first. The files then hold whatever the options contain at
            // that point, which includes server values only if those have already arrived through
            // Notify.
            ReadMouseConfugurationFromServers();

            // PCB Preferences - Mouse configuration
            // Note: The actual state is saved at server side (PCB_Kernel.dll), so we do not need 
            // to dump the options here to properly process the PCB Preferences -> Mouse configuration.
            // Still, we dump it to separate file as the CFG IO operates on per-file basis.
            SaveToIniFile(GetIniFilePath(FileNamePcbPrefMouseConfig));
            // Both files are written from the same options object, so they have identical content.
            // Each path is added to the list without checking that it exists.
            aSettingsFiles.Add(GetIniFilePath(FileNamePcbPrefMouseConfig));

            // SCH Preferences - Mouse configuration
            SaveToIniFile(GetIniFilePath(FileNameSchPrefsMouseConfiguration));
            aSettingsFiles.Add(GetIniFilePath(FileNameSchPrefsMouseConfiguration));

        }

        public override void LoadSettingsFromFiles(IStrings aSettingsFiles, string aDocumentsInstallPath)
        {

            // The count is read once before the loop. Both recognised files import into the same
            // options object in list order, so a later file can overwrite values taken from an
            // earlier one.
            for (int i = aSettingsFiles.GetCount(), j = 0; j < i; j++)
            {
                string fileName = aSettingsFiles.GetItem(j);

                // Only the file-name part is compared, ignoring case, so the file may sit in any
                // folder; entries with other names are skipped.
                if (string.Equals(Path.GetFileName(fileName), FileNamePcbPrefMouseConfig, StringComparison.OrdinalIgnoreCase))
                {
                    // PCB Preferences - Mouse configuration
                    LoadFromIniFile(fileName);
                }
                else if (string.Equals(Path.GetFileName(fileName), FileNameSchPrefsMouseConfiguration, StringComparison.OrdinalIgnoreCase))
                {
                    // SCH Preferences - Mouse configuration
                    LoadFromIniFile(fileName);
                }

            }

            // Sent to both servers after the loop even when no file matched; in that case the
            // unchanged options are pushed.
            WriteMouseConfugurationToServers();

        }

        public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
        {
            string mouseConfigKeyRegRelPath = OptionsManagerUtils.GetPrevSettings_PrefKeyRegRelPath(aPreviousVersionIndex);
            // With no registry path for that version, nothing is imported and nothing is sent to
            // the servers.
            if (string.IsNullOrEmpty(mouseConfigKeyRegRelPath))
                return;

            // Local helper so that both registry keys go through the same reader, import and
            // dispose steps.
            void DoImport(string regKeyPath)
            {
                IOptionsReader regFile = GlobalVars.Client
                    .GetOptionsManager()
                    .GetOptionsReader_FromRegistry(regKeyPath);

                using (regFile as Disposable)
                {
                    // Mouse Configuration (Mouse Wheel)
                    MouseConfigurationOptions.ImportFromOptionsReader(regFile);
                }
            };

            // SCH Preferences - Mouse configuration
            DoImport(Path.Combine(mouseConfigKeyRegRelPath,
                                  RegSectionSchPrefsMouseConfig));

            // PCB Preferences - Mouse configuration
            DoImport(Path.Combine(mouseConfigKeyRegRelPath,
                                  RegSectionPcbPrefsMouseConfig));

            // The SCH key is imported first and the AdvPCB key second into the same options, so
            // PCB values can overwrite SCH ones before the result is sent to both servers.
            WriteMouseConfugurationToServers();

        }

        /// <summary>
        /// Reads the WorkspaceManager key under the given registry path; aExtractedPath is not
        /// used.
        /// </summary>
        public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath)
        {
            IOptionsReader regFile = GlobalVars.Client
                .GetOptionsManager()
                .GetOptionsReader_FromRegistry(Path.Combine(aRegistryPath, "WorkspaceManager"));

            using (regFile as Disposable)
            {
                // Mouse Configuration (Mouse Wheel)
                MouseConfigurationOptions.ImportFromOptionsReader(regFile);
            }
        }

        #endregion

    }
}
