/*
 * Holds fixed lookup data for the workspace manager: the texts of the sheet numbering settings,
 * First/Last bounds for several host enums, and two tables indexed by TWorkspaceObjectId value,
 * one of display texts and one of image indices. GetObjectKindFromString walks the
 * TWorkspaceObjectId bounds and reads StringsForObjects at each kind's integer value, so the
 * bounds and the table must stay in step.
 */
using System;
using System.Collections.Generic;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Core
{
    public static class WMBasicTypes
    {
        /// <summary>
        /// The texts the annotation file (167's AnnotationManager) keeps the sheet numbering order
        /// and method under, indexed by the enums' values (this session's texts: no part held the
        /// originals).
        /// </summary>
        public static readonly string[] SheetNumberOrderStrings = { "Display", "DepthFirst", "BreadthFirst" };
        /// <summary>
        /// Indexed by the sheet numbering method's values, in the same way as the order texts.
        /// </summary>
        public static readonly string[] SheetNumberMethodStrings = { "Increase", "Decrease" };

        /// <summary>
        /// GetObjectKindFromString walks this pair with kind++ up to and including
        /// eIdDocumentConstraintManagerSCH. Every integer value from First through Last must
        /// therefore be a valid index into StringsForObjects.
        /// </summary>
        public const TWorkspaceObjectId TWorkspaceObjectIdFirst = TWorkspaceObjectIdConsts.First;
        public const TWorkspaceObjectId TWorkspaceObjectIdLast = TWorkspaceObjectId.eIdDocumentConstraintManagerSCH;
        public const TPCBClassMemberKind TPCBClassMemberKindFirst = TPCBClassMemberKind.eClassMemberKind_Net;
        public const TPCBClassMemberKind TPCBClassMemberKindLast = TPCBClassMemberKind.eClassMemberKind_Polygon;
        public const TSystemParameterKind FirstSystemParameter = TSystemParameterKind.eSystemParameter_CurrentTime;
        public const TSystemParameterKind LastSystemParameter = TSystemParameterKindConsts.Last;
        public const TDifferenceKind TDifferenceKindFirst = TDifferenceKindConsts.First;
        public const TDifferenceKind TDifferenceKindLast = TDifferenceKindConsts.Last;
        public const THighlightMethod THighlightMethodFirst = THighlightMethod.eHighlight_Filter;
        public const THighlightMethod THighlightMethodLast = THighlightMethod.eHighlight_ZoomCursor;

        /// <summary>
        /// Entry i is the text of the object kind whose integer value is i, so inserting or
        /// removing an entry shifts the text of every later kind. Some texts repeat: "Document" at
        /// 11 and 12, "Integrated Library" at 8 and 26, "Variant Manager" at 66 and 155. A lookup
        /// by text can therefore reach only one kind of each pair.
        /// </summary>
        public static readonly string[] StringsForObjects = {
        "Abstract Object",
        "Connective Item",
        "List of Connective Items",
        "PROJECTGROUP",
        "PCB Project",

        "FPGA Project",
        "Core Project",
        "Embedded Project",
        "Integrated Library",
        "Script Project",

        "Free Documents",
        "Document",
        "Document",
        "Schematic Sheet",
        "Schematic Library",

        "PCB Library",
        "Flattened Project",
        "EDIF Document",
        "VHDL Document",
        "Verilog Document",

        "Cylelor Netlist",
        "P-CAD Netlist",
        "PCB",
        "CUPL PLD File",
        "Mixed Sim Model File",

        "Mixed Sim Model File",
        "Integrated Library",
        "Constraint File",
        "Vendor Constraint File",
        "P-CAD PCB",

        "P-CAD Pattern Library",
        "Wave",
        "Logic Analyser",
        "Hardware Part Editor",
        "BOM",

        "Draftsman Template",
        "Net",
        "Bus",
        "Constraint",
        "ConstraintGroup",

        "Part",
        "Component",
        "Component Instance",
        "Model",
        "Parameter",

        "Sheet Symbol",
        "Text Frame",
        "Component Class",
        "Net Class",
        "Differential Pair",

        "Channel Class",
        "Rule",
        "Room",
        "Pin",
        "Sheet Entry",

        "Net Label",
        "Power Object",
        "Cross-Sheet Connector",
        "Port",
        "Difference",

        "Difference Manager",
        "Modification",
        "Change Manager",
        "Violation",
        "Violation List",

        "Component Mapping Manager",
        "Variant Manager",
        "VHDL Entity",
        "Configuration",
        "NetParameter",

        "Line",
        "Spatial Analyser",
        "Spatial Compile Mask",
        "Schematic Sheet Processor",
        "Schematic Library Processor",

        "PCB Library Processor",
        "EDIF Document Processor",
        "CUPL Document Processor",
        "Script Document Processor",
        "VHDL Document Processor",

        "Verific Database Processor",
        "Netlist File Processor",
        "P-PCAD Netlist File Processor",
        "Board Processor",
        "AdvSim Library Document Processor",

        "BOM Processor",
        "CamOutputDoc",
        "CamView",
        "CamJob",
        "Generated Page",

        "PrintView",
        "PrinterJob",
        "Printer",
        "Signal Manager",
        "Signal",

        "Signal Node",
        "Signal Link",
        "Sub-Net",
        "Entity Port",
        "Instance Port",

        "Instance",
        "Object",
        "Object",
        "Object",
        "PCBInstance",

        "Connector",
        "Connection",
        "ConnectorMap",
        "Memory Configuration",
        "ToolChain",

        "OpenBus System Document",
        "Harness Definitions File",
        "Harness Definition",
        "PlugIn",
        "Simulation Data File",

        "C File",
        "H File",
        "Code Symbol",
        "Spatial Blanket",
        "Structure Class",

        "Melnotro Library",
        "PCB Configuration",
        "FPGA Configuration",
        "Embeded Configuration",
        "Port Timing Source",

        "Finite State Machine Document",
        "FSM State",
        "FSM Transition",
        "Code Routine",
        "Code Memory",

        "Pad Via Library",
        "Multi-board Design Project",
        "Harness Project",
        "Multi-board Assembly",
        "Multi-board Schematic",

        "Multi-board Schematic Module",
        "Multi-board Schematic Functional Block",
        "Multi-board Schematic Connector",
        "Multi-board Schematic Harness",
        "MBA Embedded Document",

        "Multi-board Schematic Connection",
        "Multi-board Schematic Physical Connection",
        "Differential Pair Class",
        "PCB Layer Stack",
        "Constraint manager",

        "Harness Entry",
        "Harness Connector",
        "VirtualBOM",
        "Reuse Blocks",
        "Reuse Block",

        "Reuse Component",
        "Note",
        "Harness Project",
        "Harness Wiring Diagram",
        "Harness Layout Drawing",

        "Variant Manager",
        "Harness Library",
        "Splice",
        "Tap",
        "No Connect",

        "Cable",
        "Twist",
        "Shield",
        "Connection Point",
        "Covering",

        "Layout Label",
        "Constraint manager",
        "Clearances Matrix",
        "Clearances Matrix Rule",
        "xSignal",

        "xSignal Class",
        "Clearances Matrix Scope",
        "Wire Break",
        "Harness Configuration",
        "xNet",

        "xNet Class",
        "Electronics System Design Document",
        "Function",
        "Interface",
        "Schematic Constraints",

        "Constraint Manager",
        "Constraint Manager",
        "Reuse Net",
        "Constraint Manager Data"
    };

        /// <summary>
        /// Holds as many entries as StringsForObjects, 184 each. Entry 0 is 4, at the same position
        /// as "Abstract Object", and many positions share index 62.
        /// </summary>
        public static readonly int[] ImageIndicesForObjects = {
            4, 4, 6, 54, 62,
            62, 62, 62, 62, 62,
            6, 62, 62, 62, 62,
            62, 115, 62, 62, 62,
            62, 62, 62, 62, 62,

            62, 62, 62, 62, 62,
            62, 62, 62, 62, 62,
            333, 1, 21, 24, 24,
            2, 20, 20, 8, 24,
            13, 18, 7, 7, 337,

            7, 2, 3, 19, 14,
            22, 16, 91, 17, 4,
            8, 4, 9, 4, 6,
            8, 8, 8, 121, 24,
            1, 15, 3, 15, 15,

            15, 15, 63, 65, 15,
            15, 15, 15, 15, 15,
            15, 33, 61, 262, 33,
            61, 67, 49, 15, 1,
            1, 1, 1, 17, 19,

            20, 4, 4, 4, 1,
            1, 1, 1, 24, 24,
            62, 147, 147, 1, 25,
            62, 62, 155, 3, 7,
            62, 121, 121, 121, 17,

            62, 2, 1, 155, 155,
            62, 62, 62, 62, 62,
            316, 13, 14, 322, 52,
            14, 1, 7, 332, 62,
            148, 149, 62, 20, 20,

            20, 136, 62, 62, 62,
            62, 62, 388, 387, 398,
            386, 391, 389, 396, 4,
            397, 62, 393, 2, 394,
            395, 4, 91, 121, 401,

            402, 62, 4, 4, 405,
            403, 405, 1, 406
        };
    }
}
