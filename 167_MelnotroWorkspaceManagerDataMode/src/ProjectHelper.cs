/*
 * Provides helper routines for project files tied to managed projects. SaveProjectFile saves an
 * open project document with printer initialization paused and reports the save time for managed
 * projects. The GUID search scans a folder for project files of a given kind whose managed project
 * GUID matches. It reads the in-memory project when one is open and the file's Design section
 * otherwise, then picks one result and reports the rest as skipped. The isShared and
 * vault-reference routines write per-project marks into the options store and vault identifiers
 * into either the loaded project or its file on disk.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Melnotro.Dxp.Classes;
using WS_Interfaces;


namespace Melnotro.WorkspaceManager.DataModel
{
    public class ProjectHelper : IWSM_ProjectHelper
    {
        /// <summary>
        /// The name of the options store that receives the isShared marks.
        /// </summary>
        public const String WorkspaceManager2 = "WorkspaceManager";

        public static bool SaveProjectFile(RT_Workspace.IProject aProject)
        {
            // Started before the save so the outer finally can time it whichever path the save
            // takes.
            Stopwatch sw = Stopwatch.StartNew();

            try
            {
                // Printer initialization is switched off only for the save and switched back on in
                // finally, even if the save throws.
                Core.DelphiServiceConcentrator.Instance.PrinterSet().SetInitializePrinters(false);

                try
                {
                    RT_ClientServerInterface.IServerDocument doc;
                    bool vResult = false;
                    doc = DXP.GlobalVars.Client.GetDocumentByPath(aProject.DM_ProjectFullPath());
                    // A project file that is not open as a client document is not saved, and the
                    // result stays false.
                    if (doc != null)
                    {
                        vResult = Core.DelphiServiceConcentrator.Instance.LoadSaveManager().SaveSingleDocument(doc, "BINARY");
                    }
                    return vResult;
                }

                finally
                {
                    Core.DelphiServiceConcentrator.Instance.PrinterSet().SetInitializePrinters(true);
                }
            }
            finally
            {
                // PerformanceAnalytics
                sw.Stop();
                // Only managed projects report the elapsed time. The unchecked cast wraps a value
                // above int.MaxValue milliseconds instead of throwing.
                if (aProject.DM_IsManaged())
                    PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue("Project.Save", unchecked((int)sw.ElapsedMilliseconds));
            }
        }

        #region Search Project file with required GUID

        private static bool IsRequiredProjectFile(string aProjectPath, string aVaultGUID,
            string aManagedProjectGUID)
        {
            // A missing file never matches. A project already open in the workspace is checked
            // through its own GUID accessors, and only otherwise is the file parsed as INI.
            if (!File.Exists(aProjectPath))
                return false;
            RT_Workspace.IProject project = EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(aProjectPath);
            // A null or empty vault GUID argument matches any vault. The managed project GUID must
            // always match.
            if (project != null)
                return (String.IsNullOrEmpty(aVaultGUID) || DXP.StringUtils.SameText(
                            project.DM_VaultGUID(), aVaultGUID)) &&
                        DXP.StringUtils.SameText(project.DM_ManagedProjectGUID(),
                            aManagedProjectGUID);

            // read Vault GUID directly from project file
            IniParser.FileIniDataParser vParser = new IniParser.FileIniDataParser();
            OptionsManagerUtils.ConfigureIniParser(vParser.Parser.Configuration);
            IniParser.Model.IniData vData = vParser.ReadFile(aProjectPath, System.Text.Encoding.UTF8);
            // A file without a Design section does not match.
            IniParser.Model.KeyDataCollection vSection = vData.Sections["Design"];
            if (vSection == null)
                return false;

            // Absent keys read as empty strings, so the comparisons below never receive null.
            String vVaultGUID = vSection["VaultGUID"] ?? String.Empty;
            String vManagedProjectGUID = vSection["ManagedProjectGUID"] ?? String.Empty;

            return (String.IsNullOrEmpty(aVaultGUID) || DXP.StringUtils.SameText(
                        vVaultGUID, aVaultGUID)) &&
                    DXP.StringUtils.SameText(vManagedProjectGUID,
                        aManagedProjectGUID);
        }

        /// <summary>
        /// Search for project files of the given project type in Folder
        /// with the required managed project GUID and add their paths
        /// to the list. Nothing is added if the folder does not exist.
        /// </summary>
        /// <param name="aPath">Folder path</param>
        /// <param name="aManagedProjectGUID">Managed project GUID</param>
        /// <param name="aProjectType">Project document kind</param>
        /// <param name="aProjectsPathes">List receiving the found project files</param>
        private static void GetProjectsByGUID(String aPath, String aManagedProjectGUID,
            String aProjectType, RT_CommonInterfaces.IStrings aProjectsPathes)
        {
            if (!Directory.Exists(aPath))
                return;
            // The extension is the client's default for the project document kind with a dot in
            // front, for example .PrjPcb. It is compared against each file's extension with
            // SameText.
            String vProjectExtension = "." + DXP.GlobalVars.Client.GetDefaultExtensionForDocumentKind(aProjectType);
            foreach (String vFilePath in DXP.RtUtils.GetFolderFiles(aPath))
            {
                // Null is passed as the vault GUID, so files from any vault qualify and only the
                // managed project GUID filters.
                if (DXP.StringUtils.SameText(Path.GetExtension(vFilePath), vProjectExtension) &&
                    IsRequiredProjectFile(vFilePath, null, aManagedProjectGUID))
                {
                    aProjectsPathes.Add(vFilePath);
                }
            }
        }

        /// <summary>
        /// Performs search either Project GUID is known as Project file
        /// for Managed Project. If some projects found then preferred
        /// project will stored to ProjectPath output argument, and if
        /// Skipped not nil then all skipped projects will append to the
        /// Skipped list
        /// </summary>
        /// <param name="argProjectFolderPath">Project folder path</param>
        /// <param name="argProjectType">Project type of searching proejcts</param>
        /// <param name="argManagedProjectGUID">Project GUID for searching</param>
        /// <param name="argProjectPath">First project file which has been found</param>
        /// <param name="argSkippedProjectFileList">List of skipped project files</param>
        /// <returns>True if some Project has been found</returns>
        public bool GetProjectFilePathByGUID(string argProjectFolderPath, string argProjectType, string argManagedProjectGUID,
                                             out string argProjectPath, RT_CommonInterfaces.IStrings argSkippedProjectFileList)
        {
            // argProjectPath starts empty and stays empty when nothing is found.
            bool Result = false;
            argProjectPath = String.Empty;

            DXP.ADStrings vFilesList = new DXP.ADStrings();
            GetProjectsByGUID(argProjectFolderPath, argManagedProjectGUID, argProjectType, vFilesList);
            if (vFilesList.Count == 0)
                return false;
            // With a single match, that file is chosen and the skipped list is left untouched.
            if (vFilesList.Count == 1)
            {
                argProjectPath = vFilesList[0];
                return true;
            }

            // get preferred file name
            String vPreferredFileName = GetPreferredProjectName();
            // With several matches, the first file whose name without extension equals the managed
            // project's name wins. It is removed from the list so it is not reported as skipped.
            // For example, matches A.PrjPcb, B.PrjPcb and C.PrjPcb with a managed name of B give
            // B.PrjPcb as the path and A and C as skipped.
            for (int I = 0, C = vFilesList.Count; I < C; ++I)
            {
                String vFileName = vFilesList[I];
                if (DXP.StringUtils.SameText(Path.GetFileNameWithoutExtension(vFileName), vPreferredFileName))
                {
                    argProjectPath = vFileName;
                    Result = true;
                    vFilesList.Delete(I);
                    break;
                }
            }

            // if project file with preferred managed project name
            // not found then return the first file in result list
            if (!Result)
            {
                // If no name matches, the first file in search order is taken and removed.
                argProjectPath = vFilesList[0];
                Result = true;
                vFilesList.Delete(0);
            }

            // store skipped files
            if (argSkippedProjectFileList != null)
            {
                // Skipped files are appended after whatever the caller's list already holds. A
                // null list skips this step.
                for (int I = 0, C = vFilesList.Count; I < C; ++I)
                {
                    argSkippedProjectFileList.Add(vFilesList[I]);
                }
            }

            return Result;

            // Looks up the managed project's name on the server. A missing projects service or an
            // unknown GUID gives an empty name.
            string GetPreferredProjectName()
            {
                Rt_EDMS.IEDMS_ManagedProjectsService vProjectsService = DXP.Edms.GetDxpServerManager().GetProjectsService();
                if (vProjectsService == null)

                    return String.Empty;
                Rt_EDMS.IEDMS_ManagedProject vManagedProject;
                string debugDescr;
                vManagedProject = vProjectsService.GetProjectByGUID(argManagedProjectGUID, out debugDescr);
                if (vManagedProject == null)
                    return String.Empty;
                return DXP.StringUtils.Unnull(vManagedProject.GetName());
            }
        }

        #endregion

        #region IsSharedMark

        /// <summary>
        /// Reset "isShared" mark of the open Project and store
        /// the given "isShared" mark in preferences.
        /// </summary>
        /// <param name="argProjectPath">Project file path</param>
        /// <param name="argManagedProjectGUID">Project GUID</param>
        private void SetIsSharedMark(string argProjectPath, string argManagedProjectGUID, bool mark = false)
        {
            // reset open project isShared mark if required
            if (File.Exists(argProjectPath))
            {
                // An open project always has its isShared flag cleared, whichever mark is being
                // stored. The mark itself goes only to the preferences.
                RT_Workspace.IProject vProject = EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(argProjectPath);
                if (vProject != null)
                    vProject.DM_SetIsShared(false);
            }


            // set isShared mark for closed Project in preferences
            // and for the last researved to reset required mark
            if (string.IsNullOrEmpty(argManagedProjectGUID))
                return;
            // Entries go into a per-project section named from the managed GUID. LastIsShared is
            // always written as false.
            RT_ClientServerInterface.IOptionsWriter StoredOptions = OptionsManager.Instance.GetOptionsWriter(WorkspaceManager2);
            
            string vOptionsSectionName = ProjectUtils.GetManagedProjectOptionsSectionName(argManagedProjectGUID);
            StoredOptions.WriteBoolean(vOptionsSectionName, "LastIsShared", false);

            
            // The per-user key needs a logged-in portal user. Without one, only LastIsShared is
            // written. For example, a user GUID U writes the key IsShared_U with the given mark.
            string vCurrentUserId = GetPortalCurrentUserGUID();
            if (string.IsNullOrEmpty(vCurrentUserId))
                return;
            
            string vIsSharedKey = "IsShared_" + vCurrentUserId;
            StoredOptions.WriteBoolean(vOptionsSectionName, vIsSharedKey, mark);
        }


        public static string GetPortalCurrentUserGUID()
        {
            Rt_Portal.IPortal portal = DXP.GlobalVars.Portal;
            // A missing or logged-out portal yields an empty string rather than null.
            if (portal == null || !portal.LoggedIn())
                return string.Empty;

            return portal.OperatorGUID();
        }

        /// <summary>
        /// ResetIsSharedMark stores false and StoreIsSharedMark stores true under the user key.
        /// Both clear the open project's flag and LastIsShared.
        /// </summary>
        public void ResetIsSharedMark(string argProjectPath, string argManagedProjectGUID)
        {
            SetIsSharedMark(argProjectPath, argManagedProjectGUID);
        }

        public void StoreIsSharedMark(string argProjectPath, string argManagedProjectGUID)
        {
            SetIsSharedMark(argProjectPath, argManagedProjectGUID, true);
        }

        #endregion
        
        #region IWSM_ProjectHelper

        public bool DoCompare(RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2,
            RT_Workspace.IProject argProject1, RT_Workspace.IProject argProject2, 
            Differences.Interfaces.TCompareMode argCompareMode, string argReportFileName,
            string argParameters, Differences.Interfaces.IDifferenceManager argOuterDifferenceManager = null)
        {
            // argParameters is passed by reference to ProjectUtils but is a value parameter here,
            // so any change made to it there does not reach this method's caller.
            return ProjectUtils.DoCompare(argDocument1, argDocument2, argProject1, argProject2, argCompareMode,
                argReportFileName, ref argParameters, argOuterDifferenceManager);
        }
        #endregion

        #region VaultReference


        // get Vault reference (for release process only) from project and  update it by required values
        public void EnsureVaultReference(string argProjectPath, String argManagedProjectGUID)
        {
            // Nothing happens for a missing file or when no enterprise vault GUID is available.
            if (!File.Exists(argProjectPath))
                return;

            // get GUIDs for references
            String vVaultGUID = Melnotro.WorkspaceManager.DataModel.WorkspaceUtils.EnterpriseVaultGUID();
            if (String.IsNullOrEmpty(vVaultGUID))
                return;
            RT_Workspace.IProject vLoadedProject = EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(argProjectPath);
            // An open project is updated in memory and saved through SaveProjectFile. A closed
            // project is edited directly as an INI file.
            if (vLoadedProject != null)
                EnsureLoadedProjectVaultReference(vLoadedProject,
                    vVaultGUID, Melnotro.WorkspaceManager.DataModel.WorkspaceUtils.EnterpriseVaultName(),
                    argManagedProjectGUID);
            else
                EnsureNonLoadedProjectVaultReference(argProjectPath, vVaultGUID,
                    Melnotro.WorkspaceManager.DataModel.WorkspaceUtils.EnterpriseVaultName(), argManagedProjectGUID);
        }

        private void EnsureLoadedProjectVaultReference(RT_Workspace.IProject aProject,
            String aVaultGUID, String aVaultHRID, String aManagedProjectGUID)
        {
            // Values are written and the project saved only when the vault GUID or managed project
            // GUID differs. A project that already points at both is left untouched.
            if (DXP.StringUtils.SameText(aProject.DM_VaultGUID(), aVaultGUID) &&
                DXP.StringUtils.SameText(aProject.DM_ManagedProjectGUID(), aManagedProjectGUID))
                return;

            // The vault GUID, vault name and managed GUID are set together before a single save.
            aProject.DM_SetReleaseVaultGUID(aVaultGUID);
            aProject.DM_SetVaultHRID(aVaultHRID);
            aProject.DM_SetManagedProjectGUID(aManagedProjectGUID);
            SaveProjectFile(aProject);
        }

        private void EnsureNonLoadedProjectVaultReference(String aProjectPath, String aVaultGUID,
            String aVaultHRID, String aManagedProjectGUID)
        {
            // read project file
            IniParser.FileIniDataParser vParser = new IniParser.FileIniDataParser();
            OptionsManagerUtils.ConfigureIniParser(vParser.Parser.Configuration);
            IniParser.Model.IniData vProject = vParser.ReadFile(aProjectPath, System.Text.Encoding.UTF8);

            OptionsManagerUtils.ConfigureIniParser(vProject.Configuration);

            // obtain root section
            IniParser.Model.KeyDataCollection vSection = vProject.Sections["Design"];
            // A missing Design section is added empty, so its keys read as empty strings before
            // the comparison below.
            if (vSection == null)
                vProject.Sections.AddSection("Design");
            vSection = vProject.Sections["Design"];
            String vVaultGUID = vSection["VaultGUID"] ?? String.Empty;
            String vManagedProjectGUID = vSection["ManagedProjectGUID"] ?? String.Empty;

            // skip update if project already holds required refs
            if (DXP.StringUtils.SameText(vVaultGUID, aVaultGUID) &&
                DXP.StringUtils.SameText(vManagedProjectGUID, aManagedProjectGUID))
                return;

            // update required refs values
            vSection["VaultGUID"] = aVaultGUID;
            // The vault name is stored under ReleaseVaultName. The check above compares only the
            // two GUIDs, so a differing name alone does not trigger a write.
            vSection["ReleaseVaultName"] = aVaultHRID;
            vSection["ManagedProjectGUID"] = aManagedProjectGUID;
            
            // save project file
            vParser.WriteFile(aProjectPath, vProject, System.Text.Encoding.UTF8);
        }
        #endregion
    }
}
