/*
 * Declares the set of actions a difference can resolve to, plus the display names for difference
 * kinds. The action values are grouped by the kind of difference that produces them. The
 * description table is read by position, using the integer value of TDifferenceKind, by both
 * Difference and DifferenceService.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using System;

namespace Melnotro.WorkspaceManager.Differences
{
    class DifferenceManagerTypes
    {
        /// <summary>
        /// The integer values are fixed explicitly and are grouped by use. The switches in
        /// Difference and DifferenceManagerUtils handle values 2 to 7, and treat 0 and 1 as doing
        /// nothing.
        /// </summary>
        public enum SynchronizeAction : int
        {
            // No action
            eNoAction = 0,
            /// <summary>
            /// Not handled by any shown switch, so it ends up in their default branches: false from
            /// ECO_Action, "No Action" as the verb, and empty direction and object text.
            /// </summary>
            eActionNotSupported = 1,

            // Used by extra objects
            eAddObjectToDocument = 2,
            eRemoveObjectFromDocument = 3,

            // Used by changed objects
            eChangeObjectInDocument1 = 4,
            eChangeObjectInDocument2 = 5,

            // Used by extra and changed members
            eAddMemberToObject = 6,
            eRemoveMemberFromObject = 7,
        }

        public static class Consts
        {
            /// <summary>
            /// Position i holds the label for the difference kind whose integer value is i, so
            /// entries must stay in enum order, and a new kind needs a new entry at the matching
            /// position. Position 0 and several others are empty strings, which display as blank.
            /// Some labels, such as "Extra Pins in Nets" and "Changed Pin Properties", appear at
            /// more than one position, so a label does not identify a single kind. An index past
            /// the end throws IndexOutOfRangeException.
            /// </summary>
            public static readonly string[] DifferenceKindDescriptions = {
                "",
                "Extra Components",
                "Extra Nets",
                "Extra Pins in Nets",
                "Extra Component Classes",
                "Extra Net Classes",
                "Extra Channel Classes",
                "Component Classes With Extra Members",
                "Net Classes With Extra Members",
                "Channel Classes With Extra Members",
                "Extra Rules",
                "Extra Room Definitions",
                "Object With Extra Parameters",
                "Different Designators",
                "Different Footprints",
                "Different Comments",
                "Different Types",
                "Changed Net Names",
                "Changed Component Class Name",
                "Changed Net Class Name",
                "Changed Channel Class Name",
                "Changed Room Definitions",
                "Changed Parameter Values",
                "Changed Parameter Types",
                "Changed Rule",
                "Different Design Item IDs",
                "Extra Schematic Objects",
                "Extra PCB Objects",
                "Changed Schematic Objects",
                "Changed PCB Objects",
                "Changed Pin Properties",
                "Extra Differential Pairs",
                "Different Differential Pair Positive Net Names",
                "Different Differential Pair Negative Net Names",
                "Different Descriptions",
                "Different Component Libraries",
                "Extra Structure Classes",
                "Structure Classes With Extra Members",
                "Changed Structure Class Name",
                "Changed Configurable Footprint",
                "Different Vault GUIDs",
                "Different Vault Item GUIDs",
                "Different Vault Revisions",
                "Changed Net Colors",
                "Different Pin Package Lenghts",
                "Extra Pins",
                "Different Component Parameters",
                "Extra Multi-board Schematic Modules",
                "Extra Functional Blocks",
                "Extra Multi-board Schematic Connectors",
                "Extra Multi-board Schematic Connections",
                "Changed Multi-board Schematic Module Properties",
                "Changed Multi-board Schematic Module File Name",
                "",
                "",
                "",
                "Extra Pins in Nets",
                "Changed Pin Net Name",
                "Swap Pins",
                "",
                "Extra Multi-board Physical Connections",
                "Changed Pin Properties",
                "Extra Differential Pair Classes",
                "Changed Differential Pair Class Name",
                "Differential Pair Classes With Extra Members",
                "Different Location",
                "Different System Component Parameters",
                "Different Pin Propagation Delay",
                "Changed Simulation Model",
                "Changed Clearances Matrix",
                "Extra xSignals",
                "Changed xSignal Name",
                "Extra xSignal Classes",
                "Changed xSignal Class Name",
                "Extra xNets",
                "Changed xNet Name",
                "Extra xNet Classes",
                "Changed xNet Class Name",
                "xSignal Classes With Extra Members",
                "xNets With Extra Members",
                "xNet Classes With Extra Members",
                "Changed Pin Functions",
                "Extra Reuse Block",
                "Reuse Block Dissolved",
                "Extra Constraint Manager Data",
                "Changed Constraint Manager Data",
                "Reuse Block Revision",
                "Extra No Connect",
                "Changed System Design Entry Definition",
                "Extra System Design Entry Definition",
                "Changed System Design Component Definition",
                "Extra System Design Component Definition",
                "Changed System Design Connection Definition",
                "Extra System Design Connection Definition",
                "Changed Component Design Item ID"
            };
        }
    }
}
