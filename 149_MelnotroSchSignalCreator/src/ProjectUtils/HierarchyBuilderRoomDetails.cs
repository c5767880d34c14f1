/*
 * Computes the room details for one hierarchy path of a schematic: room name, channel prefix,
 * one-based channel index in numeric and alphanumeric form, bottom designator, sheet number and
 * physical document number. It expects the shared hierarchies to already hold every schematic's
 * paths with local, global and differentiate indexes set. The room name depends on the project's
 * channel room naming style. Flat styles use the bottom level only. Path styles join each level,
 * starting where multichannel naming begins, with the configured separator. Alpha styles render
 * indexes in alphanumeric form.
 */
using System;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Edp.Interfaces.WorkspaceManager;

namespace Melnotro.Sch.SignalCreator.ProjectUtils;

public class HierarchyBuilderRoomDetails(
    ProjectData project,
    ProjectStructure projectStructure,
    ProjectHierarchies hierarchies,
    ProjectOptions projectOptions,
    Annotations annotations)
{
    /// <summary>
    /// For example, a bottom global index of 0 gives channel index "1" and the alphanumeric form of
    /// 1.
    /// </summary>
    public RoomDetails GetRoomDetails(SchematicData schematic, HierarchyPath hierarchyPath)
    {
        var roomName = GetRoomName(hierarchyPath);
        var channelPrefix = GetChannelPrefix(hierarchyPath);

        // one-based index
        var channelIndex = hierarchyPath.GetBottomGlobalIndex() + 1;
        var alphanumericChannelIndex = SchematicUtils.GetIndexInAlphanumericForm(channelIndex);
        var channelDesignator = hierarchyPath.GetBottomDesignator();

        var sheetNumber = DocumentPropertiesUtils.GetCorrectSheetNumber(schematic, hierarchyPath, annotations);
        var physicalDocumentNumber = DocumentPropertiesUtils.GetPhysicalDocumentNumber(
            schematic, hierarchyPath, projectStructure, project.Schematics, projectOptions);

        return new RoomDetails(roomName, channelPrefix, channelIndex.ToString(), alphanumericChannelIndex, channelDesignator, sheetNumber, physicalDocumentNumber);
    }

    /// <summary>
    /// Returns an empty name when the path has no level at which designators repeat.
    /// </summary>
    private string GetRoomName(HierarchyPath hierarchyPath)
    {
        var roomName = string.Empty;

        //Define first position of hierarchy path above which designators of sheet symbols are same
        var bottomIndex = ConnectionSignalUtils.DefineBeginningOfMultiChannelIndex(hierarchyPath.GetIdsPath(), hierarchies, projectStructure);

        // If there are no duplicate designators, return
        if (bottomIndex == -1)
            return roomName;

        var bottomSheetSymbolId = hierarchyPath.GetBottomId();
        // Takes the first schematic listed as owning the bottom sheet symbol, or the default id if
        // none is listed.
        var bottomSchematicId = projectStructure.GetSchematicIdsOfSheetSymbol(bottomSheetSymbolId).FirstOrDefault();

        // For a level with a channel value, the name comes from the sheet symbol's own designator,
        // using its inner designator when it parses as a repeat name. Otherwise the path
        // designator is used unchanged. The parameters shadow the outer locals of the same name.
        string GetPartOfRoomName(string currDesignator, int currChannelValue, Layer2Id bottomSheetSymbolId, Layer2Id bottomSchematicId)
        {
            var designator = currDesignator;

            if (currChannelValue != MultipleNames.NoChannel)
            {
                var sheetDesignator = project.Schematics.Get(bottomSchematicId).GetObject<SheetSymbol>(bottomSheetSymbolId).GetDesignator();
                if (Melnotro.Sch.DataModel.Utils.SheetSymbolUtils.IsRepeatName(sheetDesignator, out _, out _,
                        out var innerDesignator))
                    designator = innerDesignator;
                else
                    designator = sheetDesignator;
            }

            return designator;
        }

        // Alpha form is used for FlatAlpha and AlphaNamePath. MixedNamePath alternates by depth,
        // using alpha at even depths. Every other style is numeric.
        bool GetSwapToAlphanumericForm(int hierarchyDepth)
        {
            switch (projectOptions.ChannelRoomNamingStyle)
            {
                case RT_Workspace.TChannelRoomNamingStyle.eChannelRoomNamingStyle_FlatAlphaWithNames:
                case RT_Workspace.TChannelRoomNamingStyle.eChannelRoomNamingStyle_AlphaNamePath:
                    return true;
                case RT_Workspace.TChannelRoomNamingStyle.eChannelRoomNamingStyle_MixedNamePath:
                    return hierarchyDepth % 2 == 0;
                default: // ChannelRoomNamingStyle.ADD_REPEAT_INDEX or ChannelRoomNamingStyle.REPEAT_INDEX_ONLY
                    return false;
            }
        }

        // Single-level case: only the bottom level is multichannel, and no other sheet symbol in
        // that schematic's paths ends with the same designator.
        if (hierarchyPath.Length - bottomIndex == 1 &&
            !IsDesignatorDuplicated(bottomSchematicId, hierarchyPath.GetBottomDesignator(), hierarchyPath.GetBottomId()))
        {
            var channelValue = hierarchyPath.GetBottomChannelValue();
            // If repeat value is not bottom case is
            //  R1.R4
            if (channelValue != MultipleNames.NoChannel && GetSwapToAlphanumericForm(hierarchyPath.Length - 1))
                roomName = ConnectionUtils.GetDesignatorPrefix(hierarchyPath.GetBottomDesignator()) + SchematicUtils.GetIndexInAlphanumericForm(projectOptions.NewIndexingOfSheetSymbols ? channelValue + 1 : channelValue);
            else
            {
                //  R4
                roomName = hierarchyPath.GetBottomDesignator();
            }
        }
        else
        {
            // Flat styles name the room from the bottom level only, suffixed with its
            // differentiate value rather than its channel value.
            if (projectOptions.ChannelRoomNamingStyle == RT_Workspace.TChannelRoomNamingStyle.eChannelRoomNamingStyle_FlatNumericWithNames ||
                projectOptions.ChannelRoomNamingStyle == RT_Workspace.TChannelRoomNamingStyle.eChannelRoomNamingStyle_FlatAlphaWithNames)
            {
                roomName = GetPartOfRoomName(
                    hierarchyPath.GetBottomDesignator(), hierarchyPath.GetBottomChannelValue(), bottomSheetSymbolId, hierarchyPath.GetBottomSchematicId());
                roomName += GetSwapToAlphanumericForm(hierarchyPath.Length - 1)
                    ? SchematicUtils.GetIndexInAlphanumericForm(hierarchyPath.GetBottomDifferentiateValue())
                    : hierarchyPath.GetBottomDifferentiateValue().ToString();
            }
            else
            {
                // Path styles emit one part per level from bottomIndex down. A level with a
                // channel value appends that value, plus one when NewIndexingOfSheetSymbols is
                // set. Otherwise it appends the level's global index plus one. Two numeric levels
                // joined by "." give a name such as "A1.R4".
                for (var i = bottomIndex; i < hierarchyPath.Length; i++)
                {
                    if (roomName != string.Empty)
                        roomName += projectOptions.ChannelRoomLevelSeparator;

                    var channelValue = hierarchyPath.GetChannelValues()[i];

                    roomName += GetPartOfRoomName(
                        hierarchyPath.GetDesignatorsPath()[i], channelValue, hierarchyPath.GetIdsPath()[i], hierarchyPath.GetSchematicIdsPath()[i]);

                    if (channelValue != MultipleNames.NoChannel)
                    {
                        roomName += GetSwapToAlphanumericForm(i) ? SchematicUtils.GetIndexInAlphanumericForm(projectOptions.NewIndexingOfSheetSymbols ? channelValue + 1 : channelValue) : channelValue.ToString();
                    }
                    else
                    {
                        roomName += GetSwapToAlphanumericForm(i) ? SchematicUtils.GetIndexInAlphanumericForm(hierarchyPath.GetGlobalIndices()[i] + 1) : (hierarchyPath.GetGlobalIndices()[i] + 1).ToString();
                    }
                }
            }
    
        }

        return roomName;
    }

    /// <summary>
    /// For a repeat channel, the prefix is the designator parsed from the sheet symbol's repeat
    /// name, or empty if it is not a repeat name. Paths without a channel value, or whose bottom
    /// object is not a sheet symbol, use the bottom designator.
    /// </summary>
    private string GetChannelPrefix(HierarchyPath hierarchyPath)
    {
        if (hierarchyPath.GetBottomChannelValue() != MultipleNames.NoChannel
            && project.GetObject(hierarchyPath.GetBottomId()) is SheetSymbol ss)
        {
            var ssDesignator = RepeatsNames.Create(ss.GetDesignator());
            return !ssDesignator.IsRepeat ? string.Empty : ssDesignator.Designator;
        }

        return hierarchyPath.GetBottomDesignator();
    }

    /// <summary>
    /// True when some other non-empty path of the schematic ends at a different sheet symbol with
    /// the same designator, ignoring case.
    /// </summary>
    private bool IsDesignatorDuplicated(Layer2Id schematicId, string designatorToCheck, Layer2Id idToCheck)
    {
        foreach (var hp in hierarchies.GetAllHierarchy(schematicId))
            if (!hp.IsEmpty() && hp.GetBottomDesignator().Equals(designatorToCheck, StringComparison.OrdinalIgnoreCase)
                              && !hp.GetBottomId().Equals(idToCheck))
                return true;

        return false;
    }
}
