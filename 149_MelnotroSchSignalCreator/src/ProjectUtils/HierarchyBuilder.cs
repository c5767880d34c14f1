/*
 * Builds, for every schematic, the list of hierarchy paths through which it is instantiated, and
 * then attaches room details to each path. A schematic's paths are each of its parents' paths
 * extended down through the sheet symbol that places it. The recursion is memoized per schematic
 * in schAllPaths, so each parent is expanded once. Schematics outside the main path get an empty
 * list. In non-hierarchical modes, or when no placing sheet symbol is found, a schematic gets one
 * empty path. Room details are computed only after every schematic has its paths, because the
 * room-details builder looks paths up by schematic id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Edp.Interfaces.WorkspaceManager;

namespace Melnotro.Sch.SignalCreator.ProjectUtils;

public partial class HierarchyBuilder
{
    private readonly ISchematicsCollection schematics;
    private readonly ProjectStructure projectStructure;

    /// <summary>
    /// Memo of finished path lists per schematic id. An entry is added before its parents are
    /// walked.
    /// </summary>
    private readonly Dictionary<Layer2Id, List<HierarchyPath>> schAllPaths = new();

    private HierarchyBuilder(ISchematicsCollection schematics, ProjectStructure projectStructure)
    {
        this.schematics = schematics;
        this.projectStructure = projectStructure;
    }

    public static ProjectHierarchies Build(
        ProjectData project,
        ProjectStructure projectStructure,
        ProjectOptions projectOptions,
        Annotations annotations)
    {
        // A fresh builder is made for each call, so the memo never carries over between builds.
        return new HierarchyBuilder(project.Schematics, projectStructure)
            .Build(project, projectOptions, annotations);
    }

    private ProjectHierarchies Build(
        ProjectData project,
        ProjectOptions projectOptions,
        Annotations annotations)
    {
        var hierarchies = new ProjectHierarchies();
        foreach (var schematic in schematics.Values)
            hierarchies.Add(schematic.Id, GetAllHierarchy(schematic.Id));

        var roomDetailsBuilder = new HierarchyBuilderRoomDetails(project, projectStructure, hierarchies,
            projectOptions, annotations);

        foreach (var schematic in schematics.Values)
        foreach (var hp in hierarchies.GetAllHierarchy(schematic.Id))
            hierarchies.AddRoomDetails(schematic.Id, hp, roomDetailsBuilder.GetRoomDetails(schematic, hp));

        return hierarchies;
    }

    private List<HierarchyPath> GetAllHierarchy(Layer2Id schematicId)
    {
        if (schAllPaths.TryGetValue(schematicId, out var allHierarchyList))
            return allHierarchyList;

        // Storing the list before recursing means that if a parent chain reached this schematic
        // again, the lookup above would return this partial list instead of recursing without end.
        schAllPaths.Add(schematicId, allHierarchyList = new List<HierarchyPath>());

        if (!projectStructure.IsSchematicInMainPath(schematicId))
            return allHierarchyList;

        if (!Melnotro.Sch.Core.ProjectUtils.ProjectUtils.IsOneOfHierarchicalScopes(projectStructure.HierarchyMode))
        {
            allHierarchyList.Add(HierarchyPath.Empty);
            return allHierarchyList;
        }

        var channelsInfos = new List<ChannelInfo>();
        var channelsInfosMap = new Dictionary<(string, Layer2Id), ChannelInfo>();

        foreach (var entry in projectStructure.GetSchematicParentSchematicsInfos(schematicId, false))
        {
            var parentSchematic = schematics.Get(entry.ParentSchematicId);
            // Sheet symbol can be null if the base schematic is opening.
            //		   Either it can be an unloaded schematic or NCs were not applied to the schematic yet and it is built from apg file.
            if (parentSchematic?.GetObject(entry.ParentSheetSymbolId) is not SheetSymbol sheetSymbol)
                continue;

            var channelName = entry.InstanceName;
            var channelInfo = new ChannelInfo(
                parentSchematic.GetName(),
                channelName,
                entry.ComesFromRepeatSheetSymbol,
                sheetSymbol.GetIndex(),
                sheetSymbol.Location,
                sheetSymbol.Id);

            // ChannelInfo equality uses only schematic name, channel name and sheet symbol index,
            // so a symbol reached through several entries is recorded once. The map keeps the
            // first info for each channel name and symbol id pair.
            if (!channelsInfos.Contains(channelInfo))
            {
                channelsInfos.Add(channelInfo);
                channelsInfosMap.TryAdd((channelName, sheetSymbol.Id), channelInfo);
            }

            // One path is produced per parent path. A parent instantiated twice yields two paths
            // through this same sheet symbol.
            foreach (var prePath in GetAllHierarchy(parentSchematic.Id))
            {
                var hierarchyPath = prePath.MoveDown(sheetSymbol.Id, sheetSymbol.GetSchematicId(), channelName);
                hierarchyPath.SetBottomChannelValue(entry.ChannelValue);
                hierarchyPath.SetBottomRepeatIndex(entry.ChannelIndex);

                // Power-object name mappings come from a reuse sheet symbol itself. Otherwise they
                // come from the reuse block the symbol references in the parent, when that block
                // exists.
                if (sheetSymbol is ReuseSheetSymbol reuseSheetSymbol)
                    hierarchyPath.SetBottomPowerObjectsNameMappingsMap(reuseSheetSymbol.PowerObjectsNameMappings);
                else if (sheetSymbol.ReuseBlockId != Layer2Id.Empty &&
                         parentSchematic.GetObject(sheetSymbol.ReuseBlockId) is SchematicBlock block)
                    hierarchyPath.SetBottomPowerObjectsNameMappingsMap(block.PowerObjectsNameMappings);

                allHierarchyList.Add(hierarchyPath);
            }
        }

        // This is reached when every parent entry was skipped because its sheet symbol was not
        // found.
        if (allHierarchyList.Count == 0)
        {
            allHierarchyList.Add(HierarchyPath.Empty);
            return allHierarchyList;
        }

        // sort paths by local/global indexes and fill in the other fields
        SetHierarchyPathsFields(allHierarchyList, channelsInfos, channelsInfosMap);

        return allHierarchyList;
    }

    /// <summary>
    /// Order matters: local indexes come from the sorted channel list, the path sort uses those
    /// local indexes, and global indexes come from the sorted path order.
    /// </summary>
    private void SetHierarchyPathsFields(
        List<HierarchyPath> list,
        List<ChannelInfo> channelsInfos,
        Dictionary<(string, Layer2Id), ChannelInfo> channelsInfosMap)
    {
        // NOTE: Make it sorted to keep both local index and global index working correctly.
        channelsInfos.Sort();

        // Set local index based on the sorted channel list.
        foreach (var hp in list)
        {
            // The lookup expects each path's bottom designator and id to equal the channel name
            // and sheet symbol id stored in the map above. A missing key throws
            // KeyNotFoundException.
            var key = (hp.GetBottomDesignator(), hp.GetBottomId());
            var info = channelsInfosMap[key];
            // IndexOf compares with ChannelInfo.Equals, so infos that differ only in location,
            // repeat flag or id share one local index.
            var index = channelsInfos.IndexOf(info);
            hp.SetBottomLocalIndex(index);
        }

        // Sort the list by designators and local index.
        list.Sort(new HierarchyPathByDesignatorWithLocalIndex());

        // Set global index.
        for (var i = 0; i < list.Count; i++)
            list[i].SetBottomGlobalIndex(i);

        // Finally, set differentiate value.
        var designatorIndex = 1;
        string previousDesignator = null;
        // Paths are grouped by designator, and the counter restarts for each new designator. For
        // example, non-channel paths U1, U1, U2 get 1, 2, 1, while repeat channels use their
        // global index plus one. The sort is case-sensitive but the grouping check ignores case.
        foreach (var hp in list.OrderBy(e => e.GetBottomDesignator()).ThenBy(e => e.GetBottomChannelValue()))
        {
            var currentDesignator = hp.GetBottomDesignator();
            if (previousDesignator != null && currentDesignator.Equals(previousDesignator, StringComparison.OrdinalIgnoreCase))
                designatorIndex++;
            else
                designatorIndex = 1;

            hp.SetBottomDifferentiateValue(hp.GetBottomChannelValue() == MultipleNames.NoChannel
                ? designatorIndex
                : hp.GetBottomGlobalIndex() + 1); // repeat is 0-indexed, so add 1
            previousDesignator = currentDesignator;
        }
    }

    private readonly partial struct ChannelInfo(
        string schematicName,
        string channelName,
        bool fromRepeatSheetSymbol,
        int sheetSymbolIndex,
        Point sheetSymbolLocation,
        Layer2Id sheetSymbolId) : IEquatable<ChannelInfo>, IComparable<ChannelInfo>
    {
        public override bool Equals(object obj)
        {
            return obj is ChannelInfo info && Equals(info);
        }

        /// <summary>
        /// Hashes the same three fields as Equals, with case-insensitive string hashing, so equal
        /// infos always hash alike. Location, repeat flag and id are left out.
        /// </summary>
        public override int GetHashCode()
        {
            // schematicName and channelName seems to be sufficient, but for the sake of the correctness, include sheetSymbolIndex.
            return unchecked((((19 * 31) + StringComparer.OrdinalIgnoreCase.GetHashCode(schematicName)) * 31 +
                              StringComparer.OrdinalIgnoreCase.GetHashCode(channelName)) * 31 + sheetSymbolIndex);
        }

        private string SchematicName => schematicName;
        private string ChannelName => channelName;
        private bool FromRepeatSheetSymbol => fromRepeatSheetSymbol;
        private int SheetSymbolIndex => sheetSymbolIndex;
        private Point SheetSymbolLocation => sheetSymbolLocation;

        public bool Equals(ChannelInfo other)
        {
            return string.Equals(schematicName, other.SchematicName, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(channelName, other.ChannelName, StringComparison.OrdinalIgnoreCase) &&
                   sheetSymbolIndex == other.SheetSymbolIndex;
        }

        /// <summary>
        /// Orders channels by schematic, then by their sheet symbol (placement order, then location),
        /// then by channel name, numbers compared as numbers (a repeated symbol's channels share
        /// one symbol).
        /// </summary>
        public int CompareTo(ChannelInfo other)
        {
            // Names are compared with AlphaNumericComparatorFast. The final tie-break on the
            // repeat flag puts false before true.
            var result = AlphaNumericComparatorFast.CompareStr(schematicName, other.SchematicName);
            if (result == 0)
                result = sheetSymbolIndex.CompareTo(other.SheetSymbolIndex);
            if (result == 0)
                result = sheetSymbolLocation.X.CompareTo(other.SheetSymbolLocation.X);
            if (result == 0)
                result = sheetSymbolLocation.Y.CompareTo(other.SheetSymbolLocation.Y);
            if (result == 0)
                result = AlphaNumericComparatorFast.CompareStr(channelName, other.ChannelName);
            if (result == 0)
                result = fromRepeatSheetSymbol.CompareTo(other.FromRepeatSheetSymbol);
            return result;
        }
    }

    /// <summary>
    /// Compares two paths level by level on designator joined with that level's local index. When
    /// one path is a prefix of the other, the shorter sorts first. A null on either side counts as
    /// equal.
    /// </summary>
    private class HierarchyPathByDesignatorWithLocalIndex : IComparer<HierarchyPath>
    {
        public int Compare(HierarchyPath x, HierarchyPath y)
        {
            if (x == null || y == null)
                return 0;

            var indexRange = Math.Min(x.Length, y.Length);
            for (var i = 0; i < indexRange; i++)
            {
                var xName = GenerateName(x, i);
                var yName = GenerateName(y, i);
                var result = AlphaNumericComparatorFast.CompareStr(xName, yName);
                if (result != 0)
                    return result;
            }

            return x.Length.CompareTo(y.Length);
        }

        /// <summary>
        /// For example, designator "CH" with local index 2 becomes "CH2".
        /// </summary>
        private string GenerateName(HierarchyPath hp, int idx) =>
            hp.GetDesignatorsPath()[idx].ConcatWithFromPool(hp.GetLocalIndices()[idx]);
    }
}
