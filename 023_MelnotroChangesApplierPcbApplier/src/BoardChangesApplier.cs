/*
 * Applies a tree of object differences to a PCB board as a single merge. The four interface entry
 * points all end in ApplyChanges(board, changes): the document variants open the document and take
 * its board, and the variants without a callback pass null. ApplyChanges lists the changed child
 * differences and sorts them, then sends each one to the first registered applier that supports
 * its kind. That applier is flushed when the next change belongs to a different applier. Around
 * this loop, online DRC and teardrop validity are switched off, the board is saved to a temporary
 * backup, and batch processing and modification are opened. On success the board state is restored
 * and the views are refreshed. On an exception the board file is overwritten from the backup and
 * reloaded, and the exception is rethrown.
 */
using TeldeZa.Helpers;
using Melnotro.ChangesApplier.Pcb.Appliers.Rules;
using Melnotro.ChangesApplier.Pcb.Appliers.Dimensions;
using Melnotro.Shared.Helpers;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using PCBInterfaces;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Board file changes applier in merged file.
    /// </summary>
    public class BoardChangesApplier : BaseChangesApplier, ICMP_PCBChangesApplier
    {
        /// <summary>
        /// 可用的应用器。
        /// </summary>
        private List<BaseChangesApplier> availableAppliers = new List<BaseChangesApplier>();
        /// <summary>
        /// 忽略的变更对象类型。
        /// </summary>
        private HashSet<string> ignoredObjectKinds = new HashSet<string>() { "ConnectedObjects" };

        /// <summary>
        /// Every applier is created once here, sharing this instance's Client and Logger. Each
        /// change kind therefore maps to one fixed applier instance.
        /// </summary>
        public BoardChangesApplier(IClient client, ILogger logger = null) : base(client, logger)
        {
            RegisterAvailableAppliers();
        }

        /// <summary>
        /// 注册对象类型所对应的变更应用器。
        /// </summary>
        private void RegisterAvailableAppliers()
        {
            // Order matters because FindApplierForChange takes the first applier whose
            // IsSupportedObjectKind matches.
            availableAppliers.Add(new LsmChangesApplier(Client, Logger));//注册图层堆叠
            availableAppliers.Add(new PadChangesApplier(Client, Logger));
            availableAppliers.Add(new ViaChangesApplier(Client, Logger));
            availableAppliers.Add(new TrackChangesApplier(Client, Logger));
            availableAppliers.Add(new ArcChangesApplier(Client, Logger));
            availableAppliers.Add(new ComponentChangesApplier(Client, Logger, false));
            availableAppliers.Add(new DrillTableChangesApplier(Client, Logger));//注册设计/钻孔表
            availableAppliers.Add(new LayerStackTableChangesApplier(Client, Logger));//注册设计/层叠表
            availableAppliers.Add(new ClassChangesApplier(Client, Logger));
            availableAppliers.Add(new UnionChangesApplier(Client, Logger));
            availableAppliers.Add(new NetChangesApplier(Client, Logger));
            availableAppliers.Add(new DiffPairChangesApplier(Client, Logger));
            availableAppliers.Add(new RuleChangesApplier(Client, Logger));
            availableAppliers.Add(new TextChangesApplier(Client, Logger));//注册布线/标签
            availableAppliers.Add(new FromToChangesApplier(Client, Logger));
            availableAppliers.Add(new FillChangesApplier(Client, Logger));
            availableAppliers.Add(new BoardShapeChangesApplier(Client, Logger));//注册俯视图/板框形状节点的对象
            availableAppliers.Add(new BoardRegionChangesApplier(Client, Logger));
            availableAppliers.Add(new SplitLineChangesApplier(Client, Logger));
            availableAppliers.Add(new BendingLineChangesApplier(Client, Logger));
            availableAppliers.Add(new RegionChangesApplier(Client, Logger));
            availableAppliers.Add(new PolygonChangesApplier(Client, Logger));
            availableAppliers.Add(new XSignalChangesApplier(Client, Logger));
            availableAppliers.Add(new AccordionChangesApplier(Client, Logger));
            availableAppliers.Add(new ViaStitchingChangesApplier(Client, Logger));
            availableAppliers.Add(new ViaShieldingChangesApplier(Client, Logger));
            availableAppliers.Add(new Pcb3dBodyChangesApplier(Client, Logger));
            availableAppliers.Add(new DrillLayerPairChangesApplier(Client, Logger));
            availableAppliers.Add(new ImpedanceProfileChangesApplier(Client, Logger));
            availableAppliers.Add(new TraceImpedanceChangesApplier(Client, Logger));
            availableAppliers.Add(new MechLayerChangesApplier(Client, Logger));
            availableAppliers.Add(new MechLayerPairChangesApplier(Client, Logger));
            availableAppliers.Add(new EcoChangesApplier(Client, Logger));
            availableAppliers.Add(new EmbeddedBoardChangesApplier(Client, Logger));
            availableAppliers.Add(new OLEMetadataChangesApplier(Client, Logger));
            availableAppliers.Add(new RectangleChangesApplier(Client, Logger));
            availableAppliers.Add(new SheetChangesApplier(Client, Logger));
            availableAppliers.Add(new DesignViewChangesApplier(Client, Logger));
            availableAppliers.Add(new AngularDimensionChangesApplier(Client, Logger));
            availableAppliers.Add(new LeaderDimensionChangesApplier(Client, Logger));
            availableAppliers.Add(new BaselineDimensionChangesApplier(Client, Logger));
            availableAppliers.Add(new RadialDimensionChangesApplier(Client, Logger));
            availableAppliers.Add(new LinearDimensionChangesApplier(Client, Logger));
            availableAppliers.Add(new DatumDimensionChangesApplier(Client, Logger));
            availableAppliers.Add(new CenterDimensionChangesApplier(Client, Logger));
            availableAppliers.Add(new OriginalDimensionChangesApplier(Client, Logger));
            availableAppliers.Add(new LinearDiameterDimensionChangesApplier(Client, Logger));
            availableAppliers.Add(new RadialDiameterDimensionChangesApplier(Client, Logger));
            availableAppliers.Add(new WirebondChangesApplier(Client, Logger));
            availableAppliers.Add(new WirebondTemplateChangesApplier(Client, Logger));
        }

        /// <summary>
        /// Returns null when no registered applier supports the change's kind. It is also called on
        /// the next change to decide when to flush.
        /// </summary>
        private BaseChangesApplier FindApplierForChange(ICMP_ObjectDifference change)
        {
            return availableAppliers.FirstOrDefault(applier => applier.IsSupportedObjectKind(change.GetObjectKind()));
        }

        /// <summary>
        /// Overwrites the board file with the backup, then closes the open document and activates
        /// it again by path so the restored file replaces the in-memory board. Any exception is
        /// logged and turns into false, which keeps the backup file on disk.
        /// </summary>
        private bool RestoreBoardFromCopy(string copyFilePath, string boardFilePath)
        {
            try
            {
                Logger?.Info($"Restoring board from \"{copyFilePath}\"");
                File.Copy(copyFilePath, boardFilePath, true);
                // Close and reactivate the document to reload the restored board
                var serverDoc = Client.GetDocumentByPath(boardFilePath);
                Client.CloseDocument(serverDoc);
                DxpHelper.ActivateDocument(Client, boardFilePath);
                return true;
            }
            catch (Exception ex)
            {
                Logger?.Error($"Error restoring board from \"{copyFilePath}\"\n\n{ex.Message}");
                return false;
            }
        }

        #region ICMP_PCBChangesApplier

        public void ApplyChangesToBoardWithCallback([In, MarshalAs(UnmanagedType.Interface)] object argDestinationBoard, [In, MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argChanges, [In, MarshalAs(UnmanagedType.Interface)] ICMP_ChangesApplierCallback argCallback)
        {
            if (argChanges == null)
                throw new ArgumentNullException("Changes to apply cannot be null");

            // The destination must implement IPCB_Board, otherwise a general exception is thrown.
            var board = argDestinationBoard as IPCB_Board;
            if (board == null)
                throw new Exception("Cannot cast argument to IPCB_Board");

            // The callback is stored on this instance, and ApplyChanges copies it to each applier
            // before use.
            Callback = argCallback;
            ApplyChanges(board, argChanges);
        }

        public void ApplyChangesWithCallback([In, MarshalAs(UnmanagedType.Interface)] IDocument argDestinationPCBDocument, [In, MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argChanges, [In, MarshalAs(UnmanagedType.Interface)] ICMP_ChangesApplierCallback argCallback)
        {
            var serverDoc = argDestinationPCBDocument ?? throw new ArgumentNullException("Document cannot be null");
            // The document is reopened by its full path to reach its board, and the call fails
            // when no board can be obtained.
            var board = EdpHelper.GetBoard(DxpHelper.OpenDocumentByPath(Client, serverDoc.DM_FullPath())) ?? throw new Exception("Cannot get PCB board from \"" + serverDoc.DM_FullPath() + "\"");
            ApplyChangesToBoardWithCallback(board, argChanges, argCallback);
        }

        /// <summary>
        /// Same as the callback variant but with a null callback, so results go only to the log
        /// paths in LogWithCallback.
        /// </summary>
        public void ApplyChangesToBoard([In, MarshalAs(UnmanagedType.Interface)] object argDestinationBoard, [In, MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argChanges)
        {
            ApplyChangesToBoardWithCallback(argDestinationBoard, argChanges, null);
        }

        public void ApplyChanges([MarshalAs(UnmanagedType.Interface)] IDocument argDestinationPCBDocument, [MarshalAs(UnmanagedType.Interface)] ICMP_ObjectDifference argChanges)
        {
            ApplyChangesWithCallback(argDestinationPCBDocument, argChanges, null);
        }

        public override void ApplyChanges(IPCB_Board destBoard, ICMP_ObjectDifference changes, object parentObject = null)
        {
            // Differences marked NotChanged are dropped before sorting, so they never reach an
            // applier.
            var changedObjects = DiffHelper.EnumerateObjectDifferences(changes, false, false)
                .Where(c => c.GetChangesKind() != TCMP_ChangesKind.NotChanged)
                .ToList();
            SortChanges(changedObjects, null);

            // The user's online DRC setting is saved so that both finally branches can restore it.
            bool doOnlineDrc = EdpHelper.GetSystemOptions(Client).GetState_DoOnlineDRC();
            EdpHelper.GetSystemOptions(Client).SetState_DoOnlineDRC(false);

            // Teardrop validity is saved and cleared for the merge, and it is restored only on the
            // success path.
            bool tearDropsIsValid = (destBoard as IPCB_BoardEx3).GetState_SystemValid2("TearDrops");
            (destBoard as IPCB_BoardEx3).SetState_SystemValid2("TearDrops", false);

            // Save the current board to preserve all caches
            string tempBackupFilePath = Path.ChangeExtension(Path.GetTempFileName(), "PcbDoc");
            (destBoard as IPCB_BoardEx).SaveToPCBFile(tempBackupFilePath);

            // shouldRestoreBoard is set only in the catch block. cleanupTempFile becomes false
            // only when restoring fails, so the backup survives for manual recovery.
            bool shouldRestoreBoard = false;
            bool cleanupTempFile = true;
            (destBoard as IPCB_BoardEx3).SetBoardIsBeingMerged(true);
            // PreBatchProcess is paired with PostBatchProcess in both finally branches.
            EdpHelper.GetPcbServer(Client).PreBatchProcess();
            destBoard.BeginModify();
            try
            {
                for (int i = 0; i < changedObjects.Count; i++)
                {
                    var change = changedObjects[i];
                    // Ignored kinds are skipped silently, with no callback report.
                    if (ignoredObjectKinds.Contains(change.GetObjectKind()))
                        continue;

                    BaseChangesApplier applier = FindApplierForChange(change);
                    if (applier != null)
                    {
                        LogInfo($"Applying change {change.GetChangesKind()} {change.GetObjectKind()} to \"{change.GetName()}\"");
                        // The applier gets this merge's callback before each change, since applier
                        // instances are shared across calls.
                        applier.Callback = Callback;
                        applier.ApplyChanges(destBoard, change);
                        // Appliers are compared by reference, so consecutive changes for one
                        // applier are batched. For example, [Track, Track, Via] flushes the track
                        // applier after index 1 and the via applier after index 2.
                        if (i == changedObjects.Count - 1 || FindApplierForChange(changedObjects[i + 1]) != applier)
                        {
                            applier.Flush();
                        }
                    }
                    else
                    {
                        // An unsupported kind is reported as a failure, but the remaining changes
                        // still run.
                        LogWithCallback(change, false, "NotImplemented", $"Applier for {change.GetDisplayText()} not implemented");
                    }
                }

                // When this environment variable is exactly "1", an exception is thrown after
                // every change has been applied, which drives the restore path.
                if (Environment.GetEnvironmentVariable("Collaborative_GenerateErrorOnMerge") == "1")
                    throw new Exception("Test exception on merging!");
            }
            catch
            {
                // The flag is set before the rethrow so that finally takes the restore path, and
                // callers still receive the original exception.
                shouldRestoreBoard = true;
                throw;
            }
            finally
            {
                // On failure the board is reloaded from the backup instead of being ended
                // normally. EndModify and the restoring of teardrops and the merge flag are
                // skipped on that path.
                if (shouldRestoreBoard)
                {
                    // The backup overwrites the file the board was loaded from, as reported by the
                    // board itself.
                    cleanupTempFile = RestoreBoardFromCopy(tempBackupFilePath, destBoard.GetState_FileName());
                    EdpHelper.GetPcbServer(Client).PostBatchProcess();
                    EdpHelper.GetSystemOptions(Client).SetState_DoOnlineDRC(doOnlineDrc);
                }
                else
                {
                    // Modification is closed first, then the saved primitive states are cleared
                    // and the rules are re-sorted by priority before batch processing ends.
                    destBoard.EndModify();
                    CommonHelper.ClearPrimitivesLastState(destBoard);
                    (destBoard as IPCB_BoardEx).SortRulesByPriority();
                    EdpHelper.GetPcbServer(Client).PostBatchProcess();
                    (destBoard as IPCB_BoardEx3).SetState_SystemValid2("TearDrops", tearDropsIsValid);
                    EdpHelper.GetSystemOptions(Client).SetState_DoOnlineDRC(doOnlineDrc);

                    (destBoard as IPCB_Board2).UpdateDefaultPrimitives();
                    // The views are refreshed only after the merge state and system options are
                    // restored.
                    destBoard.ViewManager_FullUpdate();
                    destBoard.ViewManager_UpdateLayerTabs();
                    (destBoard as IPCB_BoardEx3).SetBoardIsBeingMerged(false);
                }

                if (cleanupTempFile)
                {
                    // The backup is deleted on success and after a successful restore.
                    DxpHelper.SafeFileDelete(tempBackupFilePath);
                }
            }
        }
        #endregion
    }
}
