/*
 * Works out which device and managed sheets a project's loaded schematics still reference, which
 * must be loaded, which must be removed, and which pending update and dissolve entries to drop.
 * The static Analyze builds a one-shot instance. Its constructor indexes the current device sheets
 * by key and seeds "unused" sets with every current sheet key and every update and dissolve key.
 * The private Analyze then walks the sheet symbols of every schematic and recurses into newly
 * loaded sheets, and each reference it meets removes a key from the matching unused set. Whatever
 * stays in those sets after the walk, plus every sheet the SheetDependencyLoader loaded, becomes
 * the output lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.Project;
using Melnotro.Sch.Core.ProjectUtils.DataFile;
using Melnotro.Sch.Data.Project.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using NLog;


namespace Melnotro.Sch.Core.ProjectUtils
{
    public class DeviceManagedSheetsAnalyzer
    {
        /// <summary>
        /// Shared empty instances returned by the result getters and by
        /// GetCurrentDeviceManagedSheetsMap when there is nothing to report.
        /// </summary>
        private static readonly IReadOnlyList<SchematicData> EmptyDeviceManagedSheets = Array.Empty<SchematicData>();
        /// <summary>
        /// Uses the same case-insensitive comparer as a map built from real device sheets.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, SchematicData> EmptyDeviceManagedSheetsMap =
            new Dictionary<string, SchematicData>(StringComparer.OrdinalIgnoreCase);

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly string projectFilePath;
        private readonly SchematicsCollection schematics;
        private readonly IReadOnlyList<SheetFolderInfo> deviceSheetsPaths;
        private readonly IReadOnlyList<SheetFolderInfo> managedSheetsPaths;
        private readonly IReadOnlyDictionary<string, ManagedSheetSymbolUpdateInfo> managedSheetSymbolsUpdates;
        private readonly IReadOnlyDictionary<string, ReuseBlockUpdateInfo> reuseBlocksUpdates;
        private readonly ISet<string> reuseBlocksDissolves;
        /// <summary>
        /// Keys come from GetDeviceManagedSheetKey; the map is filled once in the constructor and
        /// only read afterwards.
        /// </summary>
        private readonly IReadOnlyDictionary<string, SchematicData> currentDeviceManagedSheetsMap;
        /// <summary>
        /// Starts with every key of currentDeviceManagedSheetsMap; keys are removed as references
        /// are found, and the keys still here after the walk are reported for removal.
        /// </summary>
        private readonly HashSet<string> unusedDeviceManagedSheetsNames;
        /// <summary>
        /// This set and the next two follow the same pattern: each is seeded with every supplied
        /// key, shrinks when the walk uses that entry, and its leftovers are returned as entries to
        /// remove.
        /// </summary>
        private readonly HashSet<string> unusedManagedSheetSymbolsUpdatesKeys;
        private readonly HashSet<string> unusedReuseBlocksUpdatesKeys;
        private readonly HashSet<string> unusedReuseBlocksDissolves;
        private readonly SheetDependencyLoader sheetDependencyLoader;
        /// <summary>
        /// Maps a device sheet key that is still unused to the child keys seen inside it. Those
        /// children are parked here rather than marked used, and they are marked only if the parent
        /// later becomes used. The map is created lazily and stays null when no such pair occurs.
        /// </summary>
        private MultiMap<
            string /* parent device/managed sheet key */,
            string /* child device/managed sheet key */> questionableDeviceManagedSheetsChildren;

        // ReSharper disable once EmptyConstructor
        static DeviceManagedSheetsAnalyzer()
        {
        }

        public static void Init()
        {
        }

        private DeviceManagedSheetsAnalyzer(
            SchematicsCollection schematics,
            IReadOnlyList<SheetFolderInfo> deviceSheetsPaths,
            IReadOnlyList<SheetFolderInfo> managedSheetsPaths,
            IReadOnlyDictionary<string, ManagedSheetSymbolUpdateInfo> managedSheetSymbolsUpdates,
            IReadOnlyDictionary<string, ReuseBlockUpdateInfo> reuseBlocksUpdates,
            ISet<string> reuseBlocksDissolves,
            ISheetContentLoader sheetContentLoader,
            IReadOnlyCollection<IDocumentOptions> documentsOptions,
            string projectFilePath)
        {
            this.schematics = schematics;
            this.deviceSheetsPaths = deviceSheetsPaths;
            this.managedSheetsPaths = managedSheetsPaths;
            this.managedSheetSymbolsUpdates = managedSheetSymbolsUpdates;
            this.reuseBlocksUpdates = reuseBlocksUpdates;
            this.reuseBlocksDissolves = reuseBlocksDissolves;
            this.projectFilePath = projectFilePath;
            this.sheetDependencyLoader = new SheetDependencyLoader(sheetContentLoader, documentsOptions, projectFilePath);

            // The map must exist before the unused set can be seeded from its keys.
            currentDeviceManagedSheetsMap = GetCurrentDeviceManagedSheetsMap(schematics);
            unusedDeviceManagedSheetsNames = new HashSet<string>(
                currentDeviceManagedSheetsMap.Keys,
                StringComparer.OrdinalIgnoreCase);
            unusedManagedSheetSymbolsUpdatesKeys = new HashSet<string>(
                managedSheetSymbolsUpdates.Keys,
                StringComparer.OrdinalIgnoreCase);
            unusedReuseBlocksUpdatesKeys = new HashSet<string>(
                reuseBlocksUpdates.Keys,
                StringComparer.OrdinalIgnoreCase);
            unusedReuseBlocksDissolves = new HashSet<string>(reuseBlocksDissolves, StringComparer.OrdinalIgnoreCase);
        }

        private static IReadOnlyDictionary<string, SchematicData> GetCurrentDeviceManagedSheetsMap(
            SchematicsCollection schematics)
        {
            Dictionary<string, SchematicData> deviceManagedSheetsMap = null;

            // The dictionary is created only when at least one device sheet exists; otherwise the
            // shared empty map is returned.
            foreach (SchematicData deviceManagedSheet in schematics.Values.Where(sch => sch.IsDeviceSheet))
            {
                if (deviceManagedSheetsMap == null)
                {
                    deviceManagedSheetsMap = new Dictionary<string, SchematicData>(StringComparer.OrdinalIgnoreCase);
                }

                string deviceManagedSheetMapKey = GetDeviceManagedSheetKey(deviceManagedSheet);
                // TryAdd keeps the first sheet for a repeated key, so a later sheet with the same
                // key is not indexed and is never reported for removal.
                deviceManagedSheetsMap.TryAdd(deviceManagedSheetMapKey, deviceManagedSheet);
            }

            return deviceManagedSheetsMap ?? EmptyDeviceManagedSheetsMap;
        }

        /// <summary>
        /// Reuse sheets are keyed by their reuse block revision GUID, which matches how
        /// AnalyzeSingleSheetSymbol keys sheets found inside a reuse block.
        /// </summary>
        private static string GetDeviceManagedSheetKey(SchematicData deviceManagedSheet)
        {
            string revisionGuid = deviceManagedSheet.IsReuseSheet
                ? deviceManagedSheet.ReuseBlockRevisionGuid
                : deviceManagedSheet.RevisionGuid;

            return GetDeviceManagedSheetKey(deviceManagedSheet.GetName(), revisionGuid);
        }

        private static string GetDeviceManagedSheetKey(
            string deviceManagedSheetName,
            string deviceManagedSheetRevisionGuid)
        {
            // Example: name "Power" with GUID "G" gives "G\Power"; with an empty GUID the key is
            // just "Power", as for plain device sheets.
            return deviceManagedSheetRevisionGuid.Length == 0
                ? deviceManagedSheetName
                : deviceManagedSheetRevisionGuid + '\\' + deviceManagedSheetName;
        }

        /// <summary>
        /// Each call creates a fresh analyzer, so no state carries over between calls.
        /// </summary>
        public static void Analyze(
            SchematicsCollection schematics,
            IReadOnlyList<SheetFolderInfo> deviceSheetsPaths,
            IReadOnlyList<SheetFolderInfo> managedSheetsPaths,
            IReadOnlyDictionary<string, ManagedSheetSymbolUpdateInfo> managedSheetSymbolsUpdates,
            IReadOnlyDictionary<string, ReuseBlockUpdateInfo> reuseBlocksUpdates,
            ISet<string> reuseBlocksDissolves,
            ISheetContentLoader sheetContentLoader,
            IReadOnlyCollection<IDocumentOptions> documentsOptions,
            string projectFilePath,
            out IReadOnlyList<SchematicData> deviceManagedSheetsToRemove,
            out IReadOnlyList<SchematicData> deviceManagedSheetsToAdd,
            out IReadOnlyList<string> managedSheetSymbolsUpdatesToRemoveKeys,
            out IReadOnlyList<string> reuseBlocksUpdatesToRemoveKeys,
            out IReadOnlyList<string> reuseBlocksDissolvesToRemove)
        {
            DeviceManagedSheetsAnalyzer analyzer = new DeviceManagedSheetsAnalyzer(
                schematics,
                deviceSheetsPaths,
                managedSheetsPaths,
                managedSheetSymbolsUpdates,
                reuseBlocksUpdates,
                reuseBlocksDissolves,
                sheetContentLoader,
                documentsOptions,
                projectFilePath);
            analyzer.Analyze(
                out deviceManagedSheetsToRemove,
                out deviceManagedSheetsToAdd,
                out managedSheetSymbolsUpdatesToRemoveKeys,
                out reuseBlocksUpdatesToRemoveKeys,
                out reuseBlocksDissolvesToRemove);
        }

        private void Analyze(
            out IReadOnlyList<SchematicData> deviceManagedSheetsToRemove,
            out IReadOnlyList<SchematicData> deviceManagedSheetsToAdd,
            out IReadOnlyList<string> managedSheetSymbolsUpdatesToRemoveKeys,
            out IReadOnlyList<string> reuseBlocksUpdatesToRemoveKeys,
            out IReadOnlyList<string> reuseBlocksDissolvesToRemove)
        {
            // Every schematic in the collection is a root, device sheets included, and a reuse
            // sheet passes its block GUID so that its symbols are keyed inside that block. Because
            // device sheets are roots, a child reference from an unreferenced device sheet must
            // not count on its own, and the questionable children map handles that case.
            foreach (SchematicData rootSchematic in schematics.Values)
            {
                AnalyzeSingleSchematic(rootSchematic, rootSchematic.IsReuseSheet, rootSchematic.ReuseBlockRevisionGuid);
            }

            // These getters must run after the loop, because the walk is what shrinks the unused
            // sets and fills the loader.
            deviceManagedSheetsToRemove = GetDeviceManagedSheetsToRemove();
            deviceManagedSheetsToAdd = GetDeviceManagedSheetsToAdd();
            managedSheetSymbolsUpdatesToRemoveKeys = GetManagedSheetSymbolsUpdatesToRemoveKeys();
            reuseBlocksUpdatesToRemoveKeys = GetReuseBlocksUpdatesToRemoveKeys();
            reuseBlocksDissolvesToRemove = GetReuseBlocksDissolvesToRemove();
        }

        /// <summary>
        /// Together with AnalyzeSingleSheetSymbol this recurses into each newly loaded sheet,
        /// carrying the reuse block context downward.
        /// </summary>
        private void AnalyzeSingleSchematic(
            SchematicData schematic,
            bool inReuseBlock = false,
            string reuseBlockRevisionGuid = null,
            ReuseBlockData reuseBlockData = null)
        {
            foreach (SheetSymbol sheetSymbol in schematic.GetSheetSymbols())
            {
                AnalyzeSingleSheetSymbol(sheetSymbol, schematic, inReuseBlock, reuseBlockRevisionGuid, reuseBlockData);
            }
        }

        /// <summary>
        /// Resolves the revision GUID and sheet names a symbol refers to. For each name it then
        /// either marks the existing sheet as used or loads that sheet and analyzes it recursively.
        /// </summary>
        private void AnalyzeSingleSheetSymbol(
            SheetSymbol sheetSymbol,
            SchematicData schematic,
            bool inReuseBlock,
            string reuseBlockRevisionGuid,
            ReuseBlockData reuseBlockData)
        {
            Rt_Schematic.TSheetSymbolType sheetSymbolType = sheetSymbol.GetSymbolType();
            string deviceManagedSheetRevisionGuid = string.Empty;
            IReadOnlyList<string> deviceManagedSheetSchematicsNames = null;

            // Inside a reuse block every child symbol inherits the block's GUID, whatever its
            // type.
            if (inReuseBlock)
            {
                deviceManagedSheetRevisionGuid = reuseBlockRevisionGuid;
            }
            else
            {
                switch (sheetSymbolType)
                {
                    // Device sheets keep the empty GUID, so their key is the bare name.
                    case Rt_Schematic.TSheetSymbolType.eSheetSymbolType_DeviceSheet:
                        break;

                    case Rt_Schematic.TSheetSymbolType.eSheetSymbolType_DesignItem:
                        deviceManagedSheetRevisionGuid = sheetSymbol.GetRevisionGuid();
                        break;

                    // A normal symbol matters only when it is a reuse block that is not being
                    // dissolved; from then on, the symbol and anything loaded under it are treated
                    // as reuse content.
                    case Rt_Schematic.TSheetSymbolType.eSheetSymbolType_Normal:
                        if (IsReuseBlock(sheetSymbol, schematic, out deviceManagedSheetRevisionGuid,
                                out deviceManagedSheetSchematicsNames, out reuseBlockData))
                        {
                            inReuseBlock = true;
                        }
                        else
                        {
                            return;
                        }

                        break;

                    // Any other symbol type refers to no device or managed sheet.
                    default:
                        return;
                }
            }

            // Names are still null unless IsReuseBlock supplied them. A pending managed sheet
            // update replaces both the names and the GUID, and consuming the update keeps its key
            // out of the removal list.
            if (deviceManagedSheetSchematicsNames == null)
            {
                if (deviceManagedSheetRevisionGuid.Length != 0 &&
                    managedSheetSymbolsUpdates.TryGetValue(deviceManagedSheetRevisionGuid, out ManagedSheetSymbolUpdateInfo deviceManagedSheetUpdate))
                {
                    unusedManagedSheetSymbolsUpdatesKeys.Remove(deviceManagedSheetRevisionGuid);

                    deviceManagedSheetSchematicsNames = deviceManagedSheetUpdate.SchematicsNames;
                    deviceManagedSheetRevisionGuid = deviceManagedSheetUpdate.RevisionGuid;
                }
                else
                {
                    deviceManagedSheetSchematicsNames = sheetSymbol.GetSymbolSchematicNames();
                }
            }

            foreach (string deviceManagedSheetName in deviceManagedSheetSchematicsNames)
            {
                string deviceManagedSheetKey = GetDeviceManagedSheetKey(
                    deviceManagedSheetName, deviceManagedSheetRevisionGuid);

                // When the containing schematic is itself a device sheet not yet marked used, the
                // child is only parked. Example: device sheet A referencing B is visited as a root
                // before any symbol references A, so B is parked under A; when a later symbol
                // references A, both A and B become used.
                if (currentDeviceManagedSheetsMap.ContainsKey(deviceManagedSheetKey))
                {
                    if (schematic.IsDeviceSheet)
                    {
                        string parentDeviceManagedSheetKey = GetDeviceManagedSheetKey(schematic);
                        if (unusedDeviceManagedSheetsNames.Contains(parentDeviceManagedSheetKey))
                        {
                            GetOrCreateQuestionableDeviceManagedSheetsChildren().AddIfNotExists(
                                parentDeviceManagedSheetKey, deviceManagedSheetKey, out _);

                            continue;
                        }
                    }

                    MarkDeviceManagedSheetAndItsProcessedChildrenAsUsed(deviceManagedSheetKey);
                }
                else
                {
                    // The sheet is not among the current ones, so the loader is asked for it. When
                    // a sheet comes back, its own symbols are analyzed so that its children are
                    // also kept or loaded.
                    SchematicData deviceManagedSheet = LoadDeviceManagedSheetIfRequired(
                        deviceManagedSheetName, deviceManagedSheetRevisionGuid, sheetSymbolType, inReuseBlock, reuseBlockData);

                    if (deviceManagedSheet != null)
                    {
                        if (inReuseBlock)
                        {
                            AnalyzeSingleSchematic(deviceManagedSheet,
                                true, deviceManagedSheetRevisionGuid, reuseBlockData);
                        }
                        else
                        {
                            AnalyzeSingleSchematic(deviceManagedSheet);
                            // The revision name is copied from the referencing symbol after the
                            // sheet's own analysis.
                            deviceManagedSheet.RevisionName = sheetSymbol.GetRevisionName();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a normal symbol stands for a reuse block and returns its GUID, sheet
        /// names and block data, applying any pending reuse block update. It returns false with an
        /// empty GUID and null outputs when there is no such block or the block is being dissolved.
        /// </summary>
        private bool IsReuseBlock(
            SheetSymbol sheetSymbol,
            SchematicData schematic,
            out string revisionGuid,
            out IReadOnlyList<string> schematicsNames,
            out ReuseBlockData reuseBlockData)
        {
            // Checking a dissolve entry also consumes it, so that entry is not reported in
            // reuseBlocksDissolvesToRemove.
            bool IsGoingToBeDissolved(IReuseBlockImplementation reuseBlockImplementation)
            {
                if (reuseBlocksDissolves.Contains(reuseBlockImplementation.BlockItemRevisionGuid))
                {
                    unusedReuseBlocksDissolves.Remove(reuseBlockImplementation.BlockItemRevisionGuid);
                    return true;
                }

                return false;
            }

            // A ReuseSheetSymbol that is being dissolved does not reach the else branch; it goes
            // straight to the false result.
            if (sheetSymbol is ReuseSheetSymbol reuseSheetSymbol)
            {
                if (!IsGoingToBeDissolved(reuseSheetSymbol))
                {
                    revisionGuid = reuseSheetSymbol.BlockItemRevisionGuid;
                    schematicsNames = reuseSheetSymbol.GetSymbolSchematicNames();
                    reuseBlockData = reuseSheetSymbol.ReuseBlockData;

                    // For a reuse sheet symbol an update replaces the GUID, the names and the
                    // block data.
                    if (TryApplyReuseBlockUpdate(revisionGuid,
                            out string updatedRevisionGuid,
                            out IReadOnlyList<string> updatedSchematicsNames,
                            out ReuseBlockData updatedReuseBlockData))
                    {
                        revisionGuid = updatedRevisionGuid;
                        schematicsNames = updatedSchematicsNames;
                        reuseBlockData = updatedReuseBlockData;
                    }

                    return true;
                }
            }
            else if (sheetSymbol.ReuseBlockId != Layer2Id.Empty &&
                     schematic.GetObject(sheetSymbol.ReuseBlockId) is SchematicBlock schematicBlock &&
                     !IsGoingToBeDissolved(schematicBlock))
            {
                revisionGuid = schematicBlock.BlockItemRevisionGuid;
                schematicsNames = sheetSymbol.GetSymbolSchematicNames();
                reuseBlockData = schematicBlock.ReuseBlockData;

                // For a block reached through ReuseBlockId, an update changes the GUID and block
                // data, but the names still come from the sheet symbol.
                if (TryApplyReuseBlockUpdate(revisionGuid,
                        out string updatedRevisionGuid,
                        out _,
                        out ReuseBlockData updatedReuseBlockData))
                {
                    revisionGuid = updatedRevisionGuid;
                    reuseBlockData = updatedReuseBlockData;
                }

                return true;
            }

            revisionGuid = string.Empty;
            schematicsNames = null;
            reuseBlockData = null;

            return false;
        }

        private MultiMap<string, string> GetOrCreateQuestionableDeviceManagedSheetsChildren()
        {
            return questionableDeviceManagedSheetsChildren ??
                   (questionableDeviceManagedSheetsChildren = new MultiMap<string, string>(StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Marks the key used and then recursively releases any children parked under it. Remove
        /// returns false for a key already marked, which ends the recursion, so parked children are
        /// released only once. The parked entry is dropped before recursing.
        /// </summary>
        private void MarkDeviceManagedSheetAndItsProcessedChildrenAsUsed(string deviceManagedSheetKey)
        {
            if (unusedDeviceManagedSheetsNames.Remove(deviceManagedSheetKey) &&
                questionableDeviceManagedSheetsChildren != null &&
                questionableDeviceManagedSheetsChildren.TryGetValue(deviceManagedSheetKey,
                    out IReadOnlyList<string> deviceManagedSheetChildren))
            {
                questionableDeviceManagedSheetsChildren.TryRemove(deviceManagedSheetKey, out _);
                foreach (string deviceManagedSheetChildKey in deviceManagedSheetChildren)
                {
                    MarkDeviceManagedSheetAndItsProcessedChildrenAsUsed(deviceManagedSheetChildKey);
                }
            }
        }

        /// <summary>
        /// Picks the search folders by context: reuse sheets use the block's own folder, device
        /// sheets use the device sheet paths, and design item sheets use the managed paths narrowed
        /// by GUID. Any other type is logged and yields null.
        /// </summary>
        private SchematicData LoadDeviceManagedSheetIfRequired(
            string deviceManagedSheetName,
            string deviceManagedSheetRevisionGuid,
            Rt_Schematic.TSheetSymbolType sheetSymbolType,
            bool isReuseSheet,
            ReuseBlockData reuseBlockData)
        {
            SchematicData deviceManagedSheet = null;

            if (isReuseSheet)
            {
                deviceManagedSheet = sheetDependencyLoader.LoadLinkedSheetIfRequired(
                    deviceManagedSheetName,
                    GetReuseBlockSheetsPathsToUse(deviceManagedSheetRevisionGuid),
                    reuseBlockData);
            }
            else
            {
                switch (sheetSymbolType)
                {
                    case Rt_Schematic.TSheetSymbolType.eSheetSymbolType_DeviceSheet:
                        deviceManagedSheet = sheetDependencyLoader.LoadLinkedSheetIfRequired(
                            deviceManagedSheetName,
                            deviceSheetsPaths,
                            null);
                        break;

                    case Rt_Schematic.TSheetSymbolType.eSheetSymbolType_DesignItem:
                        deviceManagedSheet = sheetDependencyLoader.LoadLinkedSheetIfRequired(
                            deviceManagedSheetName,
                            GetManagedSheetsPathsToUse(deviceManagedSheetRevisionGuid),
                            null);
                        break;

                    default:
                        Logger.Error($"Unhandled TSheetSymbolType value: {sheetSymbolType}.");
                        break;
                }
            }

            // A loaded sheet that is not a reuse sheet must carry the GUID the symbol asked for,
            // and a mismatch (compared case-insensitively) is overwritten. For a device sheet the
            // expected GUID is empty, so any GUID stored in the sheet is cleared.
            if (!isReuseSheet && deviceManagedSheet != null &&
                !deviceManagedSheet.RevisionGuid.Equals(deviceManagedSheetRevisionGuid, StringComparison.OrdinalIgnoreCase))
            {
                Logger.Warn("Revision GUID stored in Device/Managed Sheet {0} is incorrect and will be corrected.",
                    deviceManagedSheet.GetFilePath());

                deviceManagedSheet.RevisionGuid = deviceManagedSheetRevisionGuid;
            }

            return deviceManagedSheet;
        }

        /// <summary>
        /// An empty GUID yields an empty folder list, so nothing is searched. Otherwise the single
        /// folder is the project folder plus Managed\ReuseBlocks\&lt;GUID&gt;, searched without
        /// subfolders.
        /// </summary>
        private IReadOnlyList<SheetFolderInfo> GetReuseBlockSheetsPathsToUse(string reuseBlockSheetRevisionGuid)
        {
            if (reuseBlockSheetRevisionGuid.Length == 0)
            {
                return new List<SheetFolderInfo>();
            }

            string reuseBlocksManagedSheetsPath = Path.Combine(
                Path.GetDirectoryName(projectFilePath), "Managed\\ReuseBlocks", reuseBlockSheetRevisionGuid);

            return new List<SheetFolderInfo> { new SheetFolderInfo(reuseBlocksManagedSheetsPath, searchSubFolders: false) };
        }

        /// <summary>
        /// With no GUID the configured managed paths are used as they are. Otherwise each folder
        /// ending in Managed\Sheets is replaced by its &lt;GUID&gt; subfolder, searched without
        /// subfolders, and other folders are kept unchanged; with GUID "G", "...\Managed\Sheets"
        /// becomes "...\Managed\Sheets\G".
        /// </summary>
        private IReadOnlyList<SheetFolderInfo> GetManagedSheetsPathsToUse(string deviceManagedSheetRevisionGuid)
        {
            if (deviceManagedSheetRevisionGuid.Length == 0)
            {
                return managedSheetsPaths;
            }

            var paths = new List<SheetFolderInfo>();
            foreach (SheetFolderInfo managedSheetsPath in managedSheetsPaths)
            {
                if (managedSheetsPath.Path.EndsWith("Managed\\Sheets",
                        StringComparison.OrdinalIgnoreCase))
                {
                    paths.Add(new SheetFolderInfo(
                        Path.Combine(managedSheetsPath.Path, deviceManagedSheetRevisionGuid), searchSubFolders: false));
                }
                else
                {
                    paths.Add(managedSheetsPath);
                }
            }

            return paths;
        }

        /// <summary>
        /// Every key left in the unused set maps back to a sheet in currentDeviceManagedSheetsMap,
        /// because the set was seeded from that map's keys; the list order follows HashSet
        /// enumeration and is not defined.
        /// </summary>
        private IReadOnlyList<SchematicData> GetDeviceManagedSheetsToRemove()
        {
            if (unusedDeviceManagedSheetsNames.Count == 0)
            {
                return EmptyDeviceManagedSheets;
            }

            var deviceManagedSheets = new List<SchematicData>();
            foreach (string unusedDeviceManagedSheetName in unusedDeviceManagedSheetsNames)
            {
                deviceManagedSheets.Add(currentDeviceManagedSheetsMap[unusedDeviceManagedSheetName]);
            }

            return deviceManagedSheets;
        }

        private IReadOnlyList<SchematicData> GetDeviceManagedSheetsToAdd()
        {
            // Every sheet the loader loaded during this walk counts as added.
            return sheetDependencyLoader.HasLoadedAnyLinkedSheets()
                ? new List<SchematicData>(sheetDependencyLoader.GetLinkedSheetsLoadedByLoader())
                : EmptyDeviceManagedSheets;
        }

        /// <summary>
        /// Update keys never matched by any symbol during the walk are returned for removal.
        /// </summary>
        private IReadOnlyList<string> GetManagedSheetSymbolsUpdatesToRemoveKeys()
        {
            return unusedManagedSheetSymbolsUpdatesKeys.Count != 0
                ? new List<string>(unusedManagedSheetSymbolsUpdatesKeys)
                : ListUtils.EmptyStringList;
        }

        private IReadOnlyList<string> GetReuseBlocksUpdatesToRemoveKeys()
        {
            return unusedReuseBlocksUpdatesKeys.Count != 0
                ? new List<string>(unusedReuseBlocksUpdatesKeys)
                : ListUtils.EmptyStringList;
        }

        private IReadOnlyList<string> GetReuseBlocksDissolvesToRemove()
        {
            return unusedReuseBlocksDissolves.Count != 0
                ? new List<string>(unusedReuseBlocksDissolves)
                : ListUtils.EmptyStringList;
        }

        /// <summary>
        /// Looks up a pending reuse block update by the current GUID. On a hit the key is consumed
        /// and the new GUID, names and data are returned; an empty GUID never matches.
        /// </summary>
        private bool TryApplyReuseBlockUpdate(string revisionGuid,
            out string updatedRevisionGuid,
            out IReadOnlyList<string> updatedSchematicsNames,
            out ReuseBlockData updatedReuseBlockData)
        {
            if (revisionGuid.Length != 0 && reuseBlocksUpdates.TryGetValue(revisionGuid, out ReuseBlockUpdateInfo updateInfo))
            {
                unusedReuseBlocksUpdatesKeys.Remove(revisionGuid);

                updatedRevisionGuid = updateInfo.RevisionGuid;
                updatedSchematicsNames = updateInfo.SchematicsNames;
                updatedReuseBlockData = updateInfo.ReuseBlockData;

                return true;
            }

            updatedRevisionGuid = string.Empty;
            updatedSchematicsNames = null;
            updatedReuseBlockData = null;

            return false;
        }
    }
}
