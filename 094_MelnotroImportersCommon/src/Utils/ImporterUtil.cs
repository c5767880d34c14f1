/*
 * Creates, saves and looks up the documents that importers produce, and helps import code work
 * with boards and report analytics. In headless (NoGUI) mode, documents and projects are saved
 * directly through the server document. With a UI, they are saved by sending WorkspaceManager
 * commands, which first need the target shown or made current. Schematic and PCB documents can get
 * a unique ID derived from a reference path, but only in NoGUI mode, so re-imports of the same
 * source get the same ID. Board queries share one pattern: create a board iterator filtered to an
 * object kind on all layers, walk it, and destroy it in a finally block.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro;
using Melnotro.Rt_DXP.RT_KernelInterface;
using Melnotro.Rt_DXP.RT_SharedUtils;
using Melnotro.Rt_DXP.RT_ClientServerInterface;
using Melnotro.Rt_DXP.RT_ServerInterface;
using Melnotro.Rt_DXP.RT_WorkspaceInterface;
using Melnotro.Rt_PCB.RT_PCB;
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;
using RT_PCB;
using ISch_Lib = Rt_Schematic.ISch_Lib;
using Monitor = RT_AnalyticsMonitorInterface;

namespace Melnotro.Importers.Common.Utils
{
    public static class ImporterUtil
    {
        #region Constants

        /// <summary>
        /// Product name string exposed to importer code; nothing in this class reads it.
        /// </summary>
        public const string cProductName_CircuitMaker = "CircuitMaker";

        #endregion

        #region Variables

        /// <summary>
        /// Alphabet for unique IDs: a hash nibble of value n (0 to 15) becomes the n-th letter
        /// here.
        /// </summary>
        private const string uniqIdDigits = "ABCDEFGHIJKLMNOP";

        #endregion

        /// <summary>
        /// Does nothing if the project is null or has no open server document. forceCompile only
        /// applies in the UI branch.
        /// </summary>
        public static void SaveProject(IProject aProject, bool aModified, bool forceCompile = true)
        {
            if (aProject == null)
                return;

            var serverDocument = GlobalVars.Client.GetDocumentByPath(aProject.DM_ProjectFullPath());
            if (serverDocument == null)
                return;

            // Sets the modified flag first, so the save that follows sees the document as dirty
            // (or clean) as requested.
            serverDocument.SetModified(aModified);
            //If UIless mode
            if (GlobalVars.Client.ProductInfo().SupportsUIFeature("NoGUI", false))
            {
                // In headless mode the project is written directly, using the document kind looked
                // up from its path as the save format.
                var projKind = GlobalVars.Client.GetDocumentKindFromDocumentPath(aProject.DM_ProjectFullPath());
                serverDocument.DoFileSave(projKind);
            }
            else
            {
                // SaveObject and the later Compile act on the current or focused project, so this
                // project must become current first.
                aProject.DM_SetAsCurrentProject();
                var commandLine = new ParameterList();
                commandLine.AddParameter("SaveMode", "Standard");
                commandLine.AddParameter("ObjectKind", "Project");
                commandLine.AddParameter("FileFormat", "BINARY"); //Can be 'BINARY' or 'ASCII'
                DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:SaveObject", commandLine.ToString(), null);

                // Save is called first to preserve the .PrjPcb in a stable state before .PrjPcbCompile is created by the compile
                // That way, panels and cross-project links between .PrjPcb are more stable
                if (forceCompile)
                {
                    string parameterString = "Action=Compile|ObjectKind=FocusedProject";
                    DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:Compile", parameterString, null);
                }

            }
        }

        /// <summary>
        /// With aOverWrite, or when no file exists, builds a fresh document and writes it to
        /// aFilePath; otherwise opens the existing file. Returns null if the client is missing or
        /// cannot provide the document.
        /// </summary>
        public static IServerDocument CreateDocument(string aFilePath, string aDocKind, string aSaveFormat,
            bool aOverWrite)
        {
            IServerDocument serverDocument;

            if (aOverWrite || !DXP.Utils.FileExists(aFilePath))
            {
                // An already-open document at this path is closed, so the new document does not
                // clash with it.
                serverDocument = GlobalVars.Client?.GetDocumentByPath(aFilePath);

                if (serverDocument != null)
                    GlobalVars.Client?.CloseDocument(serverDocument);

                // The new document is named by file name only; its full path is set after it is
                // shown.
                serverDocument = GlobalVars.Client?.OpenNewDocument(aDocKind, Path.GetFileName(aFilePath),
                    Path.GetFileName(aFilePath), false);

                if (serverDocument != null)
                {
                    GlobalVars.Client?.ShowDocument(serverDocument);

                    serverDocument.SetFileName(aFilePath);
                    // Creates or truncates the file on disk and closes the handle at once, so the
                    // following save writes to an existing, empty file.
                    File.Create(aFilePath).Close();

                    SaveDocument(serverDocument, true, aSaveFormat);
                }
                else
                {
                    Controls.Wpf.MessageBox.ShowError("Cannot create document from file " + aFilePath, "Error");
                }
            }
            else
            {
                serverDocument = GlobalVars.Client?.OpenDocument(aDocKind, aFilePath);
            }

            return serverDocument;
        }

        /// <summary>
        /// Saves only the first logical document of kind Annotation, in binary format; a project
        /// without one is left untouched.
        /// </summary>
        public static void SaveAnnotationDocument(IProject project)
        {
            for (int i = 0; i < project.DM_LogicalDocumentCount(); i++)
            {
                var docItr = project.DM_LogicalDocuments(i);
                if (docItr.DM_DocumentKind() == "Annotation")
                {
                    SaveDocument(docItr.DM_ServerDocument(), true, "Binary");
                    break;
                }
            }
        }

        /// <summary>
        /// A null document is ignored. The modified flag is set before saving in both modes.
        /// </summary>
        public static void SaveDocument(IServerDocument aDocument, bool aModified, string aFileFormat)
        {
            if (aDocument == null)
                return;

            aDocument.SetModified(aModified);

            //If UIless mode
            if(GlobalVars.Client.ProductInfo().SupportsUIFeature("NoGUI",false))
            {
                aDocument.DoFileSave(aFileFormat);
            }
            else
            {
                // The UI save command has ObjectKind Document and acts on the focused document, so
                // this one is shown and focused first.
                GlobalVars.Client?.ShowDocument(aDocument);
                aDocument.Focus();
                var commandLine = new ParameterList();
                commandLine.AddParameter("SaveMode", "Standard");
                commandLine.AddParameter("ObjectKind", "Document");
                commandLine.AddParameter("FileFormat", aFileFormat); //Can be 'BINARY' or 'ASCII'
                DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:SaveObject",
                    commandLine.ToString(), null);
            }


        }

        /// <summary>
        /// Always overwrites the PCB file. A unique ID is stamped on the board only when one can be
        /// derived from the paths; otherwise the board keeps whatever ID it was created with.
        /// </summary>
        public static IServerDocument CreatePcbDocument(string aPath, string aBasePath, string aRefPath)
        {
            IServerDocument serverDocument = CreateDocument(aPath, "PCB", "Binary", true);

            var board = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(aPath);
            if (board == null)
                return serverDocument;

            if (GetConstUniqueIdFromPath(aBasePath, aRefPath, "", "", out string uniqueId))
                board.SetState_UniqueID(uniqueId);

            return serverDocument;
        }

        /// <summary>
        /// Returns the first non-panel view named PCBEditor (case ignored), or null for a null
        /// document or when no view matches.
        /// </summary>
        public static IServerDocumentView GetPCBViewFromDocument(IServerDocument aDocument)
        {
            IServerDocumentView pcbDocView = null;

            if (aDocument == null || aDocument is not IServerDocument docEditor)
                return pcbDocView;

            IServerDocumentView aView = null;
            for (int i = 0, loopTo = docEditor.GetCount(); i < loopTo; i++)
            {
                aView = docEditor.GetView(i);
                if (aView.GetIsPanel() == false)
                {
                    if (StringUtils.SameText(aView.GetViewName(), "PCBEditor"))
                    {
                        break;
                    }
                }

                // Clearing the view here means a non-matching or panel last view is never returned.
                aView = null;
            }

            pcbDocView = aView;

            return pcbDocView;
        }

        /// <summary>
        /// Builds the source string for an ID from aRefPath: relative to aBasePath when one is
        /// given, else just the file name. Any non-empty parts are appended after a path delimiter.
        /// It fails (false, empty ID) when aRefPath is empty or the product is not in NoGUI mode,
        /// so UI sessions never get path-derived IDs.
        /// </summary>
        private static bool GetConstUniqueIdFromPath(string aBasePath, string aRefPath, string aRefPart1,
            string aRefPart2, out string aUniqueId)
        {
            aUniqueId = "";
            string aSource;
            bool success = false;

            if (string.IsNullOrEmpty(aRefPath) || !GlobalVars.Client.ProductInfo().SupportsUIFeature("NoGUI", false))
                return success;

            if (string.IsNullOrEmpty(aBasePath))
                aSource = Path.GetFileName(aRefPath);
            else
                aSource = PathCompat.GetRelativePath(CommonUtils.IncludeTrailingPathDelimiter(aBasePath), aRefPath);

            if (!string.IsNullOrEmpty(aRefPart1))
                aSource = CommonUtils.IncludeTrailingPathDelimiter(aSource) + aRefPart1;

            if (!string.IsNullOrEmpty(aRefPart2))
                aSource = CommonUtils.IncludeTrailingPathDelimiter(aSource) + aRefPart2;

            if (string.IsNullOrEmpty(aSource))
                return success;

            // Upper-casing makes paths that differ only in letter case produce the same ID.
            aUniqueId = GetUniqueIdFromString(aSource.ToUpperInvariant());

            success = true;

            return success;
        }

        /// <summary>
        /// Turns the 32-bit hash into eight letters, least significant nibble last. For example,
        /// hash 0x1234ABCD gives "BCDEKLMN": D maps to N at position 8, C to M, and so on leftward.
        /// </summary>
        private static string GetUniqueIdFromString(string aValue)
        {
            int aHash;
            char[] aUniqueId = new char[8];
            aHash = GetHashCodeFromString(aValue);
            for (int I = 8; I >= 1; I--)
            {
                // Masking keeps the index between 0 and 15 even for a negative hash, and eight
                // 4-bit steps cover all 32 bits.
                aUniqueId[I - 1] = uniqIdDigits[(aHash & 0xF) + 1 - 1];
                aHash >>= 4;
            }

            return new string(aUniqueId);
        }

        /// <summary>
        /// Runs two multiply-xor hashes from the same seed, one over characters at even positions
        /// and one over odd positions, then mixes them with a fixed multiplier. An empty string
        /// skips the loop and gives a constant.
        /// </summary>
        private static int GetHashCodeFromString(string aValue)
        {
            int aHash = 5381;
            int aHash2 = aHash;
            for (int I = 0; I <= aValue.Length - 1; I += 2)
            {
                aHash = ((aHash << 5) + aHash) ^ (aValue[I]);
                // Guards the odd-position read when the string has an odd length; the last
                // character then feeds only the first hash.
                if (I < aValue.Length - 1)
                    aHash2 = ((aHash2 << 5) + aHash2) ^ (aValue[I + 1]);
            }

            return aHash + (aHash2 * 1566083941);
        }

        /// <summary>
        /// Starts the duration timer keyed by featureName + ".ImportDuration". A matching
        /// StopSCHImportMonitor or CancelImportMonitor must use the same featureName to close it.
        /// </summary>
        public static void StartImportMonitor(string featureName)
        {
            if (GetAnalyticsMonitor(out var analyticsMonitor))
            {
                analyticsMonitor.TrackFeatureStart("Importers", featureName + ".ImportDuration");
            }
        }

        /// <summary>
        /// Closes the duration timer, records the schematic sheet count and marks the import as
        /// successful.
        /// </summary>
        public static void StopSCHImportMonitor(string featureName, int sheetCount)
        {
            if (GetAnalyticsMonitor(out var analyticsMonitor))
            {
                analyticsMonitor.TrackFeatureStop("Importers", featureName + ".ImportDuration");
                analyticsMonitor.TrackFeatureValue("Importers", featureName + ".Project.Count.Files.SCH", sheetCount);
                analyticsMonitor.TrackFeatureBoolean("Importers", featureName + ".Success", true);
            }
        }

        /// <summary>
        /// Cancels the duration timer and records Success as false.
        /// </summary>
        public static void CancelImportMonitor(string featureName)
        {
            if (GetAnalyticsMonitor(out var analyticsMonitor))
            {
                analyticsMonitor.TrackFeatureCancel("Importers", featureName + ".ImportDuration");
                analyticsMonitor.TrackFeatureBoolean("Importers", featureName + ".Success", false);
            }
        }

        /// <summary>
        /// Returns true with the client's analytics monitor. Returns false when the client, its API
        /// or the monitor is missing, so every tracking call above becomes a no-op.
        /// </summary>
        private static bool GetAnalyticsMonitor([MaybeNullWhen(false)] out Monitor.IAnalyticsMonitor outMonitor)
        {
            Monitor.IAnalyticsMonitor monitor = GlobalVars.Client?.GetClientAPI()?.GetAnalyticsMonitor();
            if (monitor != null)
            {
                outMonitor = monitor;
                return true;
            }
            else
            {
                outMonitor = null;
                return false;
            }
        }

        /// <summary>
        /// When a unique ID can be derived, creates the schematic through the SCH module's
        /// native-import interface with that ID, creates the empty file and saves it as binary.
        /// Otherwise it falls back to CreateDocument with overwrite. On the ID path, a null
        /// document is returned without showing an error message.
        /// </summary>
        public static IServerDocument CreateSchDocument(string aPath, string aBasePath, string aRefPath,
            string aRefPart1 = "", string aRefPart2 = "")
        {
            IServerDocument aDocument;

            if (GetConstUniqueIdFromPath(aBasePath, aRefPath, aRefPart1, aRefPart2, out string aUniqueId))
            {
                // The cast assumes the module registered as SCH implements
                // IServerModuleNativeImport.
                aDocument = ((IServerModuleNativeImport)GlobalVars.Client.GetServerModuleByName("SCH")).CreateDocumentWithId("SCH", Path.GetFileName(aPath), aUniqueId);
                if (aDocument != null)
                {
                    aDocument.SetFileName(aPath);
                    // The using block only creates or truncates the file and releases its handle
                    // before the save.
                    using (File.Create(aPath))
                    {
                    }

                    ImporterUtil.SaveDocument(aDocument, true, "BINARY");
                }
            }
            else
            {
                aDocument = ImporterUtil.CreateDocument(aPath, "SCH", "BINARY", true);
            }

            return aDocument;
        }

        /// <summary>
        /// Removes the component directly when it can be found by library reference. Otherwise it
        /// shows and focuses the library document and routes the delete, by name, to the SCH
        /// command on the current view with NoDialog=False.
        /// </summary>
        public static void DeleteSchLibComponent(ISch_Lib aLibDoc, string aCompName)
        {
            IServerDocument serverDocument;

            var schComp = aLibDoc.GetState_SchComponentByLibRef(aCompName);
            if (schComp != null)
            {
                aLibDoc.RemoveSchComponent(schComp);
            }
            else
            {
                serverDocument = GlobalVars.Client.GetDocumentByPath(aLibDoc.GetState_DocumentName());
                GlobalVars.Client.ShowDocument(serverDocument);
                serverDocument.Focus();

                var commandline = "Name=" + aCompName + "|NoDialog=False";
                DXP.Utils.MessageRouterSendCommandToModule("SCH:DeleteComponentFromLibrary", commandline, GlobalVars.Client.GetCurrentView());
            }
        }

        /// <summary>
        /// Pairs a PCB primitive with a sort rank and an area, both starting at zero, for ordering
        /// with PolyCompare.
        /// </summary>
        private sealed class TPcbPrimWrapper
        {
            public IPCB_Primitive PCBPrim;
            public int Rank;
            public double Area;

            public TPcbPrimWrapper(IPCB_Primitive pcbPrim)
            {
                Rank = 0;
                Area = 0.0;
                PCBPrim = pcbPrim;
            }
        }

        /// <summary>
        /// Orders wrappers by ascending Rank and, on equal rank, by ascending Area. For example,
        /// two rank-1 items with areas 5 and 3 give 1, so the 5 sorts after the 3.
        /// </summary>
        private static int PolyCompare(object item1, object item2)
        {
            var m1 = (TPcbPrimWrapper)item1;
            var m2 = (TPcbPrimWrapper)item2;
            int result = (m1.Rank - m2.Rank);

            if (result == 0)
            {
                if (m2.Area > m1.Area)
                    result = -1;
                else if (m2.Area < m1.Area)
                    result = 1;
                else
                    result = 0;
            }

            return result;
        }

        /// <summary>
        /// True when the environment variable is set to any non-empty value.
        /// </summary>
        public static bool IsDratatiaViewer()
        {
            return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ARK_USE_NATIVE_DRATATIA_IMPORT"));
        }

        public static bool IsAllegroViewer()
        {
            return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ARK_USE_NATIVE_ALLEGRO_IMPORT"));
        }

        /// <summary>
        /// ext must include its dot. "C:\a\b.txt" with ".pcb" gives "C:\a\b.pcb"; a bare file name
        /// stays without a directory.
        /// </summary>
        public static string ChangeFileExt(string fileName, string ext)
        {
            return Path.Combine(Path.GetDirectoryName(fileName) ?? "", Path.GetFileNameWithoutExtension(fileName) + ext);
        }

        /// <summary>
        /// Adds a template built from the via to the library, points the via's template link at
        /// that template's library and template IDs, then renames the template. Nothing changes if
        /// the library returns no template.
        /// </summary>
        public static void UpdateTemplateName(IPCB_PadViaLibrary pvLib, IPCB_Via adViaObj, string newTemplateName)
        {
            IPCB_PadViaTemplate adTemplate = pvLib.AddTemplateByPrimitive(adViaObj);
            if (adTemplate != null)
            {
                var adTemplateLink = adViaObj.GetState_TemplateLink();
                adTemplateLink.SetState_LibraryID(adTemplate.GetState_LibraryID());
                adTemplateLink.SetState_TemplateID(adTemplate.GetState_TemplateID());
                adTemplate.SetState_TemplateName(newTemplateName);
            }
        }

        /// <summary>
        /// Pad version of the via overload, with the same steps: add the template, relink the pad,
        /// rename the template.
        /// </summary>
        public static void UpdateTemplateName(IPCB_PadViaLibrary pvLib, IPCB_Pad adViaObj, string newTemplateName)
        {
            IPCB_PadViaTemplate adTemplate = pvLib.AddTemplateByPrimitive(adViaObj);
            if (adTemplate != null)
            {
                var adTemplateLink = adViaObj.GetState_TemplateLink();
                adTemplateLink.SetState_LibraryID(adTemplate.GetState_LibraryID());
                adTemplateLink.SetState_TemplateID(adTemplate.GetState_TemplateID());
                adTemplate.SetState_TemplateName(newTemplateName);
            }
        }

        /// <summary>
        /// The board's design rule of that name (case ignored), null if it has none.
        /// </summary>
        public static IPCB_Rule FindRuleByName(IPCB_Board board, string ruleName)
        {
            // The first matching rule is returned from inside the try block; the finally block
            // still destroys the iterator.
            var iter = board.BoardIterator_Create();
            try
            {
                iter.AddFilter_AllLayers();
                iter.AddFilter_ObjectSet(new TObjectSet(TObjectId.eRuleObject));
                for (var prim = iter.FirstPCBObject(); prim != null; prim = iter.NextPCBObject())
                {
                    if (prim is IPCB_Rule rule && StringUtils.SameText(rule.GetState_Name(), ruleName))
                        return rule;
                }
            }
            finally
            {
                board.BoardIterator_Destroy(ref iter);
            }

            return null;
        }

        /// <summary>
        /// Records how many objects of each kind the imported board holds (the feature's
        /// PCBBoard.Count values); nothing without a monitor or a board.
        /// </summary>
        public static void FillMonitorPCBData(Monitor.IAnalyticsMonitor monitor, IPCB_Board board, string featureName)
        {
            if (monitor == null || board == null)
                return;
            // The holder is passed by reference so each count reuses the same board.
            var boardHolder = new BoardHolder { board = board };
            var kinds = new (string Name, TObjectId Id)[]
            {
                ("Components", TObjectId.eComponentObject), ("Nets", TObjectId.eNetObject), ("Pads", TObjectId.ePadObject),
                ("Vias", TObjectId.eViaObject), ("Tracks", TObjectId.eTrackObject), ("Arcs", TObjectId.eArcObject),
                ("Polygons", TObjectId.ePolyObject), ("Regions", TObjectId.eRegionObject), ("Texts", TObjectId.eTextObject)
            };
            // Each kind gets its own full board pass, so this walks the board nine times.
            foreach (var kind in kinds)
                monitor.TrackFeatureValue("Importers", featureName + ".PCBBoard.Count." + kind.Name, CountBoardObjects(new TObjectSet(kind.Id), ref boardHolder));
        }

        /// <summary>
        /// Counts objects of the given set on all layers; the iterator is destroyed even if
        /// iteration throws.
        /// </summary>
        private static int CountBoardObjects(TObjectSet objSet, ref BoardHolder boardHolder)
        {
            int _result = 0;
            var iter = boardHolder.board.BoardIterator_Create();
            try
            {
                iter.AddFilter_AllLayers();
                iter.AddFilter_ObjectSet(objSet);
                var prim = iter.FirstPCBObject();
                while (prim != null)
                {
                    _result += 1;
                    prim = iter.NextPCBObject();
                }
            }
            finally
            {
                boardHolder.board.BoardIterator_Destroy(ref iter);
            }

            return _result;
        }

        /// <summary>
        /// The board's net class of that name (case ignored), null if it has none.
        /// </summary>
        public static IPCB_ObjectClass FindNetClassByName(IPCB_Board board, string className)
        {
            foreach (var prim in BoardObjects(board, TObjectId.eClassObject))
            {
                // Only classes whose members are nets can match; a class of another member kind
                // with the same name is skipped.
                if (prim is IPCB_ObjectClass objClass && objClass.GetState_MemberKind() == TClassMemberKind.eClassMemberKind_Net
                    && StringUtils.SameText(objClass.GetState_Name(), className))
                    return objClass;
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the connections of every net of the board (after an import placed its objects).
        /// </summary>
        public static void UpdateConnections(IPCB_Board board)
        {
            // Non-net objects that pass the filter are skipped by the null-conditional call.
            foreach (var prim in BoardObjects(board, TObjectId.eNetObject))
                (prim as IPCB_Net)?.Rebuild();
        }

        /// <summary>
        /// Rebuilds every polygon of the board; with repourAll each is first marked as needing a
        /// new pour. The status handler, when given, counts the polygons.
        /// </summary>
        public static void RebuildPolygons(IPCB_Board board, RT_Importer.IHandler_Status status, bool repourAll)
        {
            // Polygons are collected into a list first, so the total is known before progress
            // starts and rebuilds happen after iteration has ended.
            var polygons = BoardObjects(board, TObjectId.ePolyObject).OfType<IPCB_Polygon>().ToList();
            status?.PercentBegin(polygons.Count);
            foreach (var polygon in polygons)
            {
                // Marking the pour invalid makes Rebuild repour the polygon instead of keeping its
                // current pour.
                if (repourAll)
                    polygon.SetState_CopperPourInvalid();
                polygon.Rebuild();
                status?.PercentInc(1);
            }
            status?.PercentEnd();
        }

        /// <summary>
        /// Returns a snapshot list of every object of one kind on all layers. The iterator is
        /// already destroyed when callers receive it, so callers can change objects while looping
        /// over it.
        /// </summary>
        private static System.Collections.Generic.List<IPCB_Primitive> BoardObjects(IPCB_Board board, TObjectId objectId)
        {
            var result = new System.Collections.Generic.List<IPCB_Primitive>();
            var iter = board.BoardIterator_Create();
            try
            {
                iter.AddFilter_AllLayers();
                iter.AddFilter_ObjectSet(new TObjectSet(objectId));
                for (var prim = iter.FirstPCBObject(); prim != null; prim = iter.NextPCBObject())
                    result.Add(prim);
            }
            finally
            {
                board.BoardIterator_Destroy(ref iter);
            }

            return result;
        }

        /// <summary>
        /// Holds the board reference passed by ref between FillMonitorPCBData and
        /// CountBoardObjects.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct BoardHolder
        {
            public IPCB_Board board;
        }

    }
}
