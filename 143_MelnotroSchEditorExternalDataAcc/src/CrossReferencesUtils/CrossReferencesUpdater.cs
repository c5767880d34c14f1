/*
 * Computes automatic cross references for ports, cross-sheet connectors and sheet entries from
 * compiled project data, and turns only the values that changed into queued edits. Execute builds
 * one notification per run and, for each kind, either calculates values (when enabled in the
 * project options) or clears them. Per-kind caches keyed by object id skip values already sent in
 * an earlier run. Notifications pile up in a list and are applied on the main thread: immediately
 * when Execute runs there, otherwise through one scheduled flush at a time. A single lock object
 * guards the caches, the list and the scheduling flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using NLog;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Sch.Editor.ExternalDataAccess.CrossReferencesUtils
{
    public class CrossReferencesUpdater
    {
        /// <summary>
        /// Posted when the sheet-number style is selected and any schematic has an empty sheet
        /// number.
        /// </summary>
        public const string IncompleteSheetNumbersWarning = "Cross References are incomplete due to lack of sheet number(s)";
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Each entry holds the last value sent for an object, stored as parameter value and
        /// objects info joined by '#'. Identical results in later runs are therefore not queued
        /// again.
        /// </summary>
        private readonly Dictionary<Layer2Id, string> cacheForPorts = new Dictionary<Layer2Id, string>();
        private readonly Dictionary<Layer2Id, string> cacheForCrossSheets = new Dictionary<Layer2Id, string>();
        private readonly Dictionary<Layer2Id, string> cacheForSheetEntries = new Dictionary<Layer2Id, string>();
        /// <summary>
        /// Notifications not yet applied; several runs can add to it before a flush on the main
        /// thread empties it.
        /// </summary>
        private readonly List<CrossReferencesUpdateNotification> updateNotifications = new List<CrossReferencesUpdateNotification>();
        private readonly object syncObject = new object();

        /// <summary>
        /// True from the moment a background flush is scheduled until that flush finishes, so
        /// further background runs do not schedule another Task.
        /// </summary>
        private bool isUpdateRequestedAlready;

        public void Execute(CompiledData compiledData, Func<IWorkspace> workspaceProvider)
        {
            var stopwatch = Stopwatch.StartNew();
            
            // The whole run holds the lock, because the caches and the notification list are
            // shared with flushes and with other runs.
            lock (syncObject)
            {
                var project = compiledData.Project;
                var projectFilePath = project.ProjectFilePath;

                try
                {
                    var updateNotification = new CrossReferencesUpdateNotification(projectFilePath);
                    var projectOptions = compiledData.ProjectOptions;
                    
                    if (projectOptions.AreAutoCrossReferencesEnabled())
                    {
                        var crossRefSheetStyle = projectOptions.CrossRefSheetStyle;
                        var crossRefLocationStyle = projectOptions.CrossRefLocationStyle;
                        
                        // If this does not fire, the warning stays null, and the flush then clears
                        // any warning from an earlier run.
                        if (CanCrossReferencesBeIncomplete(project, crossRefSheetStyle))
                        {
                            updateNotification.SetWarningMessage(IncompleteSheetNumbersWarning, projectFilePath);
                        }

                        // Emptying the caches makes every computed value count as new, so all
                        // values are re-registered even if they did not change.
                        if (compiledData.ProjectStructuresDiffs.HasFlag(ProjectStructuresDifferences.Settings))
                        {
                            cacheForPorts.Clear();
                            cacheForCrossSheets.Clear();
                            cacheForSheetEntries.Clear();
                        }

                        var crossRefPorts = projectOptions.CrossRefPorts;
                        
                        // A disabled kind goes through the clear path rather than being skipped,
                        // so values written before it was disabled get removed.
                        if (crossRefPorts != TCrossRefPorts.eCrossRefPortsDisabled)
                        {
                            CalculateForPorts(compiledData, crossRefSheetStyle, crossRefLocationStyle, updateNotification,
                                crossRefPorts);
                        }
                        else
                        {
                            ClearPortsIfRequired(project, compiledData.ProjectStructuresDiffs, updateNotification);
                        }

                        if (projectOptions.CrossRefCrossSheets)
                        {
                            CalculateForCrossSheets(compiledData, crossRefSheetStyle, crossRefLocationStyle,
                                updateNotification);
                        }
                        else
                        {
                            ClearCrossSheetsIfRequired(project, compiledData.ProjectStructuresDiffs, updateNotification);
                        }

                        if (projectOptions.CrossRefSheetEntries)
                        {
                            CalculateForSheetEntries(compiledData, crossRefSheetStyle, crossRefLocationStyle,
                                updateNotification);
                        }
                        else
                        {
                            ClearSheetEntriesIfRequired(project, compiledData.ProjectStructuresDiffs, updateNotification);
                        }
                    }
                    else
                    {
                        // With auto cross references off, all three kinds are cleared, each only
                        // if something was cached or ownership/settings changed.
                        ClearPortsIfRequired(project, compiledData.ProjectStructuresDiffs, updateNotification);
                        ClearCrossSheetsIfRequired(project, compiledData.ProjectStructuresDiffs, updateNotification);
                        ClearSheetEntriesIfRequired(project, compiledData.ProjectStructuresDiffs, updateNotification);
                    }

                    // Added even when it holds no changes, so the flush still posts or clears the
                    // warning for this project.
                    updateNotifications.Add(updateNotification);

                    Logger.Info("(V{0}) ({1:s\\.fff} s) CrossReferencesUpdater executed on the {2} project.", project.Version, stopwatch.Elapsed, projectFilePath);
                    
                    // Called inside the lock; C# lock is reentrant, so a flush on the main thread
                    // can take the same lock again.
                    SendUpdateNotifications(workspaceProvider);
                }
                catch (Exception e)
                {
                    // Failures are logged and not rethrown; caches may already contain values
                    // computed before the exception.
                    Logger.Fatal(e, "Execution of CrossReferencesUpdater failed on the " + projectFilePath + " project.");
                }
            }
        }
        
        private static void OnCrossReferenceAddOrUpdate(Layer2Id objectId, ISchDataContainer dataContainer, string crossRefParameterValue, string crossRefObjectsInfo, Dictionary<Layer2Id, string> cache, CrossReferencesUpdateNotification updateNotification)
        {
            // Example: value "2A" with info "x" is cached as "2A#x", so a change to either part
            // counts as a change.
            var crossReferenceCacheValue = crossRefParameterValue + "#" + crossRefObjectsInfo;
            
            if (!cache.TryGetValue(objectId, out var cacheValue) || !crossReferenceCacheValue.Equals(cacheValue))
            {
                cache[objectId] = crossReferenceCacheValue;
                
                // An empty computed value queues a removal, while the cache keeps "#info", so
                // repeated empty results are not queued again.
                if (crossRefParameterValue.Length != 0)
                {
                    updateNotification.RegisterCrossReferenceAddOrUpdate(dataContainer, crossRefParameterValue,crossRefObjectsInfo);
                }
                else
                {
                    updateNotification.RegisterCrossReferenceRemove(dataContainer);
                }
            }
        }

        /// <summary>
        /// Removal is queued unconditionally; dropping the cache entry makes the next calculation
        /// register the object afresh.
        /// </summary>
        private static void OnCrossReferenceRemove(Layer2Id objectId, ISchDataContainer dataContainer, Dictionary<Layer2Id, string> cache, CrossReferencesUpdateNotification updateNotification)
        {
            cache.Remove(objectId);
            updateNotification.RegisterCrossReferenceRemove(dataContainer);
        }

        /// <summary>
        /// Only the sheet-number style can be incomplete; it returns true at the first schematic
        /// with an empty sheet number, and other styles always return false.
        /// </summary>
        private bool CanCrossReferencesBeIncomplete(ProjectData project, TCrossRefSheetStyle crossRefSheetStyle)
        {
            var result = false;
            
            if (crossRefSheetStyle == TCrossRefSheetStyle.eCrossRefSheetNumber)
            {
                foreach (var schematic in project.Schematics.Values)
                {
                    if (schematic.GetSheetNumber().Length == 0)
                    {
                        result = true;
                        
                        break;
                    }
                }
            }
            return result;
        }

        private void CalculateForPorts(
            CompiledData compiledData,
            TCrossRefSheetStyle crossRefSheetStyle,
            TCrossRefLocationStyle crossRefLocationStyle,
            CrossReferencesUpdateNotification updateNotification,
            TCrossRefPorts crossRefPorts)
        {
            // Each result tuple holds the object, its parameter value and its objects info.
            var portsCrossReferences = CrossReferencesCalculator.CalculateForPorts(compiledData, crossRefSheetStyle, crossRefLocationStyle, crossRefPorts);
            portsCrossReferences.ForEach(portCrossReferences =>
            {
                var port = portCrossReferences.Item1;
                var crossRefParameterValue = portCrossReferences.Item2;
                var crossRefObjectsInfo = portCrossReferences.Item3;

                // Objects without a data container or owner are skipped, and their cache entry is
                // left unchanged.
                if (CanAddOrUpdateCrossReference(port.SchData))
                {
                    OnCrossReferenceAddOrUpdate(port.Id, port.SchData, crossRefParameterValue, crossRefObjectsInfo, cacheForPorts, updateNotification);
                }
            });
        }

        private void CalculateForCrossSheets(
            CompiledData compiledData,
            TCrossRefSheetStyle crossRefSheetStyle,
            TCrossRefLocationStyle crossRefLocationStyle,
            CrossReferencesUpdateNotification updateNotification)
        {
            var crossSheetsCrossReferences = CrossReferencesCalculator.CalculateForCrossSheets(
                compiledData, crossRefSheetStyle, crossRefLocationStyle);

            crossSheetsCrossReferences.ForEach(crossSheetCrossReferences =>
            {
                var crossSheet = crossSheetCrossReferences.Item1;
                var crossRefParameterValue = crossSheetCrossReferences.Item2;
                var crossRefObjectsInfo = crossSheetCrossReferences.Item3;

                if (CanAddOrUpdateCrossReference(crossSheet.SchData))
                {
                    OnCrossReferenceAddOrUpdate(
                        crossSheet.Id,
                        crossSheet.SchData,
                        crossRefParameterValue,
                        crossRefObjectsInfo,
                        cacheForCrossSheets,
                        updateNotification);
                }
            });
        }

        private void CalculateForSheetEntries(
            CompiledData compiledData,
            TCrossRefSheetStyle crossRefSheetStyle,
            TCrossRefLocationStyle crossRefLocationStyle,
            CrossReferencesUpdateNotification updateNotification)
        {
            var sheetEntriesCrossReferences = CrossReferencesCalculator.CalculateForSheetEntries(
                compiledData, crossRefSheetStyle, crossRefLocationStyle);

            sheetEntriesCrossReferences.ForEach(sheetEntryCrossReferences =>
            {
                var sheetEntry = sheetEntryCrossReferences.Item1;
                var crossRefParameterValue = sheetEntryCrossReferences.Item2;
                var crossRefObjectsInfo = sheetEntryCrossReferences.Item3;

                if (CanAddOrUpdateCrossReference(sheetEntry.SchData))
                {
                    OnCrossReferenceAddOrUpdate(
                        sheetEntry.Id,
                        sheetEntry.SchData,
                        crossRefParameterValue,
                        crossRefObjectsInfo,
                        cacheForSheetEntries,
                        updateNotification);
                }
            });
        }

        private bool CanAddOrUpdateCrossReference(ISchDataContainer dataContainer)
        {
            // A null container yields false through the null-conditional call.
            return (dataContainer?.GetOwner()) != null;
        }
        
        private void ClearPortsIfRequired(ProjectData project, ProjectStructuresDifferences projectStructuresDiffs, CrossReferencesUpdateNotification updateNotification)
        {
            // Runs when values were cached earlier or when ownership or settings changed; it then
            // queues a removal for every port in the project, not only the cached ones.
            if ((cacheForPorts.Count != 0) ||
                projectStructuresDiffs.HasFlag(ProjectStructuresDifferences.OwnershipOfObjects) ||
                projectStructuresDiffs.HasFlag(ProjectStructuresDifferences.Settings))
            {
                foreach (var port in project.GetObjectsByType<Port>())
                {
                    OnCrossReferenceRemove(
                        port.Id,
                        port.SchData,
                        cacheForPorts,
                        updateNotification);
                }
            }
        }
        
        private void ClearCrossSheetsIfRequired(ProjectData project, ProjectStructuresDifferences projectStructuresDiffs, CrossReferencesUpdateNotification updateNotification)
        {
            if ((cacheForCrossSheets.Count != 0) ||
                projectStructuresDiffs.HasFlag(ProjectStructuresDifferences.OwnershipOfObjects) ||
                projectStructuresDiffs.HasFlag(ProjectStructuresDifferences.Settings))
            {
                foreach (var crossSheet in project.GetObjectsByType<CrossSheetConnector>())
                {
                    OnCrossReferenceRemove(
                        crossSheet.Id,
                        crossSheet.SchData,
                        cacheForCrossSheets,
                        updateNotification);
                }
            }
        }
        
        private void ClearSheetEntriesIfRequired(ProjectData project, ProjectStructuresDifferences projectStructuresDiffs, CrossReferencesUpdateNotification updateNotification)
        {
            if ((cacheForSheetEntries.Count != 0) ||
                projectStructuresDiffs.HasFlag(ProjectStructuresDifferences.OwnershipOfObjects) ||
                projectStructuresDiffs.HasFlag(ProjectStructuresDifferences.Settings))
            {
                // Sheet entries are reached through their sheet symbols, and each entry gets its
                // own removal.
                foreach (var sheetSymbol in project.GetObjectsByType<SheetSymbol>())
                {
                    foreach (var sheetEntry in sheetSymbol.GetSheetEntries())
                    {
                        OnCrossReferenceRemove(
                            sheetEntry.Id,
                            sheetEntry.SchData,
                            cacheForSheetEntries,
                            updateNotification);
                    }
                }
            }
        }
        
        private void SendUpdateNotifications(Func<IWorkspace> workspaceProvider)
        {
            var synchronizationContext = IoCProvider.Resolve<ISynchronizationContext>();

            // On the main thread the notifications are applied at once; otherwise the flush is
            // handed to the main context.
            if (synchronizationContext.IsMainThread())
            {
                SendUpdateNotificationsInternal(workspaceProvider);
            }
            else
            {
                // Protect from problems caused by repeated background updates being scheduled in sequence (one after another)
                lock (syncObject)
                {
                    // The flush already scheduled iterates the whole list under the lock, so it
                    // will also apply this run's notification.
                    if (isUpdateRequestedAlready)
                    {
                        return;
                    }

                    isUpdateRequestedAlready = true;
                }
                
                // Task.Run keeps the calling thread from blocking while MainContextSync runs the
                // flush on the main context.
                Task.Run(
                    () =>
                    {
                        ContextSwitcher.MainContextSync(
                            () =>
                            {
                                SendUpdateNotificationsInternal(workspaceProvider);
                            });
                    });
            }
        }

        private void SendUpdateNotificationsInternal(Func<IWorkspace> workspaceProvider)
        {
            lock (syncObject)
            {
                // Applied in the order the runs happened, then cleared so each notification is
                // applied only once.
                foreach (var updateNotification in updateNotifications)
                {
                    updateNotification.Update(workspaceProvider);
                }

                updateNotifications.Clear();

                // Reset under the lock so the next background run can schedule a new flush.
                isUpdateRequestedAlready = false;
            }
        }
    }
}
