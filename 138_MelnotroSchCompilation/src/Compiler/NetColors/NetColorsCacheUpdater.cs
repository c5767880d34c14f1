/*
 * Turns per-net colors into a map from schematic object unique IDs to colors and installs it in
 * every schematic's data. Execute works under syncObject: it drops calls with stale versions,
 * walks the compiled signals and bus signals, and publishes the new map only when it differs from
 * the one in use. Publishing schedules at most one pending task, which runs
 * UpdateCacheAndRefreshViewInternal through ContextSwitcher.MainContextSync. That call rebuilds
 * the cache, renotifies colored selected objects and refreshes open documents. UpdateCache repeats
 * the install synchronously without any view refresh. Every mutable field is read and written
 * under syncObject.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using NLog;

namespace Melnotro.Sch.Compilation.Compiler.NetColors
{
    public class NetColorsCacheUpdater
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly object syncObject = new object();
        private IReadOnlyDictionary<string, uint> netColorsInUse = new Dictionary<string, uint>();
        /// <summary>
        /// Highest versions accepted so far; together they reject older inputs.
        /// </summary>
        private int latestNetInfosVersion;
        private int latestCompiledDataVersion;

        private ProjectData projectDataInUse;
        /// <summary>
        /// True while a refresh task is queued but has not yet taken its snapshot.
        /// </summary>
        private bool isUpdateRequestedAlready;

        public void Execute(NetInfos netInfos, Model.CompiledData compiledData, ProjectData projectData)
        {
            var stopwatch = Stopwatch.StartNew();
            lock (syncObject)
            {
                // Equal versions pass, so the same inputs are recomputed but publish nothing when
                // the result is unchanged. For example, once net infos at version 5 have been
                // accepted, a call at version 4 returns here and skips the log line too.
                if (netInfos.Version < latestNetInfosVersion || compiledData.Version < latestCompiledDataVersion)
                {
                    return;
                }
                latestNetInfosVersion = netInfos.Version;
                latestCompiledDataVersion = compiledData.Version;
                // A null value means there is nothing to publish. It stays null unless a differing
                // map is built or stale colors must be cleared.
                Dictionary<string, uint> newNetColors = null;
                // When no net colors exist, the walk is skipped. An empty map is published only if
                // the current map still has entries, so the views lose their colors just once.
                if (netInfos.Count() > 0)
                {
                    newNetColors = new Dictionary<string, uint>();
                    foreach (var signalInfo in compiledData.GetSignals())
                    {
                        // Each signal gets a single color from its full name, and signals without
                        // a color add nothing.
                        if (TryGetNetColor(netInfos, signalInfo.FullNameInfo, out var netColor))
                        {
                            foreach (var objectInfo in signalInfo.Objects)
                            {
                                switch (objectInfo.Type)
                                {
                                    // A sheet symbol is keyed by its own unique ID, and other
                                    // object types besides wires are ignored. Later writes
                                    // overwrite earlier ones, so an ID reached by several signals
                                    // keeps the color of the last one processed.
                                    case Rt_Schematic.TObjectId.eSheetSymbol:
                                        newNetColors[((IdentifiableObject) objectInfo.Value).GetUniqueId()] = netColor;
                                        break;
                                    case Rt_Schematic.TObjectId.eWire:
                                        // A wire is keyed by the string form of each Layer2Id
                                        // among its connections.
                                        foreach (var layer2Id in ((ConnectionLink) objectInfo.Value)
                                            .GetConnectionsIds())
                                        {
                                            newNetColors[layer2Id.ToString()] = netColor;
                                        }

                                        break;
                                }
                            }
                        }
                    }

                    // Bus signals run after the plain signals, so a connection ID shared with a
                    // wire ends up with the bus color. Only eBus objects are taken.
                    foreach (var signalInfo in compiledData.GetBusSignals())
                    {
                        if (TryGetNetColor(netInfos, signalInfo.FullNameInfo, out var netColor))
                        {
                            foreach (var objectInfo in signalInfo.Objects.WhereType(Rt_Schematic.TObjectId.eBus))
                            {
                                foreach (var layer2Id in ((ConnectionLink) objectInfo.Value).GetConnectionsIds())
                                {
                                    newNetColors[layer2Id.ToString()] = netColor;
                                }
                            }
                        }
                    }

                    // An unchanged map is dropped so that no refresh is scheduled.
                    if (DictionaryUtils.Equals(newNetColors, netColorsInUse))
                    {
                        newNetColors = null;
                    }
                }
                else if (netColorsInUse.Count > 0)
                {
                    newNetColors = new Dictionary<string, uint>();
                }

                // The fields are swapped before scheduling. UpdateCacheAndRefreshView locks
                // syncObject again, which Monitor allows on the same thread.
                if (newNetColors != null)
                {
                    netColorsInUse = newNetColors;
                    projectDataInUse = projectData;
                    UpdateCacheAndRefreshView();
                }
            }
            // The log line is written outside the lock and only when the version check passed.
            Logger.Info("(V{0}) ({1:s\\.fff} s) NetColorsCacheUpdater executed on the {2} project.", projectData.Version, stopwatch.Elapsed, projectData.ProjectFilePath);
        }

        /// <summary>
        /// Reinstalls the current map into every schematic on the caller's thread, without
        /// renotifying selections or refreshing documents. It does nothing until Execute has
        /// published a project.
        /// </summary>
        public void UpdateCache()
        {
            UpdateCacheAndRefreshViewInternal(false);
        }

        private bool TryGetNetColor(NetInfos netInfos, SignalFullNameInfo signalFullNameInfo, out uint netColor)
        {
            if (signalFullNameInfo.HasAutogeneratedFullName)
            {
                return netInfos.TryGetNetColor("N00000", out netColor);
            }

            return netInfos.TryGetNetColor(signalFullNameInfo.FullName, out netColor);
        }

        private void UpdateCacheAndRefreshView()
        {
            lock (syncObject)
            {
                // Requests are coalesced. The pending task reads netColorsInUse only when it runs,
                // so it still picks up the latest map.
                if (isUpdateRequestedAlready)
                {
                    // update has already been requested. wait for completion
                    return;
                }
                isUpdateRequestedAlready = true;
            }
            // The rebuild is handed to the main context from a pool thread, so Execute does not
            // wait for it.
            Task.Run(() =>
            {
                ContextSwitcher.MainContextSync(() => { UpdateCacheAndRefreshViewInternal(true); });
            });
        }

        private void UpdateCacheAndRefreshViewInternal(bool shouldRefreshView)
        {
            NetColorsCache netColorsCache;
            ProjectData projectData;
            // The snapshot is taken and the flag cleared together, so a publish arriving after
            // this point schedules a new task instead of being lost.
            lock (syncObject)
            {
                netColorsCache = new NetColorsCache(netColorsInUse);
                projectData = projectDataInUse;
                isUpdateRequestedAlready = false;
            }

            // This is null until Execute has published at least once.
            if (projectData == null)
            {
                return;
            }
            foreach (var value in projectData.Schematics.Values)
            {
                // All schematics share the same cache instance.
                value.SchData.SetNetColorsCache(netColorsCache);
                // Only schematics owned by a SchSheet have their selection checked, and only when
                // the view is being refreshed.
                if (shouldRefreshView && value.SchData.GetOwner() is DataModel.EngineObjects.SchSheet schSheet)
                {
                    UpdateIfSelectedObjectChanged(netColorsCache, schSheet);
                }
            }

            if (shouldRefreshView)
            {
                // After all schematics hold the new cache, open documents are refreshed once.
                IoCProvider.Resolve<ISchDynamicCompilatorExt>().RefreshOpenDocuments(true);
            }
        }

        private void UpdateIfSelectedObjectChanged(NetColorsCache netColorsCache, DataModel.EngineObjects.SchSheet schSheet)
        {
            var selectedObjects = schSheet.GetState_SelectedObjects();
            for (var i = 0; i < selectedObjects.Count(); i++)
            {
                var selectedObject = selectedObjects.At(i);
                // A selected object is redrawn individually when its unique ID has a color in the
                // new cache.
                if (netColorsCache.TryGetNetColor(selectedObject.GetState_UniqueId(), out _))
                {
                    schSheet.GetState_ViewNotifier().Notify_Update_ForGrafObject(selectedObject);
                }
            }
        }
    }
}
