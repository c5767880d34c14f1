/*
 * Collects static helpers for workspace projects: reading a managed project's stored local path,
 * filling a connection-code error matrix from per-column character strings, default
 * cross-reference styles, compile-on-demand, selection checks, and building a project web URL
 * through a discovery service with one session-refresh retry. DoCompare is the core routine. It
 * works out which two sides are compared, prepares and compiles them, then picks a comparator from
 * the document kinds and mode and runs it. Afterwards it reports the differences, writes them to a
 * file or turns them into ECOs, then restores project variants and ends compile locks.
 * ProcessNewManagedProject saves a new project file, then calls AddProjectTo_Vcs_ProjectsService,
 * which registers it with the project service and VCS and uses SetManagedProjectGUID to persist or
 * roll back the GUID.
 */
using Melnotro.WorkspaceManager.Core;
using Melnotro.WorkspaceManager.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_Workspace;
using RT_VcsInterfaces;
using RT_VCSFileNames;
using RT_SchConstraintsManager;
using RT_MBA;
using RT_InterfaceListAdapter;
using RT_SystemDesign.ECO;
using Rt_EDMS;
using Rt_EDesignData;
using Rt_TreeListAdapter;
using WS_Interfaces;
using Differences.Interfaces;
using ComparisonManager.Interfaces;
using Comparators.Interfaces;
using DialogManager.Interfaces;



namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Holds no fields, so every method works only from its arguments and the global client,
    /// workspace and server objects.
    /// </summary>
    static class ProjectUtils
    {
        /// <summary>
        /// The returned key names the options section that holds one managed project's settings;
        /// for example the GUID "abc" gives "Managed Projects\abc", and LoadManagedProjectLocalPath
        /// reads LocalPath from that section.
        /// </summary>
        public static string GetManagedProjectOptionsSectionName(string aManagedProjectGUID)
        {
            return "Managed Projects\\" + aManagedProjectGUID;
        }

        /// <summary>
        /// Supplies one string per column of the cross-connection matrix;
        /// SetState_DefaultCrossConnectionArray reads the character at each row's integer value, so
        /// a string must be long enough to reach the last row. 'W' becomes a warning, 'E' an error,
        /// and any other character, such as a space, means no report.
        /// </summary>
        static string StartupShortCodes(TConnectionCode code)
        {
            switch (code)
            {
                case TConnectionCode.eCC_PinInput: return "           W   WW";
                case TConnectionCode.eCC_PinIO: return "  W    WWW W W W ";
                case TConnectionCode.eCC_PinOutput: return " WEE EEEE EW EEW ";
                case TConnectionCode.eCC_PinOpenCollector: return "  E   WEE  W E W ";
                case TConnectionCode.eCC_PinPassive: return "                 ";
                case TConnectionCode.eCC_PinHiZ: return "  E    EE  W E W ";
                case TConnectionCode.eCC_PinOpenEmitter: return "  EW  WEE  W E W ";
                case TConnectionCode.eCC_PinPower: return " WEE EE EEE  EE  ";
                case TConnectionCode.eCC_PortInput: return " WEE EEEE EW EEWW";
                case TConnectionCode.eCC_PortOutput: return " W     E  EW  EW ";
                case TConnectionCode.eCC_PortBidirectional: return "  E    EEE W E W ";
                case TConnectionCode.eCC_PortUnspecified: return "WWWW WW WWW WWW  ";
                case TConnectionCode.eCC_SheetEntryInput: return "           W   WW";
                case TConnectionCode.eCC_SheetEntryOutput: return " WEE EEEE EW EEWW";
                case TConnectionCode.eCC_SheetEntryBidirectional: return "  E    EEE W E WW";
                case TConnectionCode.eCC_SheetEntryUnspecified: return "WWWW WW WWW WWW W";
                case TConnectionCode.eCC_UnConnected: return "W       W   WWWW ";
                default: return string.Empty;
            }
        }


        /// <summary>
        /// Walks every column code from eCC_PinInput to eCC_UnConnected, fetches that column's
        /// string, then walks the same range of rows and maps each row's character to an error
        /// level. The array is written in place as [row, col], so the caller must pass one sized
        /// for both enum ranges. For example, the eCC_PinPassive string holds only spaces, so that
        /// whole column becomes eErrorLevelNoReport.
        /// </summary>
        public static void SetState_DefaultCrossConnectionArray(ref RT_ClientServerInterface.TErrorLevel[,] crossConnectionArray)
        {
            for (var col = TConnectionCode.eCC_PinInput; col <= TConnectionCode.eCC_UnConnected; col++)
            {
                string shortCode = StartupShortCodes(col);

                for (var row = TConnectionCode.eCC_PinInput; row <= TConnectionCode.eCC_UnConnected; row++)
                {
                    // The row's integer value indexes into the column string, so one string
                    // describes one column and not one row of the matrix.
                    if (shortCode[(int)row] == 'W')
                        crossConnectionArray[(int)row, (int)col] = RT_ClientServerInterface.TErrorLevel.eErrorLevelWarning;
                    else if (shortCode[(int)row] == 'E')
                        crossConnectionArray[(int)row, (int)col] = RT_ClientServerInterface.TErrorLevel.eErrorLevelError;
                    else
                        crossConnectionArray[(int)row, (int)col] = RT_ClientServerInterface.TErrorLevel.eErrorLevelNoReport;
                }
            }
        }

        /// <summary>
        /// The default depends on a product feature flag: when the schematic features allow
        /// automatic cross references the style is automatic, otherwise only the designator is
        /// shown.
        /// </summary>
        public static TCrossRefSheetStyle GetDefaultCrossRefSheetStyle()
        {
            var isAutomaticCrossReferencesAllowed = EDP.GlobalVars.ProductFeatures.GetSchematicFeatures().UseAutomaticCrossReferences();

            return isAutomaticCrossReferencesAllowed
                ? TCrossRefSheetStyle.eSheetStyleAutomatic
                : TCrossRefSheetStyle.eDesignatorOnly;
        }

        /// <summary>
        /// Unlike the sheet style, the location style does not depend on product features and is
        /// always zone-based.
        /// </summary>
        public static TCrossRefLocationStyle GetDefaultCrossRefLocationStyle()
        {
            return TCrossRefLocationStyle.eCrossRefLocationZone;
        }


        /// <summary>
        /// Reads the LocalPath value from the WorkspaceManager options, in the section built by
        /// GetManagedProjectOptionsSectionName. A null or empty GUID returns an empty string
        /// without touching the options manager, and a missing value also yields an empty string
        /// through the default argument.
        /// </summary>
        public static string LoadManagedProjectLocalPath(string aManagedProjectGUID)
        {
            if (string.IsNullOrEmpty(aManagedProjectGUID))
            {
                return string.Empty;
            }

            IOptionsReader lOptionsReader =
                DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader("WorkspaceManager", string.Empty);

            string lOptionsSection = ProjectUtils.GetManagedProjectOptionsSectionName(aManagedProjectGUID);

            var LocalPath = lOptionsReader.ReadString(lOptionsSection, "LocalPath", string.Empty);

            return LocalPath;
        }

        /// <summary>
        /// Passing a document always forces a smart compile of that document, even when the project
        /// does not report that it needs compiling. Without a document, a full compile runs only
        /// when DM_NeedsCompile is true. Both calls propagate and skip verification.
        /// </summary>
        public static void CompileIfNeededExt(IProject aProject, IDocument aDocument = null)
        {
            if (aDocument != null || aProject.DM_NeedsCompile())
            {
                if (aDocument == null)
                {
                    aProject.DM_MainCompile(TCompileMode.eCompile_All, null, /*bVerify*/ false, /*bPropagate*/ true);
                }
                else
                {
                    aProject.DM_MainCompile(TCompileMode.eCompile_Smart, aDocument, /*bVerify*/ false, /*bPropagate*/ true);
                }
            }
        }

        /// <summary>
        /// Reports whether a data-model object is currently selected in its editor. A non-empty
        /// schematic handle takes precedence, and the PCB handle is then never checked. The result
        /// is false for a null object, for handles that do not resolve, and for resolved objects
        /// that are not the expected component or primitive interface.
        /// </summary>
        public static bool IsConnectiveSelectedNow(IProject aProject, IDMObject aConnective)
        {
            if (aConnective == null)
                return false;

            bool result = false;

            if (!string.IsNullOrEmpty(aConnective.DM_SchHandle()))
            {
                object lISchObject;
                // SupportsInterface resolves the handle string to the live editor object through
                // the out parameter; only when it succeeds is the cast attempted.
                if (aProject.DM_DataModel().SupportsInterface(aConnective.DM_SchHandle(), out lISchObject))
                {
                    // DataModel is stored in Schematic
                    Rt_Schematic.ISch_Component lISchComponent = lISchObject as Rt_Schematic.ISch_Component;
                    if (lISchComponent != null)
                    {
                        result = lISchComponent.GetState_Selection();
                    }
                }
            }
            else if (!string.IsNullOrEmpty(aConnective.DM_PcbHandle()))
            {
                object lIPcbObject;
                if (aProject.DM_DataModel().SupportsInterface(aConnective.DM_PcbHandle(), out lIPcbObject))
                {
                    // DataModel is stored in PCB
                    RT_PCB.IPCB_Primitive lIPcbPrimitive = lIPcbObject as RT_PCB.IPCB_Primitive;
                    if (lIPcbPrimitive != null)
                    {
                        result = lIPcbPrimitive.GetState_Selected();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns an empty string when the server manager, vault manager, vault or discovery
        /// service is missing. When the vault supports service URL generation, the URL comes from
        /// the session-aware generator, gets a client-type parameter and optionally a page
        /// fragment. Otherwise a plain URL ending in "#releases" is built, and aProjectUIPage and
        /// aOpenedFrom are not used. Errors from the session-aware path propagate as exceptions.
        /// </summary>
        public static string GetProjectURL(string aVaultGUID, string aProjectGUID, string aProjectUIPage, string aOpenedFrom = null, bool aIncludeAuthToken = true)
        {
            //
            // Create URL to open View Project page in Vault
            //

            if (aOpenedFrom == null)
            {
                // Only null gets the client code as default; an explicit empty string is kept and
                // then suppresses the client-type parameter, because the add step below skips
                // empty values.
                aOpenedFrom = EDP.GlobalVars.ProductFeatures.GetSystemFeatures().ClientCode();
            }

            // Both managers are checked up front because the local helpers below call them without
            // null checks.
            if (DXP.Edms.GetDxpServerManager() == null || EDP.Utils.GetVaultManager() == null)
                return string.Empty;

            //
            // Get Vault interface
            //

            IEDMS_Vault lVault = GetProjectVaultByGUID(aVaultGUID);
            // An empty vault GUID selects the enterprise vault; a GUID that matches no installed
            // vault ends here with an empty URL.
            if (lVault == null)
                return string.Empty;

            //
            // Instantiate ServiceDiscovery web service
            // ServiceDiscovery is used to generate URLs and WebServices locations.
            //

            IEDMS_DiscoveryServiceManager lDiscoveryService =
                EDP.RtEdmsUtils.CreateEDMS_DiscoveryServiceManager(lVault.GetHostName() + @"/servicediscovery/servicediscovery.asmx", "");

            // The discovery service address is the vault host name with a fixed service path
            // appended.
            if (lDiscoveryService == null)
                return string.Empty;

            //
            // Get View Project URL from Vault
            //

            if (lVault.IsFeatureSupported("GenerateServiceUrlSupport"))
            {
                // Any failure that the helper cannot recover from is thrown from here and not
                // caught in this method, so callers see the exception instead of an empty string.
                string lViewProjectUrl = GetWorkspaceProjectURL(lDiscoveryService, lVault, aProjectGUID);
                if (!string.IsNullOrEmpty(aOpenedFrom))
                {
                    lViewProjectUrl = BasicUtils.AddClientTypeParameterToURL(lViewProjectUrl, aOpenedFrom);
                }

                if (!string.IsNullOrEmpty(aProjectUIPage))
                {
                    // The fragment is appended last, so it follows any parameter added by the
                    // client-type step; for example a page of "files" ends the URL with "#files".
                    lViewProjectUrl = lViewProjectUrl + "#" + aProjectUIPage;
                }

                return lViewProjectUrl;
            }
            else
            {
                // Fall back: Old, but still functioning, plain service URL generation.
                return lDiscoveryService.ProjectsUIUrl() + "/Projects/" + aProjectGUID + "#releases";
            }

            //
            // Local helpers
            //

            IEDMS_Vault GetProjectVaultByGUID(string aVaultGUID1)
            {
                // An empty GUID means the server manager's enterprise vault; otherwise the
                // installed vault with that GUID is looked up, and a miss is handled by the
                // caller's null check.
                if (string.IsNullOrEmpty(aVaultGUID1))
                    return DXP.Edms.GetDxpServerManager().GetEnterpriseVault();
                return EDP.Utils.GetVaultManager().GetInstalledVaultByGUID(aVaultGUID1);
            }

            // Captures aIncludeAuthToken from the enclosing method. It tries generation once; on
            // failure it retries only when the error is an invalid-session error, the vault is the
            // same object as the enterprise vault, and the session refresh succeeds. Every other
            // failure throws with the service's error text.
            string GetWorkspaceProjectURL(IEDMS_DiscoveryServiceManager aDiscoveryService, IEDMS_Vault aVault, string aProjectGUID1)
            {
                // The session handle is read from the vault on each attempt rather than kept in a
                // variable, so the retry below uses whatever session the refresh left in place.
                string lURL = aDiscoveryService.GenerateServiceUrlEx(aVault.GetSessionHandle(),
                                                                      "PROJECTSUIDETAIL",
                                                                      aProjectGUID1,
                                                                      aIncludeAuthToken,
                                                                      86400, out _, out string lErrorString);

                if (!string.IsNullOrEmpty(lURL))
                {
                    return lURL;     // Got URL the first time.
                }

                //
                // Check if we have a session issue and try to recover if we have it.
                //

                if (!EDP.RtEdmsUtils.IsInvalidSessionError(lErrorString) ||
                    aVault != DXP.Edms.GetDxpServerManager().GetEnterpriseVault() ||
                    !DXP.Edms.GetDxpServerManager().RefreshSession())
                {
                    // The conditions short-circuit in order, so RefreshSession is attempted only
                    // for an invalid-session error on the enterprise vault; a refresh that returns
                    // false also throws the first error.
                    throw new Exception(lErrorString);
                }

                //
                // If we are here then the session issue was resolved, 
                // try to generate URL again.
                //

                lURL = aDiscoveryService.GenerateServiceUrlEx(aVault.GetSessionHandle(),
                                                              "PROJECTSUIDETAIL",
                                                              aProjectGUID1,
                                                              aIncludeAuthToken,
                                                              86400, out _, out lErrorString);
                // There is only one retry; a second empty result throws the error from the retry.
                if (string.IsNullOrEmpty(lURL))
                    throw new Exception(lErrorString);

                return lURL;
            }
        }

        /// <summary>
        /// Compares any pair of two documents, two projects, or one of each, and returns true only
        /// when the edit-properties dialog or ECO creation reports success. The nested local
        /// functions capture document1, document2, project1, project2 and compareMode and reassign
        /// them, so preparation can replace a project with its flattened document and later checks
        /// see the new values. parameters is parsed for "Sources" and "SuperAssID" and passed whole
        /// to the system design source synchronizer.
        /// </summary>
        public static bool DoCompare(IDocument document1, IDocument document2, IProject project1, IProject project2, TCompareMode compareMode, string reportFileName, ref string parameters, IDifferenceManager outerDifferenceManager = null)
        {
            // Created only after preparation succeeds; SwapToPutPCBBOMDocumentOnRightHandSide and
            // the result handling read it through the closure.
            IDifferenceManager differenceManager = null;
            // Holds the MBA documents whose compilation lock was begun, so the outermost finally
            // can end exactly those locks.
            List<IDocument> documentsForPostProcess = null;
            // Set only by Prepare_WiringDiagramHarness and passed to the wiring diagram
            // comparator; in every other path it stays null.
            string harnessDesignator = null;
            DXP.ParameterList paramList = new DXP.ParameterList(parameters);
            bool lResult = false;
            bool lPhysicalCompare = false;
            // Created just before the comparator runs and disposed in the outermost finally,
            // second guard first.
            EDP.ContinuousCompilationSuspendGuard suspendGuard1 = null;
            EDP.ContinuousCompilationSuspendGuard suspendGuard2 = null;

            // A null document counts as valid, so an absent side passes; a document whose path is
            // not valid in storage shows an error and makes the caller stop.
            bool CheckValidStorage(IDocument document)
            {
                if (document != null && !DXP.RtUtils.DocumentIsValidInStorage(document.DM_FullPath()))
                {
                    DXP.Utils.ShowError("Cannot Locate Document [" + document.DM_FileName() + "]", "");
                    return false;
                }

                return true;
            }

            // Falls back to the document's owner project when no project is given. It clears the
            // current variant so the comparison runs without one, and returns the old variant so
            // RestoreCurrentProjectVariant can put it back in the outermost finally. Returns null
            // when neither a project nor a document is available.
            IProjectVariant SaveCurrentProjectVariant(IProject project, IDocument document)
            {
                if (project == null && document != null)
                {
                    project = document.DM_Project();
                }
                if (project != null)
                {
                    IProjectVariant projectVariant = project.DM_CurrentProjectVariant();
                    project.DM_SetCurrentProjectVariant(null);
                    return projectVariant;
                }
                return null;
            }

            void RestoreCurrentProjectVariant(IProjectVariant saveProjectVariant)
            {
                if (saveProjectVariant != null)
                {
                    // The variant is restored through its own project, and the null-conditional
                    // call skips a variant that reports no project.
                    saveProjectVariant.DM_Project()?.DM_SetCurrentProjectVariant(saveProjectVariant);
                }
            }

            bool DoProjectCompile(IProject aProject)
            {
                // A full compile without propagation, unlike CompileIfNeededExt, which propagates.
                return aProject.DM_MainCompile(TCompileMode.eCompile_All, null, /*bVerify*/ false, /*bPropagate*/ false);
            }

            // Loads the document if needed, then resets, compiles and elaborates it in that order.
            // The hourglass cursor is ended in finally, so an exception does not leave the busy
            // cursor showing. The result is false only for a null document.
            bool DoDocumentCompile(IDocument document)
            {
                if (document == null)
                    return false;

                DXP.Utils.BeginHourGlass(DXP.CursorIndex.crHourGlass);

                try
                {
                    if (!document.DM_DocumentIsLoaded())
                    {
                        document.DM_LoadDocument();
                    }

                    DMObjectHelper.Reset(document);

                    DMObjectHelper.Compile(document);

                    DMObjectHelper.Elaborate(document);
                }
                finally
                {
                    DXP.Utils.EndHourGlass();
                }

                return true;
            }

            // Acts only when a board-level project is compared with a PCB document. It takes the
            // project's flattened PCB and its schematic constraints manager, and stops if there is
            // none, if the scopes are already synchronized, or if the schematic constraints
            // document is modified in the client. Otherwise it asks the constraints module to
            // import the schematic directives before comparing.
            void SynchronizeSchematicConstraintManager(IDocument aDocument, IProject aProject)
            {
                TWorkspaceObjectId lDocumentKind = aDocument.DM_ObjectKind();

                if (aProject.DM_ObjectKind() != TWorkspaceObjectId.eIdProjectBoardLevel || lDocumentKind != TWorkspaceObjectId.eIdDocumentPCB)
                    return; // we need perform this operation only for compare schematic's constraints manager with project's pcb document's constraints manager

                IDocument lPcbDocumentFlattened = aProject.DM_DocumentFlattened();
                if (lPcbDocumentFlattened == null)
                    return;

                ISchConstraintsManager pcbSchConstraintsManager = lPcbDocumentFlattened.DM_GetSchConstraintsManager();
                if (pcbSchConstraintsManager == null)
                    return; // pcb is not MBA, so we need not to synchronize it with schematic's constraint manager directives

                if (pcbSchConstraintsManager.AreScopesSynchronizedWithSchematicDirectives())
                    return; // see comment in AreScopesSynchronizedWithSchematicDirectives definition in RT

                IServerDocument schConstraintsServerDocument = RtConstraintManagerUtils.GetConstraintsServerSchDocument(aProject);
                if (schConstraintsServerDocument != null && schConstraintsServerDocument.GetModified())
                    return; // schematic directives was modified by user, so we need import it before ask LDC about compare

                // it is better to use service than DXP.GlobalVars.Server! 
                DXP.Utils.MessageRouterSendCommandToModule("ConstraintsManager2:ImportFromSchematicDirectives", string.Empty, null);
            }

            // Scans the logical documents in order and returns the first whose kind matches
            // "SdDoc" by SameText, or null when none does.
            IDocument GetSystemDesignDocumentFromProject(IProject aProject)
            {
                int lCount = aProject.DM_LogicalDocumentCount();
                for (int I = 0; I < lCount; I++)
                {
                    IDocument lDocument = aProject.DM_LogicalDocuments(I);
                    if (DXP.StringUtils.SameText(lDocument.DM_DocumentKind(), "SdDoc"))
                        return lDocument;
                }

                return null;
            }

            // Same scan as the system design lookup, matching "HarnessWiringDiagram" instead; null
            // when the project has no such document.
            IDocument GetHarnessProjectWiringDiagram(IProject aProject)
            {
                int lCount = aProject.DM_LogicalDocumentCount();
                for (int I = 0; I < lCount; I++)
                {
                    IDocument lDocument = aProject.DM_LogicalDocuments(I);
                    if (DXP.StringUtils.SameText(lDocument.DM_DocumentKind(), "HarnessWiringDiagram"))
                        return lDocument;
                }

                return null;
            }

            // A module qualifies when its source project file exists on disk and, if a filter list
            // is given, its unique id is in that list. A null filter admits every module with an
            // existing file; for example Sources "A;B" skips a module whose id is "C".
            bool IsValidSystemDesignModuleToCompare(IDM_SystemDesignModule aModule, DXP.TStrings aSourcesToCompare)
            {
                if (!File.Exists(aModule.DM_SourceProjectFileName()))
                    return false;

                string lUniqueModuleId = DMObjectHelper.UniqueIdName(aModule);

                if (aSourcesToCompare != null && aSourcesToCompare.IndexOf(lUniqueModuleId) < 0)
                    return false;

                return true;
            }

            // Ends the compilation lock for each document that PreProcessDocument locked; the same
            // kind check and cast are repeated, so only MBA server documents are unlocked.
            void PostProcessDocuments(List<IDocument> aDocumentsForPostProcess)
            {
                foreach (IDocument lDocument in aDocumentsForPostProcess)
                {
                    if (lDocument.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentMBA)
                    {
                        IMBA_ServerDocument lMBAServerDocument = lDocument.DM_ServerDocument() as IMBA_ServerDocument;

                        if (lMBAServerDocument != null)
                        {
                            lMBAServerDocument.EndCompilationLock();
                        }
                    }
                }
            }

            // Swaps the two sides in the difference manager; it is always called together with
            // SwapProjects so each connective stays paired with its project.
            void SwapConnectives(IDifferenceManager aDifferenceManager)
            {
                var lTemp = aDifferenceManager.GetConnective1();
                aDifferenceManager.SetConnective1(aDifferenceManager.GetConnective2());
                aDifferenceManager.SetConnective2(lTemp);
            }

            void SwapProjects(IDifferenceManager aDifferenceManager)
            {
                var lTemp = aDifferenceManager.GetProject1();
                aDifferenceManager.SetProject1(aDifferenceManager.GetProject2());
                aDifferenceManager.SetProject2(lTemp);
            }

            // Runs before the inputs are checked, so it clears violations on whatever sides the
            // dialog returned, including the owner projects of the documents.
            void ClearViolationManagers()
            {
                project1?.DM_ClearViolations();
                project2?.DM_ClearViolations();
                document1?.DM_Project()?.DM_ClearViolations();
                document2?.DM_Project()?.DM_ClearViolations();
            }

            // True only in physical-compare mode with both documents present and both of the given
            // kind; Prepare_DocumentToDocument also uses it to skip compiling library documents.
            bool DoPhysicalDocumentCompare(TWorkspaceObjectId aDocumentObjectKind)
            {
                if (compareMode != TCompareMode.eCompareOnlyPhysical)
                    return false;

                if (document1 == null)
                    return false;

                if (document2 == null)
                    return false;

                if (document1.DM_ObjectKind() != aDocumentObjectKind)
                    return false;

                if (document2.DM_ObjectKind() != aDocumentObjectKind)
                    return false;

                return true;
            }

            // Needs both documents but only one of them to be a BOM; for example a schematic on
            // the left and a BOM on the right passes.
            bool DoProjectBOMSynchronization()
            {
                if (compareMode != TCompareMode.eProjectBOMSynchronize)
                    return false;

                if (document1 == null)
                    return false;

                if (document2 == null)
                    return false;

                if (document1.DM_ObjectKind() != TWorkspaceObjectId.eIdDocumentBOM &&
                    document2.DM_ObjectKind() != TWorkspaceObjectId.eIdDocumentBOM)
                    return false;

                return true;
            }

            // Rejects comparing a project with itself or with the free-documents project.
            // Otherwise it compiles both projects and replaces document1 and document2 with their
            // flattened documents, which become the compared connectives. Every rejection shows an
            // error and returns false.
            bool Prepare_ProjectToProject()
            {
                if (project1 == project2)
                {
                    DXP.Utils.ShowError("Cannot compare a project against itself", "");
                }
                else if (project1.DM_ObjectKind() == TWorkspaceObjectId.eIdProjectFreeDocuments || project2.DM_ObjectKind() == TWorkspaceObjectId.eIdProjectFreeDocuments)
                {
                    DXP.Utils.ShowError("Cannot compare a project to the free documents list", "");
                }
                else
                {
                    DoProjectCompile(project1);
                    DoProjectCompile(project2);

                    // Get top level documents
                    document1 = project1.DM_DocumentFlattened();
                    document2 = project2.DM_DocumentFlattened();

                    if (document1 == null || document2 == null)
                    {
                        DXP.Utils.ShowError("No top level document to compare with", "");
                    }
                    else
                        return true;
                }
                return false;
            }

            // Sets both projects from the documents' owners. Physical schematic-library and
            // PCB-library comparisons skip compiling, while every other pair is compiled first.
            bool Prepare_DocumentToDocument()
            {
                if (document1 == document2)
                {
                    DXP.Utils.ShowError("Cannot compare a document against itself", "");
                }
                else
                {
                    // Get parent projects
                    project1 = document1.DM_Project();
                    project2 = document2.DM_Project();

                    if (!DoPhysicalDocumentCompare(TWorkspaceObjectId.eIdDocumentSCHLIB) && !DoPhysicalDocumentCompare(TWorkspaceObjectId.eIdDocumentPCBLIB))
                    {
                        DoDocumentCompile(document1);
                        DoDocumentCompile(document2);
                    }

                    return true;
                }
                return false;
            }

            // Compiles the system design document, then walks its modules. For each module that
            // passes the "Sources" filter it finds the module's source project in the workspace,
            // opening it first if needed, and compiles it. The focused project is captured before
            // this work and made current again at the end.
            void PrepareSystemDesignDocumentSources(RT_Workspace.IDocument aDocument)
            {
                IProject lFocusedProject = EDP.GlobalVars.EDPWorkspace.DM_FocusedProject();

                RT_Workspace.IDocument lSystemDocument = aDocument;
                DoDocumentCompile(lSystemDocument);

                DXP.TStrings lSourcesToCompare = null;
                string lSourcesString = null;
                // The filter is built only when the parameter is present and not empty; otherwise
                // every module with an existing source file is compiled.
                if (paramList.GetParameterAsString("Sources", ref lSourcesString) && !string.IsNullOrEmpty(lSourcesString))
                {
                    lSourcesToCompare = new DXP.TStringList();
                    lSourcesToCompare.Delimiter = ';';
                    lSourcesToCompare.DelimitedText = lSourcesString;
                }

                int lModuleCount = DMObjectHelper.ModuleCount(lSystemDocument);

                for (int lIndex = 0, C = lModuleCount; lIndex < C; lIndex++)
                {
                    IDM_SystemDesignModule lSystemDesignModule = DMObjectHelper.Modules(lSystemDocument, lIndex);
                    if (!IsValidSystemDesignModuleToCompare(lSystemDesignModule, lSourcesToCompare))
                        continue;

                    RT_Workspace.IProject lModuleProject = EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(lSystemDesignModule.DM_SourceProjectFileName());

                    //Module is not in the workspace panel, so open it, before compile
                    if (lModuleProject == null)
                    {
                        // The project is looked up again by path after opening; if it is still not
                        // found, the module is skipped without an error.
                        Melnotro.WorkspaceManager.Core.DelphiServiceConcentrator.Instance.LoadSaveManager().OpenSingleDocument(lSystemDesignModule.DM_SourceProjectFileName(), false, false, true, string.Empty);
                        lModuleProject = EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(lSystemDesignModule.DM_SourceProjectFileName());
                    }

                    if (lModuleProject != null)
                        DoProjectCompile(lModuleProject);
                }

                lSourcesToCompare = null;
                lFocusedProject.DM_SetAsCurrentProject();
            }

            // Resets harnessDesignator to empty, so every early return leaves it empty. With the
            // harness-source feature on, the stored parameter is removed and the designator comes
            // straight from the multiboard document. Otherwise nothing is chosen when fewer than
            // two harness connections exist. A stored HarnessDesignator that names an existing
            // connection is reused; failing that, the user picks one and the choice is stored back
            // on the project.
            void Prepare_WiringDiagramHarness(IDocument wiringDiagramDoc, IDocument multiboardDoc, IProject harnessProject)
            {
                harnessDesignator = string.Empty;

                if (wiringDiagramDoc == null || multiboardDoc == null)
                    return;

                IWSM_DocumentSystemDesign_Base multiboardDocInterface = multiboardDoc as IWSM_DocumentSystemDesign_Base;
                if (multiboardDocInterface == null)
                    return;

                if (FeaturesHelper.IsHarnessSourceEnabled())
                {
                    harnessProject.DM_RemoveParameterByName("HarnessDesignator");
                    harnessDesignator = multiboardDocInterface.FindDefinitionForHarness(harnessProject);
                    return;
                }

                RT_CommonInterfaces.IStrings lHarnessConnections = multiboardDocInterface.GetHarnessConnections();

                if (lHarnessConnections.GetCount() < 2) //not need choose harness, only one exist
                    return;

                var lParameter = harnessProject.DM_GetParameterByName("HarnessDesignator");
                if (lParameter != null && lHarnessConnections.IndexOf(DXP.StringUtils.Unnull(lParameter.DM_Value())) >= 0)
                {
                    harnessDesignator = DXP.StringUtils.Unnull(lParameter.DM_Value());
                }
                else
                {
                    System.Text.StringBuilder lBuilder = new System.Text.StringBuilder();
                    try
                    {
                        // Joins the connection names with semicolons for the selection call; for
                        // example "H1" and "H2" become "H1;H2".
                        for (int I = 0, C = lHarnessConnections.GetCount(); I < C; I++)
                        {
                            string lItem = lHarnessConnections.GetItem(I);

                            if (lBuilder.Length > 0)
                                lBuilder.Append(';');

                            lBuilder.Append(lItem);
                        }

                        harnessDesignator = SCH.GlobalVars.SchServer.SelectWireHarness(lBuilder.ToString());

                        // The old parameter is removed before adding, so the project keeps a
                        // single HarnessDesignator, and the project is marked modified so the
                        // choice is saved.
                        harnessProject.DM_RemoveParameterByName("HarnessDesignator");
                        harnessProject.DM_AddParameter("HarnessDesignator", harnessDesignator);
                        harnessProject.DM_SetModified();
                    }
                    finally
                    {
                        lBuilder = null;
                    }
                }
            }

            // Refuses a document compared with its own project unless it is a valid implementation
            // document of that project. It then synchronizes constraints and compiles by project
            // kind. For a system design project, a system design document compiles its module
            // sources, while any other document compiles the project's SdDoc and itself. Every
            // other project gets a full compile plus the document compile.
            bool Prepare_DocumentToProject(IDocument aDocument, IProject aProject)
            {
                //We need compare only different project to make sense!
                if (aDocument.DM_Project() == aProject
                    && !DMObjectHelper.IsValidImplementationDocument(aProject, aDocument))
                {
                    DXP.Utils.ShowError("Cannot compare a source document against its owner project " + aDocument.DM_DocumentKind() + " " + aDocument.DM_FullPath() + " " + aProject.DM_ProjectFullPath(), "");
                    return false;
                }

                SynchronizeSchematicConstraintManager(aDocument, aProject);

                if (aProject.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdProjectSystemDesign)
                {
                    if (aDocument.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentSystemDesign)
                    {
                        PrepareSystemDesignDocumentSources(aDocument);
                    }
                    else
                    {
                        DoDocumentCompile(GetSystemDesignDocumentFromProject(aProject));

                        DoDocumentCompile(aDocument);
                    }
                }
                else
                {
                    DoProjectCompile(aProject);
                    DoDocumentCompile(aDocument);
                }

                return true;
            }

            // document2 is always null on entry, because the dispatcher reaches this branch only
            // when project1 and document2 are both null. It becomes project2's SdDoc, or its
            // flattened document for other project kinds. It stays null when document1 is a system
            // design document, and that null is accepted below so the source synchronizer is
            // chosen later.
            bool Prepare_Document1ToProject2()
            {
                if (!Prepare_DocumentToProject(document1, project2))
                    return false;

                project1 = document1.DM_Project();

                if (project2.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdProjectSystemDesign)
                {
                    if (document1.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdDocumentSystemDesign)
                        document2 = GetSystemDesignDocumentFromProject(project2);
                }
                else
                {
                    document2 = project2.DM_DocumentFlattened();
                }

                if (document2 == null && document1.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdDocumentSystemDesign)
                {
                    DXP.Utils.ShowError("No top level document to compare with", "");
                    return false;
                }

                return true;
            }

            // document1 is always null on entry here, for the same reason as in the mirror case.
            // For a harness project it is filled only when document2 is a layout drawing, and for
            // a system design project it is filled only when document2 is not a system design
            // document. A wiring diagram on the right also triggers harness selection against the
            // multiboard document.
            bool Prepare_Document2ToProject1()
            {
                if (!Prepare_DocumentToProject(document2, project1))
                    return false;

                project2 = document2.DM_Project();

                if (project1.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdProjectHarness)
                {
                    if (document2.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing)
                        document1 = GetHarnessProjectWiringDiagram(project1);
                }
                else if (project1.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdProjectSystemDesign)
                {
                    if (document2.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdDocumentSystemDesign)
                        document1 = GetSystemDesignDocumentFromProject(project1);

                    if (document2.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram)
                        Prepare_WiringDiagramHarness(document2, document1, project2);
                }
                else
                {
                    document1 = project1.DM_DocumentFlattened();
                }

                if (document1 == null && document2.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdDocumentSystemDesign)
                {
                    DXP.Utils.ShowError("No top level document to compare with", "");
                    return false;
                }

                return true;
            }

            // When the left side is a PCB or BOM and the right side is neither, it swaps
            // connectives and projects in the manager and flips the two BOM sync modes. For
            // example, a PCB left, a schematic right and eProjectBOMSynchronize become schematic
            // left, PCB right and ePCBBOMSynchronize. The predicates below still read document1
            // and document2, which this swap leaves unchanged, but they do see the updated
            // compareMode.
            void SwapToPutPCBBOMDocumentOnRightHandSide()
            {
                //Put the pcbbom document second
                if (differenceManager.GetConnective1() != null && differenceManager.GetConnective2() != null)
                {
                    if ((differenceManager.GetConnective1().DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentPCB ||
                         differenceManager.GetConnective1().DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentBOM) &&
                        (differenceManager.GetConnective2().DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdDocumentPCB &&
                         differenceManager.GetConnective2().DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdDocumentBOM))
                    {
                        //swap'em
                        SwapConnectives(differenceManager);
                        SwapProjects(differenceManager);

                        if (compareMode == TCompareMode.eProjectBOMSynchronize)
                        {
                            compareMode = TCompareMode.ePCBBOMSynchronize;
                        }
                        else if (compareMode == TCompareMode.ePCBBOMSynchronize)
                        {
                            compareMode = TCompareMode.eProjectBOMSynchronize;
                        }
                    }
                }
            }

            // Same test as DoPhysicalDocumentCompare with the schematic kind fixed.
            bool DoPhysicalSchematicCompare()
            {
                if (compareMode != TCompareMode.eCompareOnlyPhysical)
                    return false;

                if (document1 == null)
                    return false;

                if (document2 == null)
                    return false;

                if (document1.DM_ObjectKind() != TWorkspaceObjectId.eIdDocumentSCH)
                    return false;

                if (document2.DM_ObjectKind() != TWorkspaceObjectId.eIdDocumentSCH)
                    return false;

                return true;
            }

            // Same test as DoPhysicalDocumentCompare with the PCB kind fixed.
            bool DoPhysicalPcbCompare()
            {
                if (compareMode != TCompareMode.eCompareOnlyPhysical)
                    return false;

                if (document1 == null)
                    return false;

                if (document2 == null)
                    return false;

                if (document1.DM_ObjectKind() != TWorkspaceObjectId.eIdDocumentPCB)
                    return false;

                if (document2.DM_ObjectKind() != TWorkspaceObjectId.eIdDocumentPCB)
                    return false;

                return true;
            }

            // True when exactly one document is present, it is a system design document, and the
            // other side is null; this is the case the document-to-project preparers accept
            // without a second document.
            bool DoSystemDesignSourceSynchronization()
            {
                return (document1 != null
                        && document1.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentSystemDesign
                        && document2 == null) ||
                       (document2 != null
                        && document2.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentSystemDesign
                        && document1 == null);
            }

            // A null project counts as matching, so the test passes when every present project is
            // a system design project.
            bool DoSystemDesignProjectSynchronization()
            {
                //We need only one project and (optional) not-project
                if (project1 != null && project1.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdProjectSystemDesign)
                    return false;

                if (project2 != null && project2.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdProjectSystemDesign)
                    return false;

                return true;
            }

            // Reached only when the previous predicate failed, so at least one present project is
            // not a system design project. The left project, if any, must be system design, the
            // right project harness, and the right document a wiring diagram.
            bool DoWiringDiagramSynchronization()
            {
                //We need only one project and (optional) not-project
                if (project1 != null && project1.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdProjectSystemDesign)
                    return false;

                if (project2 != null && project2.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdProjectHarness)
                    return false;

                if (document2 != null && document2.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram)
                    return false;

                return true;
            }

            // Matches a harness project with a wiring diagram on the left and a layout drawing on
            // the right; DoCompare returns false for this case without running any comparator.
            bool DoHarnessLayoutSynchronization()
            {
                //We need only one project and (optional) not-project
                if (project1 != null && project1.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdProjectHarness)
                    return false;

                if (document1 != null && document1.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram)
                    return false;

                if (document2 != null && document2.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing)
                    return false;

                return true;
            }

            // Order matters: PCB must be on the left and MBA on the right.
            bool DoMBAPCBSynchronization()
            {
                if (document1 == null)
                    return false;

                if (document2 == null)
                    return false;

                if (document1.DM_ObjectKind() != TWorkspaceObjectId.eIdDocumentPCB)
                    return false;

                if (document2.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdDocumentMBA)
                    return false;

                return true;
            }

            // MBA must be on the left and the electronics system design document on the right.
            bool DoElectronicsSystemDesignSynchronization()
            {
                return document1 != null &&
                       document1.DM_ObjectKind() == TWorkspaceObjectId.eIdDocumentMBA &&
                       document2 != null &&
                       document2.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentElectronicsSystemDesign;
            }

            // Only MBA documents with an MBA server document are locked. Each is added to
            // documentsForPostProcess, which must already exist, so the outermost finally ends the
            // lock.
            void PreProcessDocument(IDocument aDocument)
            {
                if (aDocument == null)
                    return;

                if (aDocument.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentMBA)
                {
                    IMBA_ServerDocument lMBAServerDocument = aDocument.DM_ServerDocument() as IMBA_ServerDocument;

                    if (lMBAServerDocument != null)
                    {
                        documentsForPostProcess.Add(aDocument);
                        lMBAServerDocument.BeginCompilationLock();
                    }
                }
            }

            // Suspends continuous compilation for each distinct project while the comparator runs;
            // the second guard is skipped when both sides share one project.
            void SetupSuspendGuards()
            {
                if (project1 != null)
                    suspendGuard1 = new EDP.ContinuousCompilationSuspendGuard(project1.DM_ProjectFullPath(), /*bAsyncResume*/true);

                if (project2 != null && project1 != project2)
                    suspendGuard2 = new EDP.ContinuousCompilationSuspendGuard(project2.DM_ProjectFullPath(), /*bAsyncResume*/true);
            }

            // Passed by reference to the dialog, which may change it.
            if (compareMode == TCompareMode.eCompareOnlyPhysical)
                lPhysicalCompare = true;

            // The dialog for choosing the pair is skipped for a physical compare with both
            // documents given. Otherwise it is shown only for modes up to eCompareOnlyPhysical in
            // the enum order, and only when no report file is given or document1 is missing. A
            // cancelled dialog returns false.
            if (compareMode != TCompareMode.eCompareOnlyPhysical || document1 == null || document2 == null)
            {
                if (compareMode <= TCompareMode.eCompareOnlyPhysical
                    && (string.IsNullOrEmpty(reportFileName) || document1 == null))
                {
                    IWSM_DialogManager2 lDialogManager = EDP.GlobalVars.EDPWorkspace.DM_GetDialogManager() as IWSM_DialogManager2;
                    if (!lDialogManager.GetDocumentPair(ref project1, ref project2, ref document1, ref document2, ref lPhysicalCompare, compareMode))
                        return lResult;
                }
            }

            // Checked after the dialog, so documents the user picked are validated too.
            if (!CheckValidStorage(document1))
                return lResult;

            if (!CheckValidStorage(document2))
                return lResult;

            ClearViolationManagers();

            // Rejects a side with neither project nor document, and two sides that are the same
            // document under the same project; two null documents under one project are rejected
            // as well.
            if ((project1 == null && document1 == null) ||
                (project2 == null && document2 == null) ||
                (document1 == document2 && project1 == project2))
            {
                DXP.Utils.ShowError("Cannot Compare", "");
                return lResult;
            }

            // Created after every early return above and before PreProcessDocument can add to it,
            // so the final finally always has a list to walk.
            documentsForPostProcess = new List<IDocument>();

            // Saved before the try, so the finally restores the variants even when preparation or
            // comparison throws.
            IProjectVariant lSavedProjectVariant1 = SaveCurrentProjectVariant(project1, document1);
            IProjectVariant lSavedProjectVariant2 = SaveCurrentProjectVariant(project2, document2);

            try
            {
                bool lPrepared;
                try
                {
                    // Project pairs take precedence even when documents were also given, and
                    // Prepare_ProjectToProject then replaces those documents with the flattened
                    // ones.
                    if (project1 != null && project2 != null)
                        lPrepared = Prepare_ProjectToProject();
                    else if (document1 != null && document2 != null)
                        lPrepared = Prepare_DocumentToDocument();
                    else if (document1 != null && project2 != null)
                        lPrepared = Prepare_Document1ToProject2();
                    else if (document2 != null && project1 != null)
                        lPrepared = Prepare_Document2ToProject1();
                    else
                    {
                        DXP.Utils.ShowError("Cannot Compare", "");
                        lPrepared = false;
                    }
                }
                catch (DXP.DotNetAbortException)
                {
                    // An abort during preparation ends the call quietly with false; other
                    // exceptions propagate after the finally blocks run.
                    lPrepared = false;
                }

                if (!lPrepared)
                    return lResult;

                // Locks are begun only after preparation has compiled everything, and only for MBA
                // documents.
                PreProcessDocument(document1);
                PreProcessDocument(document2);

                // A fresh manager per call, cleared and loaded with the sides in their current
                // order before the PCB/BOM swap may reorder them.
                differenceManager = IoCProvider.Resolve<IDifferenceService>().CreateDocumentDifferenceManager();
                differenceManager.Clear();
                differenceManager.SetConnective1(document1);
                differenceManager.SetConnective2(document2);
                differenceManager.SetProject1(project1);
                differenceManager.SetProject2(project2);

                SwapToPutPCBBOMDocumentOnRightHandSide();

                IComparisonManager lComparisonManager = IoCProvider.Resolve<IComparisonManager>();
                // Paired with EndComparison in the finally below, which runs even on an early
                // return.
                lComparisonManager.BeginComparison();
                try
                {
                    // Predicates are tried in a fixed order and the first match picks the
                    // comparator, with the generic synchronizer as fallback. The MBA-PCB case
                    // leaves the comparator null when "SuperAssID" is missing, and then nothing
                    // runs and no result is shown.
                    IDocumentComparator lComparator = null;

                    if (DoPhysicalSchematicCompare())
                    {
                        lComparator = lComparisonManager.CreateDocumentComparator_PhysicalSchematics(differenceManager);
                    }
                    else if (DoPhysicalPcbCompare())
                    {
                        lComparator = lComparisonManager.CreateDocumentComparator_PhysicalPcb(differenceManager);
                    }
                    else if (DoPhysicalDocumentCompare(TWorkspaceObjectId.eIdDocumentSCHLIB))
                    {
                        lComparator = lComparisonManager.CreateDocumentComparator_PhysicalSchLib(differenceManager);
                    }
                    else if (DoPhysicalDocumentCompare(TWorkspaceObjectId.eIdDocumentPCBLIB))
                    {
                        lComparator = lComparisonManager.CreateDocumentComparator_PhysicalPCBLib(differenceManager);
                    }
                    else if (DoProjectBOMSynchronization())
                    {
                        lComparator = lComparisonManager.CreateDocumentComparator_BOMSynchronizer(differenceManager);
                    }
                    else if (DoMBAPCBSynchronization())
                    {
                        string lSuperAssemblyId = null;
                        if (paramList.GetParameterAsString("SuperAssID", ref lSuperAssemblyId))
                            lComparator = lComparisonManager.CreateDocumentComparator_MBAPCBSynchronizer(differenceManager, lSuperAssemblyId);
                    }
                    else if (DoSystemDesignSourceSynchronization())
                    {
                        lComparator = lComparisonManager.CreateDocumentComparator_SystemDesignSourceSynchronizer(differenceManager, parameters);
                    }
                    else if (DoSystemDesignProjectSynchronization())
                    {
                        lComparator = lComparisonManager.CreateDocumentComparator_SystemDesignDocumentSynchronizer(differenceManager);
                    }
                    else if (DoWiringDiagramSynchronization())
                    {
                        lComparator = lComparisonManager.CreateDocumentComparator_WiringDiagramDocumentSynchronizer(differenceManager, harnessDesignator);
                    }
                    else if (DoHarnessLayoutSynchronization())
                    {
                        return lResult;
                    }
                    else if (DoElectronicsSystemDesignSynchronization())
                    {
                        lComparator = lComparisonManager.CreateDocumentComparator_ElectronicsSystemDesign(differenceManager);
                    }
                    else
                    {
                        lComparator = lComparisonManager.CreateDocumentComparator_Synchronizer(differenceManager);
                    }

                    try
                    {
                        // A report file name makes the comparison silent; the flag is reset to
                        // false in the finally.
                        lComparisonManager.SetSilentCompareMode(!string.IsNullOrEmpty(reportFileName));

                        bool lCompared = false;
                        if (lComparator != null)
                        {
                            // Guards and the message manager update bracket are set up only when a
                            // comparator will actually run.
                            SetupSuspendGuards();

                            EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().BeginUpdate();
                            try
                            {
                                lCompared = lComparator.RunExt();
                            }
                            finally
                            {
                                EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().EndUpdate();
                            }
                        }

                        if (lCompared)
                        {
                            // Differences are copied into the caller's manager before any dialog,
                            // so the caller receives them even if the user later cancels.
                            int lDifferenceCount = differenceManager.GetDifferenceCount();

                            if (outerDifferenceManager != null)
                            {
                                for (int I = 0, C = lDifferenceCount; I < C; I++)
                                    outerDifferenceManager.AddDifference(differenceManager.GetDifference(I));
                            }

                            if (compareMode == TCompareMode.ePCBBOMSynchronize)
                                differenceManager.GetConnective2Description();
                            else
                                differenceManager.GetConnective1Description();

                            if (lDifferenceCount <= 0)
                            {
                                // The no-differences message and the clearing of project1's
                                // differences tree happen only in interactive mode.
                                if (!lComparisonManager.GetSilentCompareMode())
                                {
                                    DXP.Utils.ShowInfo("Comparing " + differenceManager.GetConnective1Description() + " And " + differenceManager.GetConnective2Description() + "\r\rNo Differences Detected", "Comparator Results (No Differences)");

                                    ITree lDifferencesTree = DMObjectHelper.GetProjectTreeViewDifferences(project1);
                                    if (project1 != null && lDifferencesTree != null)
                                        lDifferencesTree.ClearNodes();
                                }
                            }
                            else if (compareMode <= TCompareMode.eCompareOnlyPhysical)
                            {
                                // Compare-only modes either open an interactive view, with explore
                                // for physical and edit properties otherwise, or append a text
                                // report to the given file.
                                if (string.IsNullOrEmpty(reportFileName))
                                {
                                    if (compareMode == TCompareMode.eCompareOnlyPhysical)
                                        differenceManager.Action_ExploreDifferences();
                                    else
                                        lResult = differenceManager.DoEditProperties();
                                }
                                else
                                {
                                    // The report is filled by the difference manager and appended
                                    // through AppendStringsToFile, so earlier contents of the file
                                    // are kept.
                                    DXP.TStringList lReport = new DXP.TStringList();
                                    try
                                    {
                                        differenceManager.GetDifferencesReport(lReport);
                                        AppendStringsToFile(lReport, reportFileName);
                                    }
                                    finally
                                    {
                                        lReport = null;
                                    }
                                }
                            }
                            else
                            {
                                // Synchronize modes set the default action: project BOM sync
                                // updates document 1, every other mode updates document 2. ECOs
                                // are created without asking when every difference has an action,
                                // or when the client is in test mode.
                                if (compareMode == TCompareMode.eProjectBOMSynchronize)
                                    differenceManager.SetActionTo(TSynchronizeDecision.eUpdateDocument1);
                                else
                                    differenceManager.SetActionTo(TSynchronizeDecision.eUpdateDocument2);

                                int lActionCount = differenceManager.GetActionCount();
                                string lDifferenceCountText = lDifferenceCount.ToString();
                                string lActionCountText = lActionCount.ToString();

                                if (lActionCount == lDifferenceCount || DXP.GlobalVars.Client.InTestMode())
                                {
                                    lResult = differenceManager.Action_CreateECOs();
                                }
                                else
                                {
                                    string lCaption = "Comparator Results (" + lDifferenceCountText + " Differences)";
                                    string lMessage = "Comparing Documents\r     " + differenceManager.GetConnective1Description() + "\r     " + differenceManager.GetConnective2Description() + "\r\r";
                                    TDialogResult lDialogResult;

                                    // With no resolvable differences, Yes in the No/Yes dialog
                                    // maps to mrNo, which opens the differences for viewing, and
                                    // No maps to cancel. Otherwise the three-way dialog decides.
                                    // For example, with 5 differences and 3 actions the message
                                    // reads "3 of the 5 differences detected can be resolved".
                                    if (lActionCount == 0)
                                    {
                                        lMessage = lMessage + "None of the " + lDifferenceCountText + " differences detected can be resolved by automatically generated ECOs\r\rView Differences?";
                                        if (DXP.Utils.ConfirmNoYesWithCaption(lCaption, lMessage))
                                            lDialogResult = TDialogResult.mrNo;
                                        else
                                            lDialogResult = TDialogResult.mrCancel;
                                    }
                                    else
                                    {
                                        lMessage = lMessage + lActionCountText + " of the " + lDifferenceCountText + " differences detected can be resolved by an automatically generated ECO.\r\rContinue and create ECO?";
                                        lDialogResult = DXP.Utils.ConfirmNoYesCancelWithCaption(lCaption, lMessage);
                                    }

                                    // Returning from inside the nested try blocks still runs every
                                    // finally: the comparator is released, the comparison ends,
                                    // variants are restored and locks and guards are released. A
                                    // result not listed here leaves lResult unchanged.
                                    switch (lDialogResult)
                                    {
                                        case TDialogResult.mrCancel:
                                            return lResult;
                                        case TDialogResult.mrYes:
                                            return differenceManager.Action_CreateECOs();
                                        case TDialogResult.mrNo:
                                            return differenceManager.DoEditProperties();
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Runs even when the comparator throws, so resources are released and
                        // silent mode is reset for the next comparison.
                        lComparator?.ReleaseResources();
                        lComparator = null;
                        lComparisonManager.SetSilentCompareMode(false);
                    }
                }
                finally
                {
                    lComparisonManager.EndComparison();
                }
            }
            finally
            {
                // The inner finally ensures the guards are disposed even if restoring a variant or
                // ending a lock throws; guard 2 is disposed before guard 1, the reverse of
                // creation.
                try
                {
                    RestoreCurrentProjectVariant(lSavedProjectVariant1);
                    RestoreCurrentProjectVariant(lSavedProjectVariant2);
                    PostProcessDocuments(documentsForPostProcess);
                }
                finally
                {
                    documentsForPostProcess = null;
                    suspendGuard2?.Dispose();
                    suspendGuard1?.Dispose();
                }
            }

            return lResult;
        }

        /// <summary>
        /// Appends through a temporary file: an existing target is copied into the temp file, the
        /// lines are appended there, and the temp file is then moved over the target. When the
        /// target does not exist, the lines go into the empty temp file that GetTempFileName
        /// created.
        /// </summary>
        private static void AppendStringsToFile(DXP.TStrings strings, string fileName)
        {
            string lTempFileName = Path.GetTempFileName();

            if (File.Exists(fileName))
            {
                File.Delete(lTempFileName);
                File.Copy(fileName, lTempFileName, true);
            }

            using (StreamWriter lWriter = new StreamWriter(lTempFileName, true))
            {
                for (int I = 0, C = strings.Count; I < C; I++)
                    lWriter.WriteLine(strings[I]);
            }

            DXP.FileOwnership.MoveTempFile(lTempFileName, fileName);
        }

        /// <summary>
        /// Creates the local project file, named from the VCS project name plus the default
        /// extension for the document kind. It sets the vault and managed GUIDs, copies
        /// project-sourced parameters, saves the file as BINARY and registers it with the project
        /// service and VCS. Any exception stops the stopwatch, hides and closes the project
        /// document, deletes the project folder once deletion is allowed, and shows the message as
        /// an error instead of rethrowing.
        /// </summary>
        public static void ProcessNewManagedProject(string targetFolder, IVcsDesignVault designVault, ref IWSM_Project targetProject, string documentKind, string aServerGUID, string aProjectGUID, string vcsProjectName, string projectRepositoryPath, IInterfaceListAdapter projectParameters, TManagedProjectSource aProjectSource, Stopwatch aStopWatch)
        {
            string lProjectFileName = string.Empty;
            bool lCanDeleteFolder = false;

            try
            {
                lProjectFileName = Path.Combine(targetFolder, vcsProjectName + "." + DXP.GlobalVars.Client.GetDefaultExtensionForDocumentKind(documentKind));

                // Thrown before deletion is allowed, so an existing project folder is never
                // removed by the catch block.
                if (File.Exists(lProjectFileName))
                    throw new Exception("Project with same name already exists locally.");

                // From here on, any failure deletes the project file's folder recursively, with
                // all its contents.
                lCanDeleteFolder = true;

                targetProject.DM_ServerDocument().SetFileName(lProjectFileName);

                IServerDocument lServerDocument = DXP.GlobalVars.Client.GetDocumentByPath(lProjectFileName);
                // When the client returns no server document for the path, nothing further happens
                // and the method returns without an error.
                if (lServerDocument != null)
                {
                    string lProjectFolder = DXP.RtUtils.GetDirectoryName(lProjectFileName);
                    if (!Directory.Exists(lProjectFolder))
                        Directory.CreateDirectory(lProjectFolder);

                    // Shared projects take the given server GUID and are marked shared; others get
                    // the enterprise vault GUID only if no release vault is already set.
                    if (aProjectSource == TManagedProjectSource.EDMS_MPS_EDMS_SHARE)
                    {
                        targetProject.DM_SetReleaseVaultGUID(aServerGUID);
                        targetProject.DM_SetIsShared(true);
                    }
                    else if (string.IsNullOrEmpty(targetProject.DM_GetReleaseVaultGUID()))
                    {
                        targetProject.DM_SetReleaseVaultGUID(WorkspaceUtils.EnterpriseVaultGUID());
                    }

                    targetProject.DM_SetManagedProjectGUID(aProjectGUID);

                    if (projectParameters != null)
                    {
                        for (int I = 0, C = projectParameters.GetCount(); I < C; I++)
                        {
                            // Only parameters whose source is the project are copied, as string
                            // parameters, overwriting any of the same name.
                            IEDMS_ManagedProjectParameter lParameter = projectParameters.Get(I) as IEDMS_ManagedProjectParameter;
                            if (lParameter != null && lParameter.GetParameterSource() == TManagedProjectParameterSource.eProject)
                                ((IWSM_DMObject)targetProject).AddOrSetParameter(lParameter.GetParameterName(), lParameter.GetParameterValue(), TParameterKind.eParameterKind_String);
                        }
                    }

                    if (Melnotro.WorkspaceManager.Core.DelphiServiceConcentrator.Instance.LoadSaveManager().SaveSingleDocument(lServerDocument, "BINARY"))
                    {
                        // Without a VCS manager the saved project is left unregistered and the
                        // method returns without an error.
                        if (DXP.Edms.GetDxpServerManager().GetVCSManager() == null)
                            return;

                        // Simple sync needs both server support and a project parameter
                        // UseSimpleSync equal to "True".
                        bool lUseSimpleSync = EDP.RtEdmsUtils.IsServerFeatureSupported("SimpleSyncSupport") && IsEnabledSimpleSync(projectParameters);

                        string lErrorMessage;
                        // An empty project GUID means the project still has to be added to the
                        // project service; a given GUID skips that step.
                        if (AddProjectTo_Vcs_ProjectsService(targetProject, designVault, lProjectFileName, projectRepositoryPath, vcsProjectName, documentKind, string.IsNullOrEmpty(aProjectGUID), lUseSimpleSync, out lErrorMessage))
                        {
                            // The workspace is notified only when registration succeeded; a
                            // failure throws into the catch block, which removes the new project.
                            BasicUtils.TheWorkspace.NotifyWorkspace(2, targetProject == null ? null : Adapters.ToClass<Connective>(targetProject));
                        }
                        else
                        {
                            throw new Exception(string.Format("Unable to create managed project. {0}", lErrorMessage));
                        }

                        // Online synchronization is activated only after registration succeeded.
                        if (lUseSimpleSync)
                            targetProject.ActivateOnlineSynchronization(string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                aStopWatch?.Stop();

                DXP.GlobalVars.Client.HideDocument(targetProject.DM_ServerDocument());
                DXP.GlobalVars.Client.CloseDocument(targetProject.DM_ServerDocument());

                if (lCanDeleteFolder)
                    Directory.Delete(DXP.RtUtils.GetDirectoryName(lProjectFileName), true);

                DXP.Utils.ShowError(ex.Message, "");
            }
        }

        /// <summary>
        /// For example, a UseSimpleSync parameter with value "True" gives true, while a missing
        /// parameter yields an empty string and so false.
        /// </summary>
        private static bool IsEnabledSimpleSync(IInterfaceListAdapter aProjectParameterList)
        {
            return DXP.StringUtils.SameText(GetProjectParameterValue(aProjectParameterList, "UseSimpleSync"), "True");
        }

        /// <summary>
        /// Returns the value of the first managed-project parameter whose name matches by SameText.
        /// Entries that are not managed-project parameters are skipped, and a null list, an empty
        /// name or no match gives an empty string.
        /// </summary>
        private static string GetProjectParameterValue(IInterfaceListAdapter aProjectParameterList, string aParameterName)
        {
            if (aProjectParameterList == null || string.IsNullOrEmpty(aParameterName))
                return string.Empty;

            for (int I = 0, C = aProjectParameterList.GetCount(); I < C; I++)
            {
                IEDMS_ManagedProjectParameter lParameter = aProjectParameterList.Get(I) as IEDMS_ManagedProjectParameter;
                if (lParameter != null && DXP.StringUtils.SameText(lParameter.GetParameterName(), aParameterName))
                    return lParameter.GetParameterValue();
            }

            return string.Empty;
        }

        /// <summary>
        /// Runs only when the project has no VCS project yet and the EDesignData module provides
        /// the project actions; otherwise it returns false with an empty message. It first adds the
        /// project to the service if asked, then, unless simple sync is used, adds the file to VCS
        /// and commits it, pushing for Git. If a later step fails after the service created a GUID,
        /// the GUID is cleared and the service entry deleted.
        /// </summary>
        public static bool AddProjectTo_Vcs_ProjectsService(IWSM_Project targetProject, IVcsDesignVault designVault, string projectFileName, string projectVCSPath, string aVCSProjectName, string aDocumentKind, bool aNeedAddToProjectService, bool aUseSimpleSync, out string aErrorMessage)
        {
            aErrorMessage = string.Empty;
            bool lResult = false;

            IEDesignData_VcsBasedProjectActions lProjectActions = DXP.GlobalVars.Client.GetServerModuleByName("EDesignData") as IEDesignData_VcsBasedProjectActions;

            if (targetProject != null && targetProject.DM_GetVCSProject() == null && lProjectActions != null)
            {
                string lManagedProjectGUID = string.Empty;
                string lComment = string.Format("Managed project \"{0}\" created from AD", aVCSProjectName);
                string lServiceErrorMessage = string.Empty;

                // When the service step is not needed, the short-circuit makes the result true
                // without calling the service.
                lResult = !aNeedAddToProjectService ||
                          lProjectActions.AddProjectToServiceWithParameters(aVCSProjectName, aDocumentKind, designVault.GetManagedRepositoryGUID(), lComment, projectVCSPath, aUseSimpleSync, string.Empty, out lManagedProjectGUID, out lServiceErrorMessage);

                if (lResult)
                {
                    // The new GUID is written to the project file right away, so the rollback
                    // below has to clear it again.
                    if (aNeedAddToProjectService)
                        SetManagedProjectGUID(targetProject, lManagedProjectGUID);
                }
                else
                {
                    aErrorMessage = lServiceErrorMessage;
                }

                if (!aUseSimpleSync)
                {
                    // The && skips the VCS add when service registration already failed.
                    lResult = lResult && lProjectActions.AddProjectToVCS(null, designVault, projectFileName, projectVCSPath, lComment);

                    if (lResult)
                    {
                        IVcsProject lVcsProject = targetProject.DM_GetVCSProject() as IVcsProject;
                        if (lVcsProject != null)
                        {
                            VcsFileNames lFileNames = new VcsFileNames(projectFileName);
                            // A push and a VCS refresh follow only when Commit returns 0; the
                            // commit result does not change lResult.
                            if (lVcsProject.Commit(lFileNames, lComment) == 0)
                            {
                                IGitVcsProject lGitProject = lVcsProject as IGitVcsProject;
                                if (lGitProject != null)
                                {
                                    lGitProject.Push();
                                    WorkspaceUtils.SendRefreshVCSProjectCommand();
                                }
                            }
                        }
                    }
                }

                // The rollback also replaces aErrorMessage with the delete call's message, so the
                // earlier service error is not kept.
                if (!lResult && aNeedAddToProjectService && !string.IsNullOrEmpty(lManagedProjectGUID))
                {
                    SetManagedProjectGUID(targetProject, string.Empty);
                    lProjectActions.DeleteProjectFromService(lManagedProjectGUID, out aErrorMessage);
                }
            }

            return lResult;
        }

        /// <summary>
        /// Saves the project file right after setting the GUID, so both the success path and the
        /// rollback persist the change.
        /// </summary>
        private static void SetManagedProjectGUID(IWSM_Project project, string managedProjectGUID)
        {
            project.DM_SetManagedProjectGUID(managedProjectGUID);
            ProjectHelper.SaveProjectFile(project);
        }
    }
}
