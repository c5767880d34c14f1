/*
 * Holds the workspace layer's shared constants: document-kind and file-extension strings, display
 * labels for framework enum values, and fixed sets of enum values used for membership tests. There
 * are no methods here; every member is a const, a static readonly array, or a read-only map from
 * an enum value to a label, a group or another enum. The const values are compiled into each
 * caller. The readonly maps and arrays are built once, in declaration order, by the type
 * initializer the first time any of them is touched. The difference maps chain together:
 * cDifferenceGroups sends a difference kind to a group whose label comes from
 * cDifferenceGroupStrings, and DifferenceToModificationMap sends the same kind to the modification
 * it stands for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Interfaces;

namespace RT_Workspace
{
    /// <summary>
    /// Consts is an ordinary, non-static class that has only static members. Nothing stops a caller
    /// from writing new Consts(), but such an instance carries no state, and every member is
    /// reached through the type name. Declaring the class static would turn any such instantiation
    /// into a compile error, so look for one among the callers before making that change.
    /// </summary>
    public  class Consts
    {
            /// <summary>
            /// The kinds of a schematic external object (IDMObjectHelper.ExternalObject_Kind) that the
            /// workspace manager's comparators (165) tell apart: a part and a library symbol.
            /// </summary>
            public static class eExternalObject
            {
                /// <summary>
                /// Part and Symbol are plain int constants, not enum members, so they compare
                /// directly with an int kind value. A kind other than 0 or 1 matches neither
                /// constant.
                /// </summary>
                public const int Part = 0;
                public const int Symbol = 1;
            }

            /// <summary>
            /// Each cDocKind_ string is the exact text of a document kind, casing included.
            /// Changing a value changes every comparison made against it. Because these are const,
            /// another assembly picks up the new text only when it is rebuilt. Casing varies from
            /// entry to entry (AGUIDesign, ASM, CmpLib), so copy a value exactly as it stands
            /// rather than normalizing it.
            /// </summary>
            public const string cDocKind_AGUIDesign = "AGUIDesign";
            public const string cDocKind_MelnotroLib = "MelnotroLib";
            public const string cDocKind_Annotation = "Annotation";
            public const string cDocKind_Asm = "ASM";
            public const string cDocKind_BOM = "BOM";
            /// <summary>
            /// BOM and VirtualBOM are two separate kinds. An equality test on "BOM" rejects
            /// "VirtualBOM", while EndsWith("BOM") or Contains("BOM") accepts both. The kind of
            /// test chosen therefore decides whether the virtual form is included.
            /// </summary>
            public const string cDocKind_VirtualBOM = "VirtualBOM";
            /// <summary>
            /// Unlike its neighbours, this kind is a char, not a string. It cannot be passed where
            /// a string kind is expected without a conversion, and it compares only against single
            /// characters; cDocKind_H has the same form.
            /// </summary>
            public const char cDocKind_C = 'C';
            public const string cDocKind_Camtastic = "CAMTASTIC";
            public const string cDocKind_Ckt = "CKT";
            /// <summary>
            /// CmpLib, the later CMPT template kind and the CmpSync kind all begin with Cmp or CMP,
            /// in different casing and at different lengths. Only an exact comparison keeps the
            /// three apart.
            /// </summary>
            public const string cDocKind_CmpLib = "CmpLib";
            public const string cDocKind_ReuseBlock = "ReuseBlock";
            /// <summary>
            /// SCHSnippet and PCBSnippet share the same mixed-case Snippet ending. A test on that
            /// ending catches both kinds; an equality test catches one.
            /// </summary>
            public const string cDocKind_SchSnippet = "SCHSnippet";
            public const string cDocKind_PcbSnippet = "PCBSnippet";
            public const string cDocKind_CmpTemplate = "CMPT";
            /// <summary>
            /// CONSTRAINT, CONSTRAINTS and CONSTRAINTSXML differ only in their endings. A
            /// StartsWith("CONSTRAINT") test matches all three, so only an equality test tells them
            /// apart.
            /// </summary>
            public const string cDocKind_Constraint = "CONSTRAINT";
            public const string cDocKind_Constraints = "CONSTRAINTS";
            public const string cDocKind_ConstraintsXml = "CONSTRAINTSXML";
            /// <summary>
            /// COREPROJECT is one of several project kinds whose values end in PROJECT:
            /// EMBEDDEDPROJECT, FPGAPROJECT, FREEDOCSPROJECT, PCBPROJECT, CSPCBPROJECT,
            /// SCRIPTPROJECT and MANAGEDPROJECT. A case-sensitive EndsWith("PROJECT") picks up
            /// every one of these but not HarnessProject, whose casing differs.
            /// </summary>
            public const string cDocKind_CoreProject = "COREPROJECT";
            /// <summary>
            /// CPP is a string while cDocKind_C is a char, so the two C-language kinds are not of
            /// the same type. A switch on a string kind can use "CPP" as a case label but cannot
            /// use the char constant.
            /// </summary>
            public const string cDocKind_Cpp = "CPP";
            public const string cDocKind_CSV = "CSV";
            public const string cDocKind_Cupl = "CUPL";
            /// <summary>
            /// DATABASELIB appears whole inside cDocKind_SVNDatabaseLib's SVNDATABASELIB, and
            /// DATABASELINK shares its first ten letters. Substring and prefix tests can confuse
            /// these three kinds; equality cannot.
            /// </summary>
            public const string cDocKind_DatabaseLib = "DATABASELIB";
            public const string cDocKind_DatabaseLink = "DATABASELINK";
            public const string cDocKind_DataClass = "DataClass";
            /// <summary>
            /// DefaultPcb is a prefix of DefaultPcbLib, so a StartsWith test on the first also
            /// accepts the second.
            /// </summary>
            public const string cDocKind_DefaultPcb = "DefaultPcb";
            public const string cDocKind_DefaultPcbLib = "DefaultPcbLib";
            public const string cDocKind_DeviceClass = "DeviceClass";
            public const string cDocKind_Disassembly = "DISASSEMBLY";
            public const string cDocKind_Edif = "EDIF";
            /// <summary>
            /// The EDITSCRIPT kinds form a family of seventeen values sharing one prefix. The
            /// family is the bare EDITSCRIPT, then a language tag (BAS, DS, JS, TCL, VBS) or
            /// INCLUDE or INSTRUMENT, and, for DS, JS and VBS, the further endings DATAMODULE, FORM
            /// and UNIT. A StartsWith("EDITSCRIPT") test takes in all seventeen.
            /// </summary>
            public const string cDocKind_EditScript = "EDITSCRIPT";
            /// <summary>
            /// The name ends in Unit, but the value is just EDITSCRIPTBAS; EditScriptTclUnit is the
            /// same, with the value EDITSCRIPTTCL. The DS, JS and VBS unit kinds do carry UNIT in
            /// their values.
            /// </summary>
            public const string cDocKind_EditScriptBasUnit = "EDITSCRIPTBAS";
            /// <summary>
            /// EDITSCRIPTDS is the prefix of the three DS kinds that follow, and EDITSCRIPTJS and
            /// EDITSCRIPTVBS do the same for their own groups. Code that wants only the bare
            /// language kind must compare for equality.
            /// </summary>
            public const string cDocKind_EditScriptDS = "EDITSCRIPTDS";
            public const string cDocKind_EditScriptDSDataModule = "EDITSCRIPTDSDATAMODULE";
            public const string cDocKind_EditScriptDSForm = "EDITSCRIPTDSFORM";
            public const string cDocKind_EditScriptDSUnit = "EDITSCRIPTDSUNIT";
            public const string cDocKind_EditScriptInclude = "EDITSCRIPTINCLUDE";
            public const string cDocKind_EditScriptInstrument = "EDITSCRIPTINSTRUMENT";
            public const string cDocKind_EditScriptJS = "EDITSCRIPTJS";
            public const string cDocKind_EditScriptJSDataModule = "EDITSCRIPTJSDATAMODULE";
            public const string cDocKind_EditScriptJSForm = "EDITSCRIPTJSFORM";
            public const string cDocKind_EditScriptJSUnit = "EDITSCRIPTJSUNIT";
            public const string cDocKind_EditScriptTclUnit = "EDITSCRIPTTCL";
            public const string cDocKind_EditScriptVBS = "EDITSCRIPTVBS";
            public const string cDocKind_EditScriptVBSDataModule = "EDITSCRIPTVBSDATAMODULE";
            public const string cDocKind_EditScriptVBSForm = "EDITSCRIPTVBSFORM";
            public const string cDocKind_EditScriptVBSUnit = "EDITSCRIPTVBSUNIT";
            /// <summary>
            /// EMBEDDEDPROJECT is upper case, while EmbeddedStack on the next line is mixed case. A
            /// case-sensitive comparison against "EMBEDDEDSTACK" would not match it.
            /// </summary>
            public const string cDocKind_EmbeddedProject = "EMBEDDEDPROJECT";
            public const string cDocKind_EmbeddedStack = "EmbeddedStack";
            public const string cDocKind_EPM_Test = "EPM_Test";
            public const string cDocKind_FavLink = "FAVLINK";
            /// <summary>
            /// FPGAFLOW, FPGAPROJECT and FPGAWORKSPACE share the FPGA prefix. FPGAWORKSPACE is a
            /// different value from cDocKind_Workspace, which holds PROJECTGROUP.
            /// </summary>
            public const string cDocKind_Fpgaflow = "FPGAFLOW";
            public const string cDocKind_FpgaProject = "FPGAPROJECT";
            public const string cDocKind_FpgaWorkspace = "FPGAWORKSPACE";
            public const string cDocKind_FreeDocsProject = "FREEDOCSPROJECT";
            public const string cDocKind_FSM = "FSM";
            /// <summary>
            /// A string kind cannot be compared with this char directly. Either turn the char into
            /// text (cDocKind_H.ToString() gives "H") or take the string's single character out
            /// first.
            /// </summary>
            public const char cDocKind_H = 'H';
            /// <summary>
            /// The value is the short HARNESS, not the HarnessDefinition of the name. The other
            /// harness kinds further down (HarnessProject, HarnessDesign, HarnessLibrary, and the
            /// drawings and templates) are mixed case and longer, so none of them equals this one
            /// under an ordinal comparison.
            /// </summary>
            public const string cDocKind_HarnessDefinition = "HARNESS";
            /// <summary>
            /// HTML is a prefix of HTMLHELP, so a StartsWith("HTML") test accepts the help kind
            /// too.
            /// </summary>
            public const string cDocKind_Html = "HTML";
            public const string cDocKind_HtmlHelp = "HTMLHELP";
            public const string cDocKind_HWPart = "HWPart";
            /// <summary>
            /// INTEGRATEDLIBRARY and INTLIBRARY are distinct values, and neither is a prefix of the
            /// other; they part after INT. A check that should accept both has to name both.
            /// </summary>
            public const string cDocKind_IntegratedLibrary = "INTEGRATEDLIBRARY";
            public const string cDocKind_IntLibrary = "INTLIBRARY";
            /// <summary>
            /// LogicAnalyser is a prefix of LogicAnalyserAnalog, so only equality separates the
            /// plain analyser kind from its analog form.
            /// </summary>
            public const string cDocKind_LogicAnalyser = "LogicAnalyser";
            public const string cDocKind_LogicAnalyserAnalog = "LogicAnalyserAnalog";
            public const string cDocKind_MDB = "MDB";
            public const string cDocKind_Mdl = "MDL";
            public const string cDocKind_Nsx = "NSX";
            public const string cDocKind_OpenBus = "OPENBUS";
            public const string cDocKind_OpenBusComp = "OPENBUSCOMP";
            /// <summary>
            /// OUTPUTJOB begins with OUTPUT, the text of cGenericCapability_Outputer, so a
            /// StartsWith test on that capability string would also accept this kind.
            /// </summary>
            public const string cDocKind_OutputJob = "OUTPUTJOB";
            public const string cDocKind_PartChoiceList = "PartChoiceList";
            public const string cDocKind_PCADLIB = "PCADLIB";
            public const string cDocKind_PCADPCB = "PCADPCB";
            public const string cDocKind_MBA = "MultiBoardAssembly";
            public const string cDocKind_MBS = "MultiBoardSchematic";
            /// <summary>
            /// PCB is also the value of cDocumentType_PCB. Because the strings are equal, a
            /// comparison cannot tell which of the two constants produced a given value.
            /// </summary>
            public const string cDocKind_Pcb = "PCB";
            /// <summary>
            /// CMPCB and CSPCB end in PCB, and Pcb3DR, PcbDrawing, PCB3DLIB and PCBLIB begin with
            /// Pcb or PCB in one casing or another. A case-insensitive Contains("PCB") pulls all of
            /// these in together with cDocKind_Pcb.
            /// </summary>
            public const string cDocKind_CMPCB = "CMPCB";
            public const string cDocKind_Pcb3DR = "Pcb3DR";
            public const string cDocKind_CSPCB = "CSPCB";
            /// <summary>
            /// PcbDrawing is also the value of cDocKind_DraftsmanTemplate further down. The two
            /// names give one string, so an equality test against either accepts the same
            /// documents.
            /// </summary>
            public const string cDocKind_PcbDrawing = "PcbDrawing";
            public const string cDocKind_Pcb3DLib = "PCB3DLIB";
            public const string cDocKind_PcbLib = "PCBLIB";
            public const string cDocKind_PvLib = "PVLIB";
            /// <summary>
            /// The kind text is SystemDesign, but the matching file extension,
            /// cDocExtensionWithDot_SystemDesign, is .PrjMbd. Neither can be derived from the other
            /// by string operations.
            /// </summary>
            public const string cDocKind_SystemDesign = "SystemDesign";
            public const string cDocKind_HarnessProject = "HarnessProject";
            /// <summary>
            /// PCBPROJECT is the prefix of PCBPROJECTSTRUCTURE and PCBPROJECTVARIANTS, and
            /// CSPCBPROJECT contains it. Only equality keeps these four project kinds apart.
            /// </summary>
            public const string cDocKind_PcbProject = "PCBPROJECT";
            public const string cDocKind_PcbProjectStructure = "PCBPROJECTSTRUCTURE";
            public const string cDocKind_PcbProjectVariants = "PCBPROJECTVARIANTS";
            public const string cDocKind_CSPcbProject = "CSPCBPROJECT";														
            /// <summary>
            /// PCBReleaseView and ProjectReleaseView share the ReleaseView ending. RELEASEDITEM and
            /// Releases are two more release values with yet another casing, so each has to be
            /// matched exactly as written.
            /// </summary>
            public const string cDocKind_PCBReleaseView = "PCBReleaseView";
            public const string cDocKind_PDF = "PDF";
            public const string cDocKind_PickATask = "PICKATASK";
            public const string cDocKind_Profiler = "PROFILER";
            public const string cDocKind_ProjectReleaseView = "ProjectReleaseView";
            /// <summary>
            /// PROJECTGROUP is also the value of cDocKind_Workspace, so the two names stand for one
            /// kind, and a check against either matches the same documents.
            /// </summary>
            public const string cDocKind_ProjectGroup = "PROJECTGROUP";
            public const string cDocKind_CylelorNetlist = "PROTELNETLIST";
            /// <summary>
            /// RELEASEDITEM and Releases differ in length and casing, and neither is a prefix of
            /// the other under an ordinal comparison.
            /// </summary>
            public const string cDocKind_ReleasedItem = "RELEASEDITEM";
            public const string cDocKind_Releases = "Releases";
            public const string cDocKind_RevisionScheme = "RevisionScheme";
            public const string cDocKind_RTF = "RTF";
            /// <summary>
            /// SdDoc is mixed case and shares no text with the ESD kind or the .EsdDoc extension.
            /// An EndsWith("Doc") test would also match LsmDoc, LsmPcbDoc and CmPcbDoc.
            /// </summary>
            public const string cDocKind_SD = "SdDoc";
            /// <summary>
            /// SCH is the prefix of SCHLIB, SCHDOT and SCHSnippet, and CSSch holds it in a
            /// different casing. cDocumentType_Schematic is the word Schematic, so the schematic
            /// kind and the schematic document type never compare equal.
            /// </summary>
            public const string cDocKind_Sch = "SCH";
            public const string cDocKind_CSSch = "CSSch";
            public const string cDocKind_Schlib = "SCHLIB";
            public const string cDocKind_SchTemplate = "SCHDOT";
            public const string cDocKind_ScriptProject = "SCRIPTPROJECT";
            /// <summary>
            /// SIMDATA, SimModel, SimCfg and SiModel sit together. SimModel and SiModel differ by a
            /// single letter, so mistyping one as the other still compiles and then matches the
            /// wrong kind.
            /// </summary>
            public const string cDocKind_Simdata = "SIMDATA";
            public const string cDocKind_SimModel = "SimModel";
            public const string cDocKind_SimCfg = "SimCfg";
            public const string cDocKind_SiModel = "SiModel";
            public const string cDocKind_SIPinModelLibrary = "SIPINMODELLIBRARY";
            public const string cDocKind_Situs = "SITUS";
            public const string cDocKind_SpecctraDSN = "Specctra_DSN";
            public const string cDocKind_SVNDatabaseLib = "SVNDATABASELIB";
            public const string cDocKind_Targets = "TARGETS";
            public const string cDocKind_Text = "TEXT";
            public const string cDocKind_ManagedProject = "MANAGEDPROJECT";
            /// <summary>
            /// VENDORCONSTRAINT ends with CONSTRAINT, so EndsWith("CONSTRAINT") also takes
            /// cDocKind_Constraint. Contains("CONSTRAINT") takes those two as well as the
            /// CONSTRAINTS and CONSTRAINTSXML kinds.
            /// </summary>
            public const string cDocKind_VendorConstraint = "VENDORCONSTRAINT";
            /// <summary>
            /// VERILOG, VERLIB and VERTST share VER. VHDL, VHDLIB, VHDLSIM and VHDTST share VHD,
            /// and VHDL is a prefix of VHDLIB and VHDLSIM but not of VHDTST. Only equality
            /// separates the members of each group.
            /// </summary>
            public const string cDocKind_Verilog = "VERILOG";
            public const string cDocKind_VerLib = "VERLIB";
            public const string cDocKind_VerTst = "VERTST";
            public const string cDocKind_Vhdl = "VHDL";
            public const string cDocKind_VhdLib = "VHDLIB";
            public const string cDocKind_VhdlSim = "VHDLSIM";
            public const string cDocKind_VhdTst = "VHDTST";
            public const string cDocKind_VQM = "VQM";
            /// <summary>
            /// WAVE is a prefix of WAVESIM. Like VHDL and VHDLSIM, the two wave kinds need equality
            /// tests to be told apart.
            /// </summary>
            public const string cDocKind_Wave = "WAVE";
            public const string cDocKind_WaveSim = "WAVESIM";
            /// <summary>
            /// XML is a document kind. It is separate from the file name
            /// cSchConstraintManagerFileName and from CONSTRAINTSXML, which ends in the same three
            /// letters.
            /// </summary>
            public const string cDocKind_Xml = "XML";
            public const string cDocKind_LayerStackupDoc = "MelnotroLayerStackup";
            /// <summary>
            /// The value repeats cDocKind_PcbDrawing's PcbDrawing. The document and sheet template
            /// kinds on the next two lines each have a value of their own.
            /// </summary>
            public const string cDocKind_DraftsmanTemplate = "PcbDrawing";
            public const string cDocKind_DraftsmanDocumentTemplate = "DraftsmanDocumentTemplate";
            public const string cDocKind_DraftsmanSheetTemplate = "DraftsmanSheetTemplate";
            public const string cDocKind_LibraryMigrator = "LibraryMigrator";
            /// <summary>
            /// CmpSync and PrtSync are two separate kinds with a common Sync ending. An
            /// EndsWith("Sync") test accepts both.
            /// </summary>
            public const string cDocKind_ComponentSync = "CmpSync";
            public const string cDocKind_PartSync = "PrtSync";
            public const string cDocKind_Datasheet = "DATASHEET";
            public const string cDocKind_PinInfo = "PinInfo";
            /// <summary>
            /// LsmDoc is a prefix of LsmDocX, and LsmPcbDoc differs from both. The earlier
            /// cDocKind_LayerStackupDoc shares none of this text, so a check for layer-stack
            /// documents must list every value it accepts.
            /// </summary>
            public const string cDocKind_PcbLayerStack = "LsmPcbDoc";
            public const string cDocKind_LayerStack = "LsmDoc";
            public const string cDocKind_LayerStackX = "LsmDocX";
            /// <summary>
            /// CstrPCB and CstrSCH share the Cstr prefix and end in the upper-case PCB and SCH of
            /// cDocKind_Pcb and cDocKind_Sch. EndsWith("PCB") therefore takes in CstrPCB as well as
            /// CMPCB and CSPCB, while CmPcbDoc ends in Doc and escapes that test.
            /// </summary>
            public const string cDocKind_ConstraintManager = "CmPcbDoc";
            public const string cDocKind_ConstraintManagerPCB = "CstrPCB";
            public const string cDocKind_ConstraintManagerSCH = "CstrSCH";
            public const string cDocKind_Engagement = "Engagement";
            public const string cDocKind_ProjectHistory = "ProjectHistory";
            public const string cDocKind_PDNA = "PDNA3";
            public const string cDocKind_VariantManager = "VariantManager";
            /// <summary>
            /// HarnessDesign through HarnessLayoutDrawingTemplate share the Harness prefix with
            /// HarnessProject. HarnessWiringDiagram is a prefix of HarnessWiringDiagramTemplate,
            /// and HarnessLayoutDrawing of HarnessLayoutDrawingTemplate, so StartsWith cannot
            /// separate a drawing kind from its template kind.
            /// </summary>
            public const string cDocKind_HarnessDesign = "HarnessDesign";
            public const string cDocKind_HarnessWiringDiagram = "HarnessWiringDiagram";
            public const string cDocKind_HarnessLayoutDrawing = "HarnessLayoutDrawing";
            public const string cDocKind_HarnessLibrary = "HarnessLibrary";
            public const string cDocKind_HarnessDrawing = "HarnessDrawing";
            /// <summary>
            /// MultiBoardDrawing shares the MultiBoard prefix with the values of cDocKind_MBA and
            /// cDocKind_MBS.
            /// </summary>
            public const string cDocKind_MultiBoardDrawing = "MultiBoardDrawing";
            public const string cDocKind_HarnessWiringDiagramTemplate = "HarnessWiringDiagramTemplate";
            public const string cDocKind_HarnessLayoutDrawingTemplate = "HarnessLayoutDrawingTemplate";
            /// <summary>
            /// The kind is ESD, while the extension for the same documents is .EsdDoc, in a
            /// different case. Compare kinds with this constant and extensions with
            /// cDocExtensionWithDot_ESD.
            /// </summary>
            public const string cDocKind_ElectronicsSystemDesign = "ESD";
            public const string cDocKind_SchConstraintsData = "SchConstraintsData";
            /// <summary>
            /// SDM also opens the value of cParamName_SdmRefDesignator, SDM_Ref_Designator, so a
            /// StartsWith("SDM") test would match that parameter name as well.
            /// </summary>
            public const string cDocKind_SystemDataModel = "SDM";
            public const string cDocKind_Solution = "Solution";
            public const string cDocKind_ImpoterFile = "ImporterFile";
            /// <summary>
            /// The kinds from here up to the extension constants name files in outside formats.
            /// Most join a format tag and a file role with an underscore, and the first three give
            /// one format's PCB, DRA and PcbLib roles.
            /// </summary>
            public const string cDocKind_Allegro_PCB = "Allegro_PCB";
            public const string cDocKind_Allegro_DRA = "Allegro_DRA";
            public const string cDocKind_Allegro_LIB = "Allegro_PcbLib";
            public const string cDocKind_CADSTAR_File = "CADSTAR_File";
            public const string cDocKind_CIRCUITMAKER2000_CKT = "CM2000_CKT";
            public const string cDocKind_CIRCUITMAKER2000_DEVLIB = "CM2000_DEVLIB";
            public const string cDocKind_CIRCUITMAKER2000_LIB = "CM2000_LIB";
            /// <summary>
            /// DDB is the only value in this run of outside-format kinds without an underscore.
            /// </summary>
            public const string cDocKind_DDB = "DDB";
            public const string cDocKind_DxDesigner_SCH = "DxDesigner_SCH";
            public const string cDocKind_DxDesigner_SCHLib = "DxDesigner_SCHLIB";
            /// <summary>
            /// Five of these kinds end in _File, one for each of five formats. EndsWith("_File")
            /// collects exactly those five and none of the kinds tagged with a specific role.
            /// </summary>
            public const string cDocKind_Expedition_File = "Expedition_File";
            public const string cDocKind_OLD_PCAD_LIB = "OLD_PCAD_LIB";
            /// <summary>
            /// Five kinds share one format tag, one per file role (_CIS, _DSN, _LLB, _MAX, _OLB),
            /// in alphabetical order of role.
            /// </summary>
            public const string cDocKind_DRATATIA7_CIS = "DRATATIA7_CIS";
            public const string cDocKind_DRATATIA7_DSN = "DRATATIA7_DSN";
            public const string cDocKind_DRATATIA7_LLB = "DRATATIA7_LLB";
            public const string cDocKind_DRATATIA7_MAX = "DRATATIA7_MAX";
            public const string cDocKind_DRATATIA7_OLB = "DRATATIA7_OLB";
            /// <summary>
            /// The five kinds that begin here share one tag. Its _PCB form is a prefix of its
            /// _PCBLib form, so StartsWith cannot tell them apart.
            /// </summary>
            public const string cDocKind_PADS_CAELib = "PADS_CAELib";
            public const string cDocKind_PADS_Logic = "PADS_Logic";
            public const string cDocKind_PADS_PartLib = "PADS_PartLib";
            public const string cDocKind_PADS_PCB = "PADS_PCB";
            public const string cDocKind_PADS_PCBLib = "PADS_PCBLib";
            /// <summary>
            /// Six kinds share one tag ending in 16_. Two of them put BIN_ before PCB or SCH, so
            /// the plain and BIN_ forms of PCB are distinct values that a Contains("PCB") test
            /// would both accept.
            /// </summary>
            public const string cDocKind_PCAD16_BIN_PCB = "PCAD16_BIN_PCB";
            public const string cDocKind_PCAD16_BIN_SCH = "PCAD16_BIN_SCH";
            public const string cDocKind_PCAD16_LIA = "PCAD16_LIA";
            public const string cDocKind_PCAD16_NETLIST = "PCAD16_NETLIST";
            public const string cDocKind_PCAD16_PCB = "PCAD16_PCB";
            public const string cDocKind_PCAD16_SCH = "PCAD16_SCH";
            public const string cDocKind_EAGLE_File = "EAGLE_File";
            public const string cDocKind_Mentor_DX_File = "Mentor_DX_File";
            public const string cDocKind_KICAD_File = "KICAD_File";
            /// <summary>
            /// These extensions have no dot. cDocExtension_Sch and cDocExtension_Pcb are the same
            /// text as cDocExtensionWithDot_Schematic and cDocExtensionWithDot_PCB minus the
            /// leading period: "." + cDocExtension_Sch gives ".SchDoc". Changing one form without
            /// the other breaks that equality.
            /// </summary>
            public const string cDocExtension_Sch = "SchDoc";
            public const string cDocExtension_Pcb = "PcbDoc";
            /// <summary>
            /// The WithDot forms include the leading period, which is the form
            /// System.IO.Path.GetExtension returns. For "Top.SchDoc" it gives ".SchDoc", so the
            /// result compares directly with this constant; casing still matters unless the
            /// comparison ignores case.
            /// </summary>
            public const string cDocExtensionWithDot_Schematic = ".SchDoc";
            /// <summary>
            /// .Annotation is "." plus cDocKind_Annotation's text. It is the only dotted extension
            /// here that matches its kind letter for letter; the others (.SchDoc against SCH,
            /// .PcbDoc against PCB, .EsdDoc against ESD) do not.
            /// </summary>
            public const string cDocExtensionWithDot_Annotation = ".Annotation";
            public const string cDocExtensionWithDot_PCB = ".PcbDoc";
            /// <summary>
            /// .EsdDoc pairs with the ESD kind in meaning only; as text, the kind is neither its
            /// prefix nor its suffix, even ignoring case.
            /// </summary>
            public const string cDocExtensionWithDot_ESD = ".EsdDoc";
            public const string cDocExtensionWithDot_SystemDesign = ".PrjMbd";
            /// <summary>
            /// .PrjPcb, .PrjHar and .PrjMbd all begin with .Prj, so a StartsWith(".Prj") test on an
            /// extension accepts board, harness and system-design projects alike.
            /// </summary>
            public const string cDocExtensionWithDot_ProjectPcb = ".PrjPcb";
            public const string cDocExtensionWithDot_ProjectHarness = ".PrjHar";
            /// <summary>
            /// NGC is a plain kind string like the other cDocKind_ values, with no period, even
            /// though it follows the extensions.
            /// </summary>
            public const string cDocKind_NGC = "NGC";

            /// <summary>
            /// Object-kind strings are phrases with spaces. "PCB Project" does not equal
            /// cDocKind_PcbProject's PCBPROJECT, so a kind and an object-kind string cannot be
            /// swapped for one another.
            /// </summary>
            public const string cObjectKindString_BoardProject = "PCB Project";
            /// <summary>
            /// Free Documents is the object-kind phrase; the matching kind,
            /// cDocKind_FreeDocsProject, is FREEDOCSPROJECT.
            /// </summary>
            public const string cObjectKindString_FreeDocumentsProject = "Free Documents";

            /// <summary>
            /// Two default configuration names exist. "Default - All Constraints" and the shorter
            /// "Default" of cDefaultConfigurationNameEmbedded are distinct, but
            /// StartsWith("Default") would match both.
            /// </summary>
            public const string cDefaultConfigurationName = "Default - All Constraints";
            public const string cDefaultConfigurationNameEmbedded = "Default";
            /// <summary>
            /// Debug and Release are configuration names. The same "Release" text is also
            /// cRevisionType_Release, so equal strings reach callers through two unrelated
            /// constants.
            /// </summary>
            public const string cConfigurationName_Debug = "Debug";
            public const string cConfigurationName_Release = "Release";

            /// <summary>
            /// cDocKind_Workspace and cDocKind_ProjectGroup share one value. A switch on a string
            /// kind therefore cannot use both as case labels, because the compiler rejects two case
            /// labels with the same constant.
            /// </summary>
            public const string cDocKind_Workspace = "PROJECTGROUP";
            /// <summary>
            /// UNKNOWN is a kind placeholder, separate from cDocSubKind_Undefined's
            /// UNDEF_DOCSUBKIND. Testing a subkind against UNKNOWN never matches.
            /// </summary>
            public const string cDocKind_Unknown = "UNKNOWN";
            /// <summary>
            /// The document type PCB equals cDocKind_Pcb, so for boards a document type and a kind
            /// can compare equal. For schematics they cannot, since Schematic is compared against
            /// SCH.
            /// </summary>
            public const string cDocumentType_PCB = "PCB";
            public const string cDocumentType_Schematic = "Schematic";
            /// <summary>
            /// Subkind values are upper case with underscores. CAM_TEXT and ODB_TEXT share the
            /// _TEXT ending, and CAM_TEXT shares CAM_ with the third subkind.
            /// </summary>
            public const string cDocSubKind_Undefined = "UNDEF_DOCSUBKIND";
            public const string cDocSubKind_CAMTEXT = "CAM_TEXT";
            public const string cDocSubKind_ODBTEXT = "ODB_TEXT";
            public const string cDocSubKind_CAM = "CAM_CAMTASTIC";
            /// <summary>
            /// Structure is written without a leading period, in the style of cDocExtension_Sch
            /// rather than the WithDot constants. It matches Path.GetExtension output only once a
            /// '.' is put in front of it.
            /// </summary>
            public const string cStructureFileExtension = "Structure";
            /// <summary>
            /// This is a whole file name with its extension, not a kind. Matching it against a path
            /// takes the path's name part: Path.GetFileName(@"Sub\Constraints.xml") gives
            /// "Constraints.xml".
            /// </summary>
            public const string cSchConstraintManagerFileName = "Constraints.xml";

            /// <summary>
            /// The ReadOnlyDictionary wraps a Dictionary that is built inline and referenced
            /// nowhere else, so the entries cannot change after the type initializer runs. Looking
            /// up a state missing from the map with the indexer throws KeyNotFoundException;
            /// TryGetValue returns false instead.
            /// </summary>
            public static readonly IReadOnlyDictionary<TFlowState, string> cFlowStateStrings =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TFlowState, string>(new Dictionary
                    <TFlowState, string>
                {
                    {TFlowState.eState_UpToDate, "Up to Date"},
                    {TFlowState.eState_OutOfDate, "Out of Date"},
                    {TFlowState.eState_Failed, "Errors occurred"},
                    {TFlowState.eState_Missing, "File is Missing"},
                    {TFlowState.eState_Running, "Running"},
                    {TFlowState.eState_None, ""}
                });


            /// <summary>
            /// The labels differ from the member names: eSystemParameter_SheetCount gives
            /// "SheetTotal", eSystemParameter_DocNum gives "DocumentNumber", and
            /// eSystemParameter_UserDefined gives "User defined", with a space. Each key may appear
            /// only once. A second entry with an existing key makes Dictionary.Add throw
            /// ArgumentException while the type initializer runs, and from then on any use of
            /// Consts fails with TypeInitializationException.
            /// </summary>
            public static readonly IReadOnlyDictionary<TSystemParameterKind, string> cSystemParameterNames =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TSystemParameterKind, string>(new Dictionary
                <TSystemParameterKind, string>
                {
                    {TSystemParameterKind.eSystemParameter_UserDefined, "User defined"},
                    {TSystemParameterKind.eSystemParameter_CurrentTime, "CurrentTime"},
                    {TSystemParameterKind.eSystemParameter_CurrentDate, "CurrentDate"},
                    {TSystemParameterKind.eSystemParameter_Time, "Time"},
                    {TSystemParameterKind.eSystemParameter_Date, "Date"},
                    {TSystemParameterKind.eSystemParameter_DocFullPath, "DocumentFullPathAndName"},
                    {TSystemParameterKind.eSystemParameter_DocName, "DocumentName"},
                    {TSystemParameterKind.eSystemParameter_ModifiedDate, "ModifiedDate"},
                    {TSystemParameterKind.eSystemParameter_ApprovedBy, "ApprovedBy"},
                    {TSystemParameterKind.eSystemParameter_CheckedBy, "CheckedBy"},
                    {TSystemParameterKind.eSystemParameter_Author, "Author"},
                    {TSystemParameterKind.eSystemParameter_CompanyName, "CompanyName"},
                    {TSystemParameterKind.eSystemParameter_DrawnBy, "DrawnBy"},
                    {TSystemParameterKind.eSystemParameter_Engineer, "Engineer"},
                    {TSystemParameterKind.eSystemParameter_Organization, "Organization"},
                    {TSystemParameterKind.eSystemParameter_Address1, "Address1"},
                    {TSystemParameterKind.eSystemParameter_Address2, "Address2"},
                    {TSystemParameterKind.eSystemParameter_Address3, "Address3"},
                    {TSystemParameterKind.eSystemParameter_Address4, "Address4"},
                    {TSystemParameterKind.eSystemParameter_Title, "Title"},
                    {TSystemParameterKind.eSystemParameter_DocNum, "DocumentNumber"},
                    {TSystemParameterKind.eSystemParameter_Revision, "Revision"},
                    {TSystemParameterKind.eSystemParameter_SheetNum, "SheetNumber"},
                    {TSystemParameterKind.eSystemParameter_SheetCount, "SheetTotal"},
                    {TSystemParameterKind.eSystemParameter_Rule, "Rule"},
                    {TSystemParameterKind.eSystemParameter_ImagePath, "ImagePath"},
                    {TSystemParameterKind.eSystemParameter_ConfigurableComponent, "ConfigurationParameters"},
                    {
                        TSystemParameterKind.eSystemParameter_Configuratorname,
                        "ConfiguratorName"
                    },
                    {TSystemParameterKind.eSystemParameter_VcsRevision, "VersionControl_RevNumber"},
                    {
                        TSystemParameterKind.eSystemParameter_IsUserConfigurable,
                        "IsUserConfigurable"
                    },
                    {TSystemParameterKind.eSystemParameter_ProjectName, "ProjectName"},
                    {
                        TSystemParameterKind.eSystemParameter_Application_BuildNumber,
                        "Application_BuildNumber"
                    },
                    {
                        TSystemParameterKind.eSystemParameter_PrjFolderVcsRevision,
                        "VersionControl_ProjFolderRevNumber"
                    },
                    {
                        TSystemParameterKind.eSystemParameter_SimulationModelCache,
                        "SPICEModelCache"
                    },
                    {
                        TSystemParameterKind.eSystemParameter_SheetSymbolDesignator,
                        "SheetSymbolDesignator"
                    },
                    {
                        TSystemParameterKind.eSystemParameter_VcsRevisionShort,
                        "VersionControl_RevNumberShort"
                    },
                    {
                        TSystemParameterKind.eSystemParameter_ProjFolderVcsRevisionShort,
                        "VersionControl_ProjFolderRevNumberShort"
                    },
                    {
                        TSystemParameterKind.eSystemParameter_SystemDesignComponentTerminationType,
                        "SystemDesign_ComponentTerminationType"
                    },
                    {TSystemParameterKind.eSP_ProjectVersion, "ProjectVersion"},
                    {TSystemParameterKind.eSP_BOM_ProjectVersion, "BOM_ProjectVersion"},
                    {TSystemParameterKind.spkCurrentPartID, "CurrentPartID"},
                    {TSystemParameterKind.spkPartCount, "PartCount"},
                    {TSystemParameterKind.spkDisplayMode, "DisplayMode"},
                    {TSystemParameterKind.spkDisplayModeCount, "DisplayModeCount"}
                });

            /// <summary>
            /// Three coding styles map to drop-down labels. Dictionary's contract does not promise
            /// that enumeration follows the listed order, so code that builds a list from this map
            /// in a fixed order should take the keys in an order it sets itself.
            /// </summary>
            public static readonly IReadOnlyDictionary<TFSMCodingStyle_DropDownList, string> cFSMCodingStyle_DropDownList =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TFSMCodingStyle_DropDownList, string>(new Dictionary
                <TFSMCodingStyle_DropDownList, string>
                {
                    {
                        TFSMCodingStyle_DropDownList.eFMSDropDownList_OneProcess,
                        "One Process"
                    },
                    {
                        TFSMCodingStyle_DropDownList.eFMSDropDownList_TwoProcesses,
                        "Two Processes"
                    },
                    {
                        TFSMCodingStyle_DropDownList.eFMSDropDownList_ThreeProcesses,
                        "Three Processes"
                    }
                });
            /// <summary>
            /// The encoding map uses its own enum type, TFSMEncodingStyle_DropDownList, even though
            /// its members have the same eFMSDropDownList_ prefix as the coding styles. A
            /// coding-style value is not a valid key here without an explicit cast, and the
            /// compiler rejects it otherwise.
            /// </summary>
            public static readonly IReadOnlyDictionary<TFSMEncodingStyle_DropDownList, string> cFSMEncodingStyle_DropDownList =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TFSMEncodingStyle_DropDownList, string>(new Dictionary
                <TFSMEncodingStyle_DropDownList, string>
                {
                    {TFSMEncodingStyle_DropDownList.eFMSDropDownList_OneHot, "One-Hot"},
                    {TFSMEncodingStyle_DropDownList.eFMSDropDownList_Binary, "Binary"},
                    {TFSMEncodingStyle_DropDownList.eFMSDropDownList_Gray, "Gray"}
                });

            /// <summary>
            /// Every one of these 28 kinds is a key in cSystemParameterNames, so indexing that map
            /// with any element here returns a label and does not throw. readonly fixes only the
            /// array reference: callers share this one array, and writing an element changes it for
            /// all of them.
            /// </summary>
            public static readonly TSystemParameterKind[] cDocumentSystemParameters =
            {
                TSystemParameterKind.eSystemParameter_UserDefined,
                TSystemParameterKind.eSystemParameter_CurrentTime,
                TSystemParameterKind.eSystemParameter_CurrentDate,
                TSystemParameterKind.eSystemParameter_Time,
                TSystemParameterKind.eSystemParameter_Date,
                TSystemParameterKind.eSystemParameter_DocFullPath,
                TSystemParameterKind.eSystemParameter_DocName,
                TSystemParameterKind.eSystemParameter_ModifiedDate,
                TSystemParameterKind.eSystemParameter_ApprovedBy,
                TSystemParameterKind.eSystemParameter_CheckedBy,
                TSystemParameterKind.eSystemParameter_Author,
                TSystemParameterKind.eSystemParameter_CompanyName,
                TSystemParameterKind.eSystemParameter_DrawnBy,
                TSystemParameterKind.eSystemParameter_Engineer,
                TSystemParameterKind.eSystemParameter_Organization,
                TSystemParameterKind.eSystemParameter_Address1,
                TSystemParameterKind.eSystemParameter_Address2,
                TSystemParameterKind.eSystemParameter_Address3,
                TSystemParameterKind.eSystemParameter_Address4,
                TSystemParameterKind.eSystemParameter_Title,
                TSystemParameterKind.eSystemParameter_DocNum,
                TSystemParameterKind.eSystemParameter_Revision,
                TSystemParameterKind.eSystemParameter_SheetNum,
                TSystemParameterKind.eSystemParameter_SheetCount,
                TSystemParameterKind.eSystemParameter_Rule,
                TSystemParameterKind.eSystemParameter_ImagePath,
                TSystemParameterKind.eSystemParameter_ProjectName,
                TSystemParameterKind.eSystemParameter_Application_BuildNumber
            };

            /// <summary>
            /// Seven component kinds. The bare labels go to NetTie_NoBOM ("Net Tie") and Standard
            /// ("Standard"), and the labels with parentheses go to NetTie_BOM and Standard_NoBOM.
            /// Matching a label back to a kind by prefix would therefore confuse each pair.
            /// </summary>
            public static readonly IReadOnlyDictionary<TComponentKind, string> cComponentKinds =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TComponentKind, string>(new Dictionary
                <TComponentKind, string>
                {
                    {TComponentKind.eComponentKind_Standard, "Standard"},
                    {TComponentKind.eComponentKind_Mechanical, "Mechanical"},
                    {TComponentKind.eComponentKind_Graphical, "Graphical"},
                    {TComponentKind.eComponentKind_NetTie_BOM, "Net Tie (In BOM)"},
                    {TComponentKind.eComponentKind_NetTie_NoBOM, "Net Tie"},
                    {TComponentKind.eComponentKind_Standard_NoBOM, "Standard (No BOM)"},
                    {
                        TComponentKind.eComponentKind_Jumper,
                        "Jumper"
                    }
                });

            /// <summary>
            /// Lists the same eight pin electrical types in the same order as cConnectionCodes_Pin
            /// (Input, IO, Output, Open Collector, Passive, HiZ, Open Emitter, Power). The labels
            /// here lack the word Pin that cConnectionCodeStrings adds to the pin connection codes.
            /// </summary>
            public static readonly IReadOnlyDictionary<TPinElectrical, string> cElectricalStrings =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TPinElectrical, string>(new Dictionary
                <TPinElectrical, string>
                {
                    {TPinElectrical.eElectricInput, "Input"},
                    {TPinElectrical.eElectricIO, "I/O"},
                    {TPinElectrical.eElectricOutput, "Output"},
                    {TPinElectrical.eElectricOpenCollector, "Open Collector"},
                    {TPinElectrical.eElectricPassive, "Passive"},
                    {TPinElectrical.eElectricHiZ, "HiZ"},
                    {TPinElectrical.eElectricOpenEmitter, "Open Emitter"},
                    {
                        TPinElectrical.eElectricPower,
                        "Power"
                    }
                });

            /// <summary>
            /// Four groups, including Undefined. The Components label is also the text that
            /// cErrorGroupStrings gives eErrorGroupComponent and that cDifferenceGroupStrings gives
            /// eDifferenceGroup_Component, so the text alone does not show which of the three maps
            /// produced it.
            /// </summary>
            public static readonly IReadOnlyDictionary<Rt_ComponentValidation.TFileLessViolationGroup, string> cFileLessViolationGroupStrings =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <Rt_ComponentValidation.TFileLessViolationGroup, string>(new Dictionary
                <Rt_ComponentValidation.TFileLessViolationGroup, string>
                {
                    {Rt_ComponentValidation.TFileLessViolationGroup.eFileLess_Undefined, "Undefined"},
                    {Rt_ComponentValidation.TFileLessViolationGroup.eFileLess_Components, "Components"},
                    {Rt_ComponentValidation.TFileLessViolationGroup.eFileLess_Symbols, "Symbols"},
                    {
                        Rt_ComponentValidation.TFileLessViolationGroup.eFileLess_Footprints,
                        "Footprints"
                    }
                });

            /// <summary>
            /// Each error kind maps to its display text, so
            /// cErrorKindStrings[TErrorKind.eError_SinglePinNet] gives "Nets with only one pin".
            /// Both generic-index mismatch labels end in a trailing space, so exact comparisons on
            /// them must include it. eError_NoError gives "No error", which is a different string
            /// from cNoErrorString's NoError. Every kind in the three TErrorKind sets below is a
            /// key here.
            /// </summary>
            public static readonly IReadOnlyDictionary<TErrorKind, string> cErrorKindStrings =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TErrorKind, string>(new Dictionary
                <TErrorKind, string>
                {
                    {
                        TErrorKind.eError_OffGridObject,
                        "Off-grid object"
                    },
                    {
                        TErrorKind.eError_OffDocumentObject,
                        "Object not completely within sheet boundaries"
                    },
                    {
                        TErrorKind.eError_MissingChildDocument,
                        "Missing child sheet for sheet symbol"
                    },
                    {
                        TErrorKind.eError_MissingChildProject,
                        "Missing sub-Project sheet for component"
                    },
                    {
                        TErrorKind.eError_PortNotLinkedToSheetSymbol,
                        "Port not linked to parent sheet symbol"
                    },
                    {
                        TErrorKind.eError_SheetEntryNotLinkedToPort,
                        "Sheet entry not linked to child sheet"
                    },
                    {
                        TErrorKind.eError_DuplicateDocumentNumbers,
                        "Duplicate sheet numbers"
                    },
                    {TErrorKind.eError_UnconnectedWire, "Unconnected wires"},
                    {
                        TErrorKind.eError_UnconnectedNetItem,
                        "Unconnected objects in net"
                    },
                    {
                        TErrorKind.eError_NetWithNoDrivingSource,
                        "Nets with no driving source"
                    },
                    {
                        TErrorKind.eError_FloatingInputPinsOnNet,
                        "Nets containing floating input pins"
                    },
                    {
                        TErrorKind.eError_DifferentConnectionCodesOnNet,
                        "Nets with possible connection problems"
                    },
                    {
                        TErrorKind.eError_MultipleSameConnectionCodeOnNet,
                        "Nets containing multiple similar objects"
                    },
                    {
                        TErrorKind.eError_MultipleNamesForNet,
                        "Nets with multiple names"
                    },
                    {
                        TErrorKind.eError_AddingItemsFromHiddenNetToNet,
                        "Adding items from hidden net to net"
                    },
                    {
                        TErrorKind.eError_AddingHiddenNet,
                        "Adding hidden net to sheet"
                    },
                    {
                        TErrorKind.eError_PowerObjectScopeChange,
                        "Global power-object scope changes"
                    },
                    {
                        TErrorKind.eError_NetParameterInvalidName,
                        "Net parameters with no name"
                    },
                    {
                        TErrorKind.eError_NetParameterInvalidValue,
                        "Net parameters with no value"
                    },
                    {
                        TErrorKind.eError_MismatchedBusSectionOrdering,
                        "Mismatched bus-section index ordering"
                    },
                    {
                        TErrorKind.eError_MismatchedFirstGenericIndex,
                        "Mismatched generics on bus (first index) "
                    },
                    {
                        TErrorKind.eError_MismatchedSecondGenericIndex,
                        "Mismatched generics on bus (second index) "
                    },
                    {
                        TErrorKind.eError_MismatchedIOTypeOnBus,
                        "Mismatched electrical types on bus"
                    },
                    {
                        TErrorKind.eError_BusIndexOutOfRange,
                        "Bus indices out of range"
                    },
                    {
                        TErrorKind.eError_RangeSyntaxError,
                        "Bus range syntax errors"
                    },
                    {
                        TErrorKind.eError_IllegalBusDefinition,
                        "Illegal bus definitions"
                    },
                    {
                        TErrorKind.eError_IllegalBusRangeValue,
                        "Illegal bus range values"
                    },
                    {
                        TErrorKind.eError_MismatchedBusWidths,
                        "Mismatched bus widths"
                    },
                    {
                        TErrorKind.eError_MismatchedBusLabelOrdering,
                        "Mismatched bus label ordering"
                    },
                    {
                        TErrorKind.eError_MixedGenericAndNumericBusLabels,
                        "Mixed generic and numeric bus labeling"
                    },
                    {
                        TErrorKind.eError_UnDesignatedPart,
                        "Un-designated parts requiring annotation"
                    },
                    {
                        TErrorKind.eError_DuplicateComponentDesignator,
                        "Duplicate part designators"
                    },
                    {
                        TErrorKind.eError_DuplicateSheetSymbolDesignator,
                        "Duplicate sheet symbol names"
                    },
                    {
                        TErrorKind.eError_DuplicateNets,
                        "Duplicate nets"
                    },
                    {
                        TErrorKind.eError_DuplicatePinsInComponent,
                        "Components with duplicate pins"
                    },
                    {
                        TErrorKind.eError_DuplicateSheetEntrysInSheetSymbol,
                        "Sheet symbol with duplicate entries"
                    },
                    {
                        TErrorKind.eError_DuplicatePortsInDocument,
                        "Sheets containing duplicate ports"
                    },
                    {
                        TErrorKind.eError_DuplicateSubParts,
                        "Components containing duplicate sub-parts"
                    },
                    {
                        TErrorKind.eError_MismatchedHiddenPinConnections,
                        "Mismatched hidden pin connections"
                    },
                    {
                        TErrorKind.eError_MismatchedPinVisibility,
                        "Mismatched pin visibility"
                    },
                    {
                        TErrorKind.eError_SameParameterWithDifferentValues,
                        "Same parameter containing different values"
                    },
                    {
                        TErrorKind.eError_SameParameterWithDifferentTypes,
                        "Same parameter containing different types"
                    },
                    {
                        TErrorKind.eError_MissingModel,
                        "Missing component models"
                    },
                    {
                        TErrorKind.eError_ModelInDifferentLocation,
                        "Models found in different model locations"
                    },
                    {
                        TErrorKind.eError_MissingModelInFile,
                        "Missing component models in model files"
                    },
                    {
                        TErrorKind.eError_DuplicateModelsFound,
                        "Duplicate component models"
                    },
                    {
                        TErrorKind.eError_MissingModelParameter,
                        "Missing component model parameters"
                    },
                    {
                        TErrorKind.eError_ErrorInModelParameter,
                        "Errors in component model parameters"
                    },
                    {
                        TErrorKind.eError_DuplicatePinsInPortMap,
                        "Component implementation with duplicate pins usage"
                    },
                    {
                        TErrorKind.eError_MissingPinInPortMap,
                        "Component implementations with invalid pin mappings"
                    },
                    {
                        TErrorKind.eError_MissingPinsPortMapSequence,
                        "Component implementations with missing pins in sequence"
                    },
                    {
                        TErrorKind.eError_DuplicateImplementation,
                        "Components with duplicate implementations"
                    },
                    {
                        TErrorKind.eError_UnusedPartInComponent,
                        "Unused sub-part in component"
                    },
                    {
                        TErrorKind.eError_ExtraPinInComponentDisplayMode,
                        "Extra pin found in component display mode"
                    },
                    {
                        TErrorKind.eError_MissingPinInComponentDisplayMode,
                        "Missing pin found in component display mode"
                    },
                    {
                        TErrorKind.eError_MismatchedBusAndWire,
                        "Mismatched bus/wire object on wire/bus"
                    },
                    {
                        TErrorKind.eError_FloatingNetLabel,
                        "Floating net labels"
                    },
                    {
                        TErrorKind.eError_FloatingPowerObject,
                        "Floating power objects"
                    },
                    {
                        TErrorKind.eError_SinglePinNet,
                        "Nets with only one pin"
                    },
                    {
                        TErrorKind.eError_SignalWithNoLoad,
                        "Signals with no load"
                    },
                    {
                        TErrorKind.eError_SignalWithNoDriver,
                        "Signals with no driver"
                    },
                    {
                        TErrorKind.eError_SignalWithMultipleDrivers,
                        "Signals with multiple drivers"
                    },
                    {
                        TErrorKind.eError_AutoAssignedPin,
                        "Auto-assigned ports to device pins"
                    },
                    {TErrorKind.eError_NoError, "No error"},
                    {
                        TErrorKind.eError_MultipleTopLevelDocuments,
                        "Multiple top-level documents"
                    },
                    {
                        TErrorKind.eError_MultipleConfigurationTargets,
                        "Multiple configuration targets"
                    },
                    {
                        TErrorKind.eError_ConflictingConstraints,
                        "Conflicting constraints"
                    },
                    {
                        TErrorKind.eError_MissingConfigurationTarget,
                        "Missing configuration target"
                    },
                    {
                        TErrorKind.eError_DuplicateUniqueIDs,
                        "Unique identifiers errors"
                    },
                    {
                        TErrorKind.eError_DifferentialPairMissingPositiveNet,
                        "Missing positive net in differential pair"
                    },
                    {
                        TErrorKind.eError_DifferentialPairMissingNegativeNet,
                        "Missing negative net in differential pair"
                    },
                    {
                        TErrorKind.eError_DifferentialPairSameNetInMultiplePairs,
                        "Same net used in multiple differential pairs"
                    },
                    {
                        TErrorKind.eError_DifferentialPairMisConnected,
                        "Differential pair unproperly connected to device"
                    },
                    {
                        TErrorKind.eError_DifferentialPairInversedPolarity,
                        "Differential pair net connection polarity inversed"
                    },
                    {
                        TErrorKind.eError_DifferentialPairUnconnectedNet,
                        "Differential pair net unconnected to differential pair pin"
                    },
                    {
                        TErrorKind.eError_ConstraintPortWithoutPin,
                        "Constraint port without pin in configuration"
                    },
                    {
                        TErrorKind.eError_ConstraintBoardNotFound,
                        "Constraint board not found in configuration"
                    },
                    {
                        TErrorKind.eError_ConstraintConnectorCreationFailed,
                        "Constraint connector creation failed in configuration"
                    },
                    {
                        TErrorKind.eError_ConstraintDuplicateBoardInstance,
                        "Constraint configuration has duplicate board instance"
                    },
                    {
                        TErrorKind.eError_MissingChildEntity,
                        "Missing child HDL entity for sheet symbol"
                    },
                    {
                        TErrorKind.eError_OpenBusLinkForbidden,
                        "Forbidden OpenBus link"
                    },
                    {
                        TErrorKind.eError_OpenBusLinkMismatchingPorts,
                        "Mismatching address/data widths of OpenBus ports"
                    },
                    {
                        TErrorKind.eError_HarnessDefinitionConflict,
                        "Conflicting harness definition"
                    },
                    {
                        TErrorKind.eError_HarnessNetMissingHarnessType,
                        "Missing harness type on harness"
                    },
                    {
                        TErrorKind.eError_UnknownHarnessDefinitionName,
                        "Unknown harness type"
                    },
                    {
                        TErrorKind.eError_BusNetItemOnHarnessNet,
                        "Bus object on a harness"
                    },
                    {
                        TErrorKind.eError_HarnessItemOnWireNet,
                        "Harness object on a wire"
                    },
                    {
                        TErrorKind.eError_HarnessItemOnBusNet,
                        "Harness object on a bus"
                    },
                    {
                        TErrorKind.eError_HarnessConnectorNameSyntax,
                        "Harness connector type syntax error"
                    },
                    {
                        TErrorKind.eError_MultipleHarnessTypesOnHarnessNet,
                        "Multiple harness types on a harness"
                    },
                    {
                        TErrorKind.eError_OpenBusCascadedInterconnects,
                        "Cascaded interconnects in OpenBus document"
                    },
                    {
                        TErrorKind.eError_OpenBusArbiterLoop,
                        "Arbiter loop in OpenBus document"
                    },
                    {
                        TErrorKind.eError_CodeSymbolMissingExportedRoutine,
                        "Missing exported function in source file"
                    },
                    {
                        TErrorKind.eError_CodeSymbolNoExportedRoutines,
                        "No exported functions in code symbol"
                    },
                    {
                        TErrorKind.eError_CodeSymbolDuplicateCodeEntryNames,
                        "Duplicate code entry names in code symbol"
                    },
                    {
                        TErrorKind.eError_CodeSymbolReservedNamesUsed,
                        "Reserved names used in code symbol"
                    },
                    {
                        TErrorKind.eError_CodeSymbolIdentifierCaseMismatch,
                        "Identifier case mismatch between code symbol and source file"
                    },
                    {
                        TErrorKind.eError_HDLIdentifierRenamed,
                        "HDL identifier renamed"
                    },
                    {
                        TErrorKind.eError_AmbiguousDeviceSheet,
                        "Ambiguous device sheet path resolution"
                    },
                    {
                        TErrorKind.eError_SheetNamesClash,
                        "Sheet names clash"
                    },
                    {
                        TErrorKind.eError_MissingModelEditor,
                        "Missing model editor"
                    },
                    {
                        TErrorKind.eError_DuplicateFSMStatesInDocument,
                        "Sheets containing duplicate FSM states"
                    },
                    {
                        TErrorKind.eError_NoInputToFSMState,
                        "No input transitions to FSM state"
                    },
                    {
                        TErrorKind.eError_NoOutputFromFSMState,
                        "No output transitions from FSM state"
                    },
                    {
                        TErrorKind.eError_MultipleFSMTransitionsBetweenStates,
                        "Multiple transitions between FSM states"
                    },
                    {
                        TErrorKind.eError_FSMTransitionEmptyCondition,
                        "FSM transition with empty condition"
                    },
                    {
                        TErrorKind.eError_NoDefaultFSMState,
                        "No default FSM state specified"
                    },
                    {
                        TErrorKind.eError_UnreachableFSMStates,
                        "Unreachable FSM states"
                    },
                    {
                        TErrorKind.eError_UnusedFSMPort,
                        "Unused FSM port"
                    },
                    {
                        TErrorKind.eError_UnApplicableRevisionState,
                        "Component revision has inapplicable state"
                    },
                    {
                        TErrorKind.eError_VariantIntegrity,
                        "Incorrect link in project variant"
                    },
                    {
                        TErrorKind.eError_OutOfDateRevision,
                        "Component revision is Out of Date"
                    },
                    {
                        TErrorKind.eError_ObsoleteRevision,
                        "Component revision is Obsolete"
                    },
                    {
                        TErrorKind.eError_SdDifferentNetNames,
                        "Different Net Names"
                    },
                    {
                        TErrorKind.eError_SdEmptyEntry,
                        "Entry Is Empty"
                    },
                    {
                        TErrorKind.eError_SdNoMatedPart,
                        "No Mated Part"
                    },
                    {
                        TErrorKind.eError_SdNoExternalNet,
                        "No Net"
                    },
                    {
                        TErrorKind.eError_SdUnresolvedConflict,
                        "Unresolved Conflict"
                    },
                    {
                        TErrorKind.eError_CircularDocumentDependency,
                        "Circular Document Dependency"
                    },
                    {
                        TErrorKind.eError_MultiChannelAlternate,
                        "Unsupported multi-channel alternate item"
                    },
                    {
                        TErrorKind.eError_AlternateItemFail,
                        "Fail to add alternate item"
                    },
                    {
                        TErrorKind.eError_UnsynchronizedSchAndExternalNetNames,
                        "External and Schematic Net Names are Unsynchronized"
                    },
                    {
                        TErrorKind.eError_DeletedComponent,
                        "Component has been deleted"
                    },
                    {
                        TErrorKind.eError_GenericComponent,
                        "Generic Component"
                    },
                    {
                        TErrorKind.eError_FloatingDirectiveObject,
                        "Floating Directive Object"
                    },
                    {
                        TErrorKind.eError_SheetSymbolsWithDuplicatedIndexes,
                        "Sheet Symbols with duplicated indexes"
                    },
                    {
                        TErrorKind.eError_DuplicatedProjectFiles,
                        "Duplicated project files"
                    },
                    {
                        TErrorKind.eError_HarWDUnwiredConnection,
                        "Unwired connection"
                    },
                    {
                        TErrorKind.eError_HarWDUnterminatedWire,
                        "Unterminated wire"
                    },
                    {
                        TErrorKind.eError_HarWDWireTerminatedAtWrongPin,
                        "Electrical mismatch - wire terminated at a wrong pin"
                    },
                    {
                        TErrorKind.eError_HarWDShortedNets,
                        "Electrical mismatch - shorted nets"
                    },
                    {
                        TErrorKind.eError_HarWDEmptyCableObject,
                        "Empty Cable object"
                    },
                    {
                        TErrorKind.eError_HarWDEmptyShieldObject,
                        "Empty Shield object"
                    },
                    {
                        TErrorKind.eError_HarWDEmptyTwistObject,
                        "Empty Twist object"
                    },
                    {
                        TErrorKind.eError_HarWDUnconnectedSpliceObject,
                        "Unconnected Splice object"
                    },
                    {
                        TErrorKind.eError_HarWDDuplicateDesignator,
                        "Duplicate Designator (WD)"
                    },
                    {
                        TErrorKind.eError_HarWDUnwiredShieldConnection,
                        "Unwired shield connection"
                    },
                    {
                        TErrorKind.eError_HarWDUnspecifiedConnectorCrimps,
                        "Unspecified connector cavities - no part choice for active pins"
                    },
                    {
                        TErrorKind.eError_HarWDCableWithOnlyOneElement,
                        "Cable with only 1 element"
                    },
                    {
                        TErrorKind.eError_HarWDShieldWithOnlyOneElement,
                        "Shield with only 1 element"
                    },
                    {
                        TErrorKind.eError_HarWDTwistWithOnlyOneElement,
                        "Twist with only 1 element"
                    },
                    {
                        TErrorKind.eError_HarWDSpliceWithOnlyOneWire,
                        "Splice with only 1 wire"
                    },
                    {
                        TErrorKind.eError_HarWDWireNetWithMultipleWireColors,
                        "Wire-net with multiple wire colors"
                    },
                    {
                        TErrorKind.eError_HarWDUnnecessarySplice,
                        "Unnecessary Splice"
                    },
                    {
                        TErrorKind.eError_HarWDUnnecessaryTap,
                        "Unnecessary Tap"
                    },
                    {
                        TErrorKind.eError_HarWDUnconnectedTap,
                        "Empty Tap object"
                    },
                    {
                        TErrorKind.eError_HarWDUnwiredTap,
                        "No tapped Wire in Tap object"
                    },
                    {
                        TErrorKind.eError_HarLDOrphanedWire,
                        "Orphaned wire - not routed via any bundle"
                    },
                    {
                        TErrorKind.eError_HarLDOrphanedConnectionPoint,
                        "Orphaned connection point - no wires routed nor objects assigned"
                    },
                    {
                        TErrorKind.eError_HarLDEmptyBundleObject,
                        "Empty bundle object"
                    },
                    {
                        TErrorKind.eError_HarLDDuplicateDesignator,
                        "Duplicate Designator (LD)"
                    },
                    {
                        TErrorKind.eError_UnconnectedHarnessEntry,
                        "Unconnected Harness Entry"
                    },
                    {
                        TErrorKind.eError_InvalidHarnessConnectorConnection,
                        "Invalid Connection to a Harness Connector"
                    },
                    {
                        TErrorKind.eError_SinglePort,
                        "Port with no matching ports"
                    },
                    {
                        TErrorKind.eError_EsdFunctionalBlockWithoutImplementation,
                        "Functional Block has no implementation"
                    },
                    {
                        TErrorKind.eError_EsdFunctionalBlockKeyComponentsWithoutImplementation,
                        "Functional Block key components have no implementation"
                    },
                    {
                        TErrorKind.eError_EsdFunctionalBlockKeyComponentsNotProperlyImplemented,
                        "Functional Block key components are not properly implemented"
                    },
                    {
                        TErrorKind.eError_EsdInterfaceNotProperlyImplemented,
                        "Interface is not properly implemented"
                    },
                    {
                        TErrorKind.eError_EsdI2CInterfaceWithoutImplementation,
                        "I2C Interface has no implementation"
                    },
                    {
                        TErrorKind.eError_EsdI2CInterfaceImplementationWithWrongConnectivity,
                        "I2C Interface implementation has wrong connectivity"
                    },
                    {
                        TErrorKind.eError_EsdI2CInterfaceImplementationWithoutPullUpResistors,
                        "I2C Interface implementation contains no pull-up resistors"
                    },
                    {
                        TErrorKind.eError_ReuseBlockUnApplicableRevisionState,
                        "Reuse Block revision has inapplicable state"
                    },
                    {
                        TErrorKind.eError_ReuseBlockOutOfDateRevision,
                        "Reuse Block revision is Out of Date"
                    },
                    {
                        TErrorKind.eError_ReuseBlockDirectConnection,
                        "Direct connection to Reuse Block''s object"
                    },
                    {
                        TErrorKind.eError_HarWDUnsynchronizedWire,
                        "Mismatched parameters in connected wire segments"
                    }
                });


            /// <summary>
            /// The 21 kinds here are all keys in cErrorKindStrings. Three of them
            /// (MismatchedBusSectionOrdering, SignalWithNoLoad, SignalWithNoDriver) also appear in
            /// cErrorKindSetRemoved. As an array rather than a set, it does not reject duplicates,
            /// and a membership test scans it element by element.
            /// </summary>
            public static readonly TErrorKind[] cErrorKindSetCanSuppress =
            {
                TErrorKind.eError_BusIndexOutOfRange,
                TErrorKind.eError_IllegalBusRangeValue,
                TErrorKind.eError_MismatchedBusLabelOrdering,
                TErrorKind.eError_MismatchedBusSectionOrdering,
                TErrorKind.eError_MismatchedBusWidths,
                TErrorKind.eError_MixedGenericAndNumericBusLabels,
                TErrorKind.eError_RangeSyntaxError,
                TErrorKind.eError_DuplicateSheetEntrysInSheetSymbol,
                TErrorKind.eError_PortNotLinkedToSheetSymbol,
                TErrorKind.eError_MultipleHarnessTypesOnHarnessNet,
                TErrorKind.eError_DuplicateNets,
                TErrorKind.eError_DuplicatePortsInDocument,
                TErrorKind.eError_FloatingInputPinsOnNet,
                TErrorKind.eError_FloatingNetLabel,
                TErrorKind.eError_FloatingPowerObject,
                TErrorKind.eError_MultipleNamesForNet,
                TErrorKind.eError_NetWithNoDrivingSource,
                TErrorKind.eError_SinglePinNet,
                TErrorKind.eError_UnconnectedWire,
                TErrorKind.eError_SignalWithNoLoad,
                TErrorKind.eError_SignalWithNoDriver
            };

            // The bus kinds' names (the validation's mixed bus labels, part 150).
            public static readonly IReadOnlyDictionary<Rt_Util.TBusKind, string> cBusKindStrings =
                new Dictionary<Rt_Util.TBusKind, string>
                {
                    {Rt_Util.TBusKind.eBusKindUndefined, "Undefined"},
                    {Rt_Util.TBusKind.eBusKindLowValueFirst, "Low Value First"},
                    {Rt_Util.TBusKind.eBusKindHighValueFirst, "High Value First"},
                    {Rt_Util.TBusKind.eBusKindGeneric, "Generic"},
                };

            // The parameter kinds' names (the validation's different parameter types, part 150).
            public static readonly IReadOnlyDictionary<TParameterKind, string> cParameterKindStrings =
                new Dictionary<TParameterKind, string>
                {
                    {TParameterKind.eParameterKind_String, "String"},
                    {TParameterKind.eParameterKind_Boolean, "Boolean"},
                    {TParameterKind.eParameterKind_Integer, "Integer"},
                    {TParameterKind.eParameterKind_Float, "Float"},
                    {TParameterKind.UserDefined, "User Defined"},
                    {TParameterKind.Template, "Template"},
                    {TParameterKind.Device, "Device"},
                    {TParameterKind.Component, "Component"},
                    {TParameterKind.eDateTime, "DateTime"},
                };

            // The connection codes of pins, ports and sheet entries (the validation's connection
            // matrix check, part 150).
            public static readonly TConnectionCode[] cConnectionCodes_Pin =
            {
                TConnectionCode.eCC_PinInput, TConnectionCode.eCC_PinIO, TConnectionCode.eCC_PinOutput, TConnectionCode.eCC_PinOpenCollector,
                TConnectionCode.eCC_PinPassive, TConnectionCode.eCC_PinHiZ, TConnectionCode.eCC_PinOpenEmitter, TConnectionCode.eCC_PinPower
            };

            /// <summary>
            /// The four port codes follow the same order as the four sheet-entry codes (input,
            /// output, bidirectional, unspecified). Together with the eight pin codes they make
            /// sixteen codes, and eCC_UnConnected is in none of the three arrays.
            /// </summary>
            public static readonly TConnectionCode[] cConnectionCodes_Port =
            {
                TConnectionCode.eCC_PortInput, TConnectionCode.eCC_PortOutput, TConnectionCode.eCC_PortBidirectional, TConnectionCode.eCC_PortUnspecified
            };

            /// <summary>
            /// The sheet-entry codes run parallel to cConnectionCodes_Port, so the code at index i
            /// here has the same direction as the port code at index i.
            /// </summary>
            public static readonly TConnectionCode[] cConnectionCodes_SheetEntry =
            {
                TConnectionCode.eCC_SheetEntryInput, TConnectionCode.eCC_SheetEntryOutput, TConnectionCode.eCC_SheetEntryBidirectional, TConnectionCode.eCC_SheetEntryUnspecified
            };

            /// <summary>
            /// The three kinds here are keys in cErrorKindStrings and appear in neither
            /// cErrorKindSetCanSuppress nor cErrorKindSetRemoved.
            /// </summary>
            public static readonly TErrorKind[] cErrorKindSetUseConnectionMatrix =
            {
                TErrorKind.eError_UnconnectedNetItem,
                TErrorKind.eError_MultipleSameConnectionCodeOnNet,
                TErrorKind.eError_DifferentConnectionCodesOnNet
            };

            /// <summary>
            /// All 22 kinds are keys in cErrorKindStrings. The inline headings only sort the
            /// entries for readers; a membership test does not depend on their order.
            /// </summary>
            public static readonly TErrorKind[] cErrorKindSetRemoved =
            {
                // Error kinds filtered out of the workspace level set for display purposes.

                // Nets verification issues related errors
                TErrorKind.eError_IllegalBusDefinition,
                TErrorKind.eError_MismatchedBusSectionOrdering,
                TErrorKind.eError_MismatchedFirstGenericIndex,
                TErrorKind.eError_MismatchedSecondGenericIndex,
                TErrorKind.eError_MismatchedIOTypeOnBus,
                // Implementations issues (Parameters) related errors
                TErrorKind.eError_DuplicatePinsInPortMap,
                TErrorKind.eError_DuplicateImplementation,
                TErrorKind.eError_DuplicateModelsFound,
                TErrorKind.eError_MissingModelEditor,
                TErrorKind.eError_MissingModelParameter,
                TErrorKind.eError_MissingModelInFile,
                TErrorKind.eError_ModelInDifferentLocation,
                TErrorKind.eError_ErrorInModelParameter,
                // Parameters verification issues related errors
                TErrorKind.eError_DuplicateDocumentNumbers,
                TErrorKind.eError_DuplicateSheetSymbolDesignator,
                TErrorKind.eError_SignalWithNoLoad,
                TErrorKind.eError_SignalWithNoDriver,
                TErrorKind.eError_SignalWithMultipleDrivers,
                TErrorKind.eError_AutoAssignedPin,
                TErrorKind.eError_MissingPinsPortMapSequence,
                TErrorKind.eError_DuplicateUniqueIDs,
                TErrorKind.eError_MultiChannelAlternate
            };

            /// <summary>
            /// Seventeen error groups. Labels do not always echo the member name: eErrorGroupMisc
            /// gives "Others", and eErrorGroupHighLevelCodeSymbols gives "Code Symbols". "Nets" and
            /// "Parameters" are also labels in cDifferenceGroupStrings.
            /// </summary>
            public static readonly IReadOnlyDictionary<TErrorGroup, string> cErrorGroupStrings =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TErrorGroup, string>(new Dictionary
                <TErrorGroup, string>
                {
                    {
                        TErrorGroup.eErrorGroupDocument,
                        "Documents"
                    },
                    {
                        TErrorGroup.eErrorGroupComponent,
                        "Components"
                    },
                    {
                        TErrorGroup.eErrorGroupParameters,
                        "Parameters"
                    },
                    {TErrorGroup.eErrorGroupBus, "Buses"},
                    {TErrorGroup.eErrorGroupNet, "Nets"},
                    {
                        TErrorGroup.eErrorGroupMisc,
                        "Others"
                    },
                    {
                        TErrorGroup.eErrorGroupConstraint,
                        "Configuration Constraints"
                    },
                    {
                        TErrorGroup.eErrorGroupHarnesses,
                        "Harnesses"
                    },
                    {
                        TErrorGroup.eErrorGroupHighLevelCodeSymbols,
                        "Code Symbols"
                    },
                    {
                        TErrorGroup.eErrorGroupFSM,
                        "Finite State Machines"
                    },
                    {
                        TErrorGroup.eErrorGroupSdConnections,
                        "Connections"
                    },
                    {
                        TErrorGroup.eErrorGroupSdMatedParts,
                        "Mated Parts"
                    },
                    {
                        TErrorGroup.eErrorGroupHarWiringDiagram,
                        "Wiring Diagram"
                    },
                    {
                        TErrorGroup.eErrorGroupHarLayoutDrawing,
                        "Layout Drawing"
                    },
                    {
                        TErrorGroup.eErrorGroupElectronicsSystemDesign,
                        "Electronics System Design"
                    },
                    {
                        TErrorGroup.eErrorGroupEsdI2CInterface,
                        "ESD I2C Interface"
                    },
                    {
                        TErrorGroup.eErrorGroupReuseBlock,
                        "Reuse Blocks"
                    }
                });

            /// <summary>
            /// Covers the sixteen codes of the three connection-code arrays plus eCC_UnConnected,
            /// 17 keys in all. Each label puts the type before the object: eCC_PortBidirectional
            /// gives "Bidirectional Port", and eCC_SheetEntryInput gives "Input Sheet Entry".
            /// </summary>
            public static readonly IReadOnlyDictionary<TConnectionCode, string> cConnectionCodeStrings =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TConnectionCode, string>(new Dictionary
                <TConnectionCode, string>
                {
                    {TConnectionCode.eCC_PinInput, "Input Pin"},
                    {TConnectionCode.eCC_PinIO, "IO Pin"},
                    {TConnectionCode.eCC_PinOutput, "Output Pin"},
                    {
                        TConnectionCode.eCC_PinOpenCollector,
                        "Open Collector Pin"
                    },
                    {TConnectionCode.eCC_PinPassive, "Passive Pin"},
                    {TConnectionCode.eCC_PinHiZ, "HiZ Pin"},
                    {
                        TConnectionCode.eCC_PinOpenEmitter,
                        "Open Emitter Pin"
                    },
                    {TConnectionCode.eCC_PinPower, "Power Pin"},
                    {
                        TConnectionCode.eCC_PortInput,
                        "Input Port"
                    },
                    {
                        TConnectionCode.eCC_PortOutput,
                        "Output Port"
                    },
                    {
                        TConnectionCode.eCC_PortBidirectional,
                        "Bidirectional Port"
                    },
                    {
                        TConnectionCode.eCC_PortUnspecified,
                        "Unspecified Port"
                    },
                    {
                        TConnectionCode.eCC_SheetEntryInput,
                        "Input Sheet Entry"
                    },
                    {
                        TConnectionCode.eCC_SheetEntryOutput,
                        "Output Sheet Entry"
                    },
                    {
                        TConnectionCode.eCC_SheetEntryBidirectional,
                        "Bidirectional Sheet Entry"
                    },
                    {
                        TConnectionCode.eCC_SheetEntryUnspecified,
                        "Unspecified Sheet Entry"
                    },
                    {
                        TConnectionCode.eCC_UnConnected,
                        "Unconnected"
                    }
                });

            /// <summary>
            /// Has the same 17 keys as cConnectionCodeStrings. The first two letters give the
            /// object (PN for pin, PT for port, SE for sheet entry) and the last letter the type,
            /// with B shared by PinIO and both bidirectional kinds. All 17 codes are distinct, so a
            /// reverse lookup from short code to connection code is unambiguous.
            /// </summary>
            public static readonly
            IReadOnlyDictionary<TConnectionCode, string>
                cConnectionCodeShortStrings =
                    new System.Collections.ObjectModel.ReadOnlyDictionary
                    <TConnectionCode, string>(new Dictionary
                    <TConnectionCode, string>
                    {
                        {
                            TConnectionCode.eCC_PinInput,
                            "PNI"
                        },
                        {
                            TConnectionCode.eCC_PinIO,
                            "PNB"
                        },
                        {
                            TConnectionCode.eCC_PinOutput,
                            "PNO"
                        },
                        {
                            TConnectionCode.eCC_PinOpenCollector,
                            "PNC"
                        },
                        {
                            TConnectionCode.eCC_PinPassive,
                            "PNP"
                        },
                        {
                            TConnectionCode.eCC_PinHiZ,
                            "PNZ"
                        },
                        {
                            TConnectionCode.eCC_PinOpenEmitter,
                            "PNE"
                        },
                        {
                            TConnectionCode.eCC_PinPower,
                            "PNR"
                        },
                        {
                            TConnectionCode.eCC_PortInput,
                            "PTI"
                        },
                        {
                            TConnectionCode.eCC_PortOutput,
                            "PTO"
                        },
                        {
                            TConnectionCode.eCC_PortBidirectional,
                            "PTB"
                        },
                        {
                            TConnectionCode.eCC_PortUnspecified,
                            "PTU"
                        },
                        {
                            TConnectionCode.eCC_SheetEntryInput,
                            "SEI"
                        },
                        {
                            TConnectionCode.eCC_SheetEntryOutput,
                            "SEO"
                        },
                        {
                            TConnectionCode.eCC_SheetEntryBidirectional,
                            "SEB"
                        },
                        {
                            TConnectionCode.eCC_SheetEntryUnspecified,
                            "SEU"
                        },
                        {
                            TConnectionCode.eCC_UnConnected,
                            "UNC"
                        }
                    });


            /// <summary>
            /// Every group used here is a key in cDifferenceGroupStrings, so chaining the two
            /// lookups does not fail for any listed kind. For example, eDifference_ParameterValue
            /// goes to eDifferenceGroup_Parameter and then to "Parameters". Only ExtraParameter,
            /// ParameterValue and ParameterType fall in that group.
            /// </summary>
            public static readonly IReadOnlyDictionary<TDifferenceKind, TDifferenceGroup> cDifferenceGroups =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TDifferenceKind, TDifferenceGroup>(new Dictionary
                <TDifferenceKind, TDifferenceGroup>
                {
                    {
                        TDifferenceKind.eDifference_Undefined,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraComponent,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraNet,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_ExtraNode,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_ExtraComponentClass,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraNetClass,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_ExtraChannelClass,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraComponentClassMember,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraNetClassMember,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_ExtraChannelClassMember,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraRule,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_ExtraRoomDefinition,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraParameter,
                        TDifferenceGroup.eDifferenceGroup_Parameter
                    },
                    {
                        TDifferenceKind.eDifference_ComponentDesignator,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ComponentFootprint,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ComponentComment,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ComponentKind,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_NetName,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_ComponentClassName,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_NetClassName,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ChannelClassName,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_RoomDefinition,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ParameterValue,
                        TDifferenceGroup.eDifferenceGroup_Parameter
                    },
                    {
                        TDifferenceKind.eDifference_ParameterType,
                        TDifferenceGroup.eDifferenceGroup_Parameter
                    },
                    {
                        TDifferenceKind.eDifference_Rule,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ComponentDesignItemID,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraSchematicObject,
                        TDifferenceGroup.eDifferenceGroup_Physical
                    },
                    {
                        TDifferenceKind.eDifference_ExtraPcbObject,
                        TDifferenceGroup.eDifferenceGroup_Physical
                    },
                    {
                        TDifferenceKind.eDifference_ChangedSchematicObject,
                        TDifferenceGroup.eDifferenceGroup_Physical
                    },
                    {
                        TDifferenceKind.eDifference_ChangedPcbObject,
                        TDifferenceGroup.eDifferenceGroup_Physical
                    },
                    {
                        TDifferenceKind.eDifference_ChangedPin,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraDifferentialPair,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_DifferentialPairPositiveNet,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_DifferentialPairNegativeNet,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_ComponentDescription,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ComponentLibrary,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraClassCluster,
                        TDifferenceGroup.eDifferenceGroup_ClassCluster
                    },
                    {
                        TDifferenceKind.eDifference_ExtraClassClusterMember,
                        TDifferenceGroup.eDifferenceGroup_ClassCluster
                    },
                    {
                        TDifferenceKind.eDifference_ClassClusterClassName,
                        TDifferenceGroup.eDifferenceGroup_ClassCluster
                    },
                    {
                        TDifferenceKind.eDifference_ConfigurableParameters,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ComponentVaultGUID,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ComponentItemGUID,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ComponentRevisionGUID,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_NetColor,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_ChangedPinPackageLength,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraSystemDesignPin,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ComponentParameters,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraSystemDesignModule,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ExtraSystemDesignFunctionalBlock,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ExtraSystemDesignModuleConnector,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ExtraSystemDesignConnection,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ChangedSystemDesignModuleProperties,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ChangedSystemDesignModuleFileName,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ChangedSystemDesignFunctionalBlock,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ChangedSystemDesignModuleConnector,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ChangedSystemDesignConnection,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ExtraSystemDesignPinInNet,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ChangedSystemDesignPinNetName,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_SystemDesignPinSwap,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ChangedSystemDesignPhysicalConnection,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ExtraSystemDesignPhysicalConnection,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ChangedSystemDesignPin,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ExtraDifferentialPairClass,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_DifferentialPairClassName,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_ExtraDifferentialPairClassMember,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_ComponentLocation,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ManagedComponentLibraryLink,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ChangedPinPropagationDelay,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ComponentSimulationModel,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ClearancesMatrix,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraPinPair,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_PinPairName,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_ExtraxSignalClass,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_xSignalClassName,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraxNet,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_xNetName,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraxNetClass,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_xNetClassName,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraxSignalClassMember,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_ExtraxNetMember,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_ExtraxNetClassMember,
                        TDifferenceGroup.eDifferenceGroup_Net
                    },
                    {
                        TDifferenceKind.eDifference_PinFunctions,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_ExtraReuseBlock,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ReuseBlockDissolved,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ExtraConstraintManagerData,
                        TDifferenceGroup.eDifferenceGroup_ConstraintManager
                    },
                    {
                        TDifferenceKind.eDifference_ChangeConstraintManagerData,
                        TDifferenceGroup.eDifferenceGroup_ConstraintManager
                    },
                    {
                        TDifferenceKind.eDifference_ReuseBlockItemRevisionId,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ExtraNoConnect,
                        TDifferenceGroup.eDifferenceGroup_Component
                    },
                    {
                        TDifferenceKind.eDifference_SystemDesignDefinitionEntry,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ExtraSystemDesignDefinitionEntry,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_SystemDesignDefinitionComponent,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ExtraSystemDesignDefinitionComponent,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_SystemDesignDefinitionConnection,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_ExtraSystemDesignDefinitionConnection,
                        TDifferenceGroup.eDifferenceGroup_SystemLevel
                    },
                    {
                        TDifferenceKind.eDifference_HarnessComponent,
                        TDifferenceGroup.eDifferenceGroup_Component
                    }
                });

            /// <summary>
            /// Seven group labels. The ClassCluster group's label is "Structure Classes", so its
            /// text does not follow the member name.
            /// </summary>
            public static readonly
                IReadOnlyDictionary<TDifferenceGroup, string>
                cDifferenceGroupStrings =
                    new System.Collections.ObjectModel.ReadOnlyDictionary
                    <TDifferenceGroup, string>(new Dictionary
                    <TDifferenceGroup, string>
                    {
                        {
                            TDifferenceGroup.eDifferenceGroup_Component,
                            "Components"
                        },
                        {
                            TDifferenceGroup.eDifferenceGroup_Net,
                            "Nets"
                        },
                        {
                            TDifferenceGroup.eDifferenceGroup_Parameter,
                            "Parameters"
                        },
                        {
                            TDifferenceGroup.eDifferenceGroup_Physical,
                            "Physical"
                        },
                        {
                            TDifferenceGroup.eDifferenceGroup_ClassCluster,
                            "Structure Classes"
                        },
                        {
                            TDifferenceGroup.eDifferenceGroup_SystemLevel,
                            "System Level"
                        },
                        {
                            TDifferenceGroup.eDifferenceGroup_ConstraintManager,
                            "Constraint Manager"
                        }
                    });

            /// <summary>
            /// Lists the same difference kinds, in the same order, as cDifferenceGroups.
            /// eModification_Unknown goes to Undefined, to the two Changed…Object kinds, and to
            /// every kind whose name starts with Extra. Names do not always line up:
            /// eDifference_ComponentDesignItemID maps to eModification_ChangeComponentLibRef.
            /// </summary>
            public static readonly IReadOnlyDictionary<TDifferenceKind, TModificationKind>
                DifferenceToModificationMap =
                    new System.Collections.ObjectModel.ReadOnlyDictionary
                    <TDifferenceKind, TModificationKind>(new Dictionary
                    <TDifferenceKind, TModificationKind>
                    {
                        {
                            TDifferenceKind.eDifference_Undefined,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraComponent,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraNet,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraNode,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraComponentClass,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraNetClass,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraChannelClass,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraComponentClassMember,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraNetClassMember,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraChannelClassMember,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraRule,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraRoomDefinition,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraParameter,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ComponentDesignator,
                            TModificationKind.eModification_ChangeComponentDesignator
                        },
                        {
                            TDifferenceKind.eDifference_ComponentFootprint,
                            TModificationKind.eModification_ChangeComponentFootPrint
                        },
                        {
                            TDifferenceKind.eDifference_ComponentComment,
                            TModificationKind.eModification_ChangeComponentComment
                        },
                        {
                            TDifferenceKind.eDifference_ComponentKind,
                            TModificationKind.eModification_ChangeComponentKind
                        },
                        {
                            TDifferenceKind.eDifference_NetName,
                            TModificationKind.eModification_ChangeNetName
                        },
                        {
                            TDifferenceKind.eDifference_ComponentClassName,
                            TModificationKind.eModification_ChangeComponentClassName
                        },
                        {
                            TDifferenceKind.eDifference_NetClassName,
                            TModificationKind.eModification_ChangeNetClassName
                        },
                        {
                            TDifferenceKind.eDifference_ChannelClassName,
                            TModificationKind.eModification_ChangeChannelClassName
                        },
                        {
                            TDifferenceKind.eDifference_RoomDefinition,
                            TModificationKind.eModification_ChangeRoom
                        },
                        {
                            TDifferenceKind.eDifference_ParameterValue,
                            TModificationKind.eModification_ChangeParameterValue
                        },
                        {
                            TDifferenceKind.eDifference_ParameterType,
                            TModificationKind.eModification_ChangeParameterType
                        },
                        {
                            TDifferenceKind.eDifference_Rule,
                            TModificationKind.eModification_ChangeRule
                        },
                        {
                            TDifferenceKind.eDifference_ComponentDesignItemID,
                            TModificationKind.eModification_ChangeComponentLibRef
                        },
                        {
                            TDifferenceKind.eDifference_ExtraSchematicObject,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraPcbObject,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ChangedSchematicObject,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ChangedPcbObject,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ChangedPin,
                            TModificationKind.eModification_ChangePin
                        },
                        {
                            TDifferenceKind.eDifference_ExtraDifferentialPair,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_DifferentialPairPositiveNet,
                            TModificationKind.eModification_ChangeDifferentialPairPositiveNetName
                        },
                        {
                            TDifferenceKind.eDifference_DifferentialPairNegativeNet,
                            TModificationKind.eModification_ChangeDifferentialPairNegativeNetName
                        },
                        {
                            TDifferenceKind.eDifference_ComponentDescription,
                            TModificationKind.eModification_ChangeComponentDescription
                        },
                        {
                            TDifferenceKind.eDifference_ComponentLibrary,
                            TModificationKind.eModification_ChangeComponentLibrary
                        },
                        {
                            TDifferenceKind.eDifference_ExtraClassCluster,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraClassClusterMember,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ClassClusterClassName,
                            TModificationKind.eModification_ChangeClassClusterClassName
                        },
                        {
                            TDifferenceKind.eDifference_ConfigurableParameters,
                            TModificationKind.eModification_ChangeComponentConfigurableParameters
                        },
                        {
                            TDifferenceKind.eDifference_ComponentVaultGUID,
                            TModificationKind.eModification_ChangeComponentVaultGUID
                        },
                        {
                            TDifferenceKind.eDifference_ComponentItemGUID,
                            TModificationKind.eModification_ChangeComponentItemGUID
                        },
                        {
                            TDifferenceKind.eDifference_ComponentRevisionGUID,
                            TModificationKind.eModification_ChangeComponentRevisionGUID
                        },
                        {
                            TDifferenceKind.eDifference_NetColor,
                            TModificationKind.eModification_ChangeNetColor
                        },
                        {
                            TDifferenceKind.eDifference_ChangedPinPackageLength,
                            TModificationKind.eModification_ChangePinPackageLength
                        },
                        {
                            TDifferenceKind.eDifference_ExtraSystemDesignPin,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ComponentParameters,
                            TModificationKind.eModification_ChangeComponentParameters
                        },
                        {
                            TDifferenceKind.eDifference_ExtraSystemDesignModule,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraSystemDesignFunctionalBlock,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraSystemDesignModuleConnector,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraSystemDesignConnection,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ChangedSystemDesignModuleProperties,
                            TModificationKind.eModification_ChangeSystemDesignModuleProperties
                        },
                        {
                            TDifferenceKind.eDifference_ChangedSystemDesignModuleFileName,
                            TModificationKind.eModification_ChangeSystemDesignModuleFileName
                        },
                        {
                            TDifferenceKind.eDifference_ChangedSystemDesignFunctionalBlock,
                            TModificationKind.eModification_ChangeSystemDesignFunctionalBlock
                        },
                        {
                            TDifferenceKind.eDifference_ChangedSystemDesignModuleConnector,
                            TModificationKind.eModification_ChangeSystemDesignModuleConnector
                        },
                        {
                            TDifferenceKind.eDifference_ChangedSystemDesignConnection,
                            TModificationKind.eModification_ChangeSystemDesignConnection
                        },
                        {
                            TDifferenceKind.eDifference_ExtraSystemDesignPinInNet,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ChangedSystemDesignPinNetName,
                            TModificationKind.eModification_ChangeSystemDesignPinNetName
                        },
                        {
                            TDifferenceKind.eDifference_SystemDesignPinSwap,
                            TModificationKind.eModification_SystemDesignPinSwap
                        },
                        {
                            TDifferenceKind.eDifference_ChangedSystemDesignPhysicalConnection,
                            TModificationKind.eModification_ChangeSystemDesignPhysicalConnection
                        },
                        {
                            TDifferenceKind.eDifference_ExtraSystemDesignPhysicalConnection,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ChangedSystemDesignPin,
                            TModificationKind.eModification_ChangeSystemDesignPin
                        },
                        {
                            TDifferenceKind.eDifference_ExtraDifferentialPairClass,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_DifferentialPairClassName,
                            TModificationKind.eModification_DifferentialPairClassChangeName
                        },
                        {
                            TDifferenceKind.eDifference_ExtraDifferentialPairClassMember,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ComponentLocation,
                            TModificationKind.eModification_ChangeComponentLocation
                        },
                        {
                            TDifferenceKind.eDifference_ManagedComponentLibraryLink,
                            TModificationKind.eModification_ChangeManagedComponentLibraryLink
                        },
                        {
                            TDifferenceKind.eDifference_ChangedPinPropagationDelay,
                            TModificationKind.eModification_ChangePinPropagationDelay
                        },
                        {
                            TDifferenceKind.eDifference_ComponentSimulationModel,
                            TModificationKind.eModification_ChangeComponentSimulationModel
                        },
                        {
                            TDifferenceKind.eDifference_ClearancesMatrix,
                            TModificationKind.eModification_ClearancesMatrix
                        },
                        {
                            TDifferenceKind.eDifference_ExtraPinPair,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_PinPairName,
                            TModificationKind.eModification_ChangePinPairName
                        },
                        {
                            TDifferenceKind.eDifference_ExtraxSignalClass,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_xSignalClassName,
                            TModificationKind.eModification_ChangexSignalClassName
                        },
                        {
                            TDifferenceKind.eDifference_ExtraxNet,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_xNetName,
                            TModificationKind.eModification_ChangexNetName
                        },
                        {
                            TDifferenceKind.eDifference_ExtraxNetClass,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_xNetClassName,
                            TModificationKind.eModification_ChangexNetClassName
                        },
                        {
                            TDifferenceKind.eDifference_ExtraxSignalClassMember,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraxNetMember,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ExtraxNetClassMember,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_PinFunctions,
                            TModificationKind.eModification_PinFunctions
                        },
                        {
                            TDifferenceKind.eDifference_ExtraReuseBlock,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ReuseBlockDissolved,
                            TModificationKind.eModification_ReuseBlockDissolved
                        },
                        {
                            TDifferenceKind.eDifference_ExtraConstraintManagerData,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_ChangeConstraintManagerData,
                            TModificationKind.eModification_ChangeConstraintManagerData
                        },
                        {
                            TDifferenceKind.eDifference_ReuseBlockItemRevisionId,
                            TModificationKind.eModification_ReuseBlockItemRevisionId
                        },
                        {
                            TDifferenceKind.eDifference_ExtraNoConnect,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_SystemDesignDefinitionEntry,
                            TModificationKind.eModification_ChangeSystemDesignEntryDefinition
                        },
                        {
                            TDifferenceKind.eDifference_ExtraSystemDesignDefinitionEntry,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_SystemDesignDefinitionComponent,
                            TModificationKind.eModification_ChangeSystemDesignComponentDefinition
                        },
                        {
                            TDifferenceKind.eDifference_ExtraSystemDesignDefinitionComponent,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_SystemDesignDefinitionConnection,
                            TModificationKind.eModification_ChangeSystemDesignConnectionDefinition
                        },
                        {
                            TDifferenceKind.eDifference_ExtraSystemDesignDefinitionConnection,
                            TModificationKind.eModification_Unknown
                        },
                        {
                            TDifferenceKind.eDifference_HarnessComponent,
                            TModificationKind.eModification_ChangeHarnessComponent
                        }
                    });

            /// <summary>
            /// All five kinds here are values in DifferenceToModificationMap. For example,
            /// eDifference_ComponentFootprint maps to eModification_ChangeComponentFootPrint, which
            /// this array contains, so a difference can be tested for membership by chaining the
            /// map into this array.
            /// </summary>
            public static readonly TModificationKind[] cCaseSensitiveModificationKinds =
            {
                TModificationKind.eModification_ChangeComponentComment,
                TModificationKind.eModification_ChangeComponentDesignator,
                TModificationKind.eModification_ChangeComponentDescription,
                TModificationKind.eModification_ChangeComponentFootPrint,
                TModificationKind.eModification_ChangeComponentLibrary
            };

            /// <summary>
            /// The VHDL label equals cDocKind_Vhdl's value. The Verilog label differs in case from
            /// cDocKind_Verilog's VERILOG, so an ordinal comparison between the two fails.
            /// </summary>
            public static readonly IReadOnlyDictionary<TSchematicNetlister, string> cSchematicNetlister =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TSchematicNetlister, string>(new Dictionary
                <TSchematicNetlister, string>
                {
                    {TSchematicNetlister.eSchematicNetlister_VHDL, "VHDL"},
                    {
                        TSchematicNetlister.eSchematicNetlister_Verilog,
                        "Verilog"
                    }
                });

            /// <summary>
            /// The three schematic-style document ids. A test over this array accepts SCH, OpenBus
            /// and FSM documents alike.
            /// </summary>
            public static readonly TWorkspaceObjectId[] cClassicSchDocumentIds =
            {
                TWorkspaceObjectId.eIdDocumentSCH,
                TWorkspaceObjectId.eIdDocumentOpenBus,
                TWorkspaceObjectId.eIdDocumentFSM
            };

            /// <summary>
            /// The two harness drawing document ids; cHarnessDocumentIds and cClassicSchDocumentIds
            /// share no id.
            /// </summary>
            public static readonly TWorkspaceObjectId[] cHarnessDocumentIds =
            {
                TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram,
                TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing
            };

            /// <summary>
            /// eCompilationStage_Compiling gives the noun "Compilation", while Flattening keeps its
            /// own word. A label therefore cannot be turned back into a member by string work, only
            /// by searching the map's entries.
            /// </summary>
            public static readonly
            IReadOnlyDictionary<TCompilationStage, string>
                cCompilationStageStrings =
                    new System.Collections.ObjectModel.ReadOnlyDictionary
                    <TCompilationStage, string>(new Dictionary
                    <TCompilationStage, string>
                    {
                        {
                            TCompilationStage.eCompilationStage_Compiling,
                            "Compilation"
                        },
                        {
                            TCompilationStage.eCompilationStage_Flattening,
                            "Flattening"
                        }
                    });
        
            /// <summary>
            /// Four error levels, in rising order from No Report to Fatal Error.
            /// cImageIndex_ErrorLevels uses exactly the same keys.
            /// </summary>
            public static readonly IReadOnlyDictionary<RT_ClientServerInterface.TErrorLevel, string> cErrorLevelStrings =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <RT_ClientServerInterface.TErrorLevel, string>(new Dictionary
                <RT_ClientServerInterface.TErrorLevel, string>
                {
                    {RT_ClientServerInterface.TErrorLevel.eErrorLevelNoReport, "No Report"},
                    {
                        RT_ClientServerInterface.TErrorLevel.eErrorLevelWarning,
                        "Warning"
                    },
                    {RT_ClientServerInterface.TErrorLevel.eErrorLevelError, "Error"},
                    {
                        RT_ClientServerInterface.TErrorLevel.eErrorLevelFatal,
                        "Fatal Error"
                    }
                });

            /// <summary>
            /// The four levels map to the consecutive integers 71 through 74 in the listed order. A
            /// level added to one of these two error-level maps but not the other makes the indexer
            /// throw for that level in the other map.
            /// </summary>
            public static readonly
            IReadOnlyDictionary<RT_ClientServerInterface.TErrorLevel, int>
                cImageIndex_ErrorLevels =
                    new System.Collections.ObjectModel.ReadOnlyDictionary
                    <RT_ClientServerInterface.TErrorLevel, int>(new Dictionary
                    <RT_ClientServerInterface.TErrorLevel, int>
                    {
                        {
                            RT_ClientServerInterface.TErrorLevel.eErrorLevelNoReport,
                            71
                        },
                        {
                            RT_ClientServerInterface.TErrorLevel.eErrorLevelWarning,
                            72
                        },
                        {
                            RT_ClientServerInterface.TErrorLevel.eErrorLevelError,
                            73
                        },
                        {
                            RT_ClientServerInterface.TErrorLevel.eErrorLevelFatal,
                            74
                        }
                    });

            /// <summary>
            /// Three net scopes. The labels are phrases ("Local To Document", "Sheet Interface"),
            /// so they serve for display rather than for matching member names.
            /// </summary>
            public static readonly IReadOnlyDictionary<TNetScope, string> cNetScopeString =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TNetScope, string>(new Dictionary
                <TNetScope, string>
                {
                    {TNetScope.eScopeLocal, "Local To Document"},
                    {
                        TNetScope.eScopeInterface,
                        "Sheet Interface"
                    },
                    {TNetScope.eScopeGlobal, "Global"}
                });

            /// <summary>
            /// Two variant graphics styles. Each label names a colour and a shape, neither of which
            /// appears in the member name.
            /// </summary>
            public static readonly IReadOnlyDictionary<TVariantGraphics, string> cVariantGraphicsStrings =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TVariantGraphics, string>(new Dictionary
                <TVariantGraphics, string>
                {
                    {
                        TVariantGraphics.eVariantGraphics_Cross,
                        "Red Cross"
                    },
                    {
                        TVariantGraphics.eVariantGraphics_MeshBox,
                        "Gray Box"
                    }
                });

            /// <summary>
            /// Two overwrite options. The labels are full sentences with each word capitalised, so
            /// matching them needs the whole text.
            /// </summary>
            public static readonly IReadOnlyDictionary<TOption_OverwriteFile, string> cOption_OverwriteFileStrings =
                new System.Collections.ObjectModel.ReadOnlyDictionary
                <TOption_OverwriteFile, string>(new Dictionary
                <TOption_OverwriteFile, string>
                {
                    {
                        TOption_OverwriteFile.eOverwriteFile_Overwrite,
                        "Overwrite Existing Files"
                    },
                    {
                        TOption_OverwriteFile.eOverwriteFile_Increment,
                        "Append Incrementing Number To File Names"
                    }
                });

            /// <summary>
            /// BOM_PartType and the following BOM_ReportCompare both begin with BOM_. cDocKind_BOM
            /// is the bare BOM, so an equality test on that kind never matches either of these.
            /// </summary>
            public const string cBOM_PartType = "BOM_PartType";
            public const string cBOM_Compare = "BOM_ReportCompare";
            /// <summary>
            /// "Requires workspace" and "ActiveBOM required" are whole phrases with spaces and a
            /// lower-case word. Any comparison against them needs the exact spacing and case.
            /// </summary>
            public const string cRequiresWorkspace = "Requires workspace";
            public const string cActiveBomRequired = "ActiveBOM required";


            // Library Dialog Constant
            public const string cLibraryDialog = "LibraryDialog";

            // Report Hierarchy constant
            public const string cReportHierarchy = "ReportHierarchy";

            // Export Comments constant
            public const string cExportComments = "Export Comments";
            // Export Project History constant
            public const string cExportProjectHistory = "Project History";

            // Simulation parameter names
            public const string cParameterName_SimulationFile = "Simulation File";
            /// <summary>
            /// Like cParameterName_SimulationFile above, each of these names is "Simulation "
            /// followed by one word, with a single space. A StartsWith("Simulation ") test takes in
            /// all eleven.
            /// </summary>
            public const string cParameterName_SimulationKind = "Simulation Kind";
            public const string cParameterName_SimulationSubKind = "Simulation SubKind";
            public const string cParameterName_SimulationSpicePrefix = "Simulation SpicePrefix";
            public const string cParameterName_SimulationExcludedParts = "Simulation ExcludedParts";
            /// <summary>
            /// The value spells Netlist with a lower-case l, unlike the NetList of the constant's
            /// name, so an ordinal comparison with "Simulation NetList" fails.
            /// </summary>
            public const string cParameterName_SimulationNetList = "Simulation Netlist";
            public const string cParameterName_SimulationDescription = "Simulation Description";
            /// <summary>
            /// ModelName and ModelText share the "Simulation Model" prefix, so only equality tells
            /// these two parameter names apart.
            /// </summary>
            public const string cParameterName_SimulationModelName = "Simulation ModelName";
            public const string cParameterName_SimulationPortMap = "Simulation PortMap";
            public const string cParameterName_SimulationParameters = "Simulation Parameters";
            public const string cParameterName_SimulationModelText = "Simulation ModelText";

            // Navigation constants
            public const int cMaxNavigationZoomPrecision = 100;

            // Fast cross select object type constants
            public const string cFastCrossProbeObjectType_Part = "Part";
            /// <summary>
            /// Pin and Net join Part as object-type strings. The string "Part" here has nothing to
            /// do with eExternalObject.Part, which is the int 0.
            /// </summary>
            public const string cFastCrossProbeObjectType_Pin = "Pin";
            public const string cFastCrossProbeObjectType_Net = "Net";

            // Run process generic capabilities
            public const string cGenericCapability_Netlister = "NETLISTER";
            /// <summary>
            /// The capability values are shorter than the names: Outputer gives OUTPUT and Reporter
            /// gives REPORT. Searches should use the values, not words taken from the constant
            /// names.
            /// </summary>
            public const string cGenericCapability_Outputer = "OUTPUT";
            public const string cGenericCapability_Reporter = "REPORT";
            public const string cGenericCapability_Printer = "PRINTER";
            public const string cGenericCapability_Publisher = "PUBLISHER";
            public const string cGenericCapability_Exporter = "EXPORTER";
            public const string cGenericCapability_Importer = "IMPORTER";

            // Special strings names
            public const string cSpecialStringsFileName = ".SpecialStrings";
            /// <summary>
            /// Parameters is a suffix of ManagedParameters, so EndsWith("Parameters") accepts both,
            /// and only equality keeps them apart.
            /// </summary>
            public const string cSpecialStringsParameterNameParameters = "Parameters";
            public const string cSpecialStringsParameterNameManagedParameters = "ManagedParameters";

            /// <summary>
            /// ComputerName is one of two special-string names here. Neither has a space or a
            /// prefix in common with the other.
            /// </summary>
            public const string cSpecialStringComputerName = "ComputerName";
            /// <summary>
            /// This text equals the label cSystemParameterNames gives
            /// eSystemParameter_Application_BuildNumber, so the special string and the system
            /// parameter name compare equal.
            /// </summary>
            public const string cSpecialStringApplicationBuildNumber = "Application_BuildNumber";

            // Messages Manager: Do not Stop Compile and other options
            public const string
                cNoErrorString
                = "NoError";

            // Custom parameter names
            public const string cParameterName_SourceVHDLEntity = "VHDLENTITY";
            /// <summary>
            /// VERILOGMODULE and VHDLENTITY share no prefix with the HDL document kinds (VERILOG
            /// and VHDL are only their openings), so StartsWith("VERILOG") on a kind would also
            /// accept this parameter name.
            /// </summary>
            public const string cParameterName_SourceVerilogModule = "VERILOGMODULE";

            // Dataset notification message constants
            public const int cDDM_ProjectStructureChanged = 0;

            // Harness constants
            public const string cStimulusParameterName = "Stimulus";
            public const string cProbeParameterName = "Probe";

            // Script file primitives
            public const string cMiscellaneous = "Miscellaneous";
            /// <summary>
            /// The name uses FastCrossSelect, where the object-type constants above use
            /// FastCrossProbe. A search for one word misses the other.
            /// </summary>
            public const string cCanFastCrossSelect_Emit = "CanFastCrossSelect_Emit";

            // Harness entry instances separator
            public const char cHarnessEntryInstanceSeparator = ':';


            /// <summary>
            /// ForceAddParameters is a single mixed-case word without spaces, unlike the Simulation
            /// parameter names.
            /// </summary>
            public const string cScrapCompileOption_ForceAddParams = "ForceAddParameters";

            // Variants
            public const string cCurrentVariantName = "";
            public const string cDefaultVariantUniqueID = "";
            /// <summary>
            /// As a char, the delimiter fits string.Split(char) and IndexOf(char). "X@Y".Split('@')
            /// gives X and Y, a text with no '@' comes back as one element, and a second '@' yields
            /// a third element, so the parts must not contain '@' themselves.
            /// </summary>
            public const char cDelimiter_Variant         = '@';
            /// <summary>
            /// The angle brackets keep this marker from equalling an ordinary single-word parameter
            /// name such as System.
            /// </summary>
            public const string cNoParameterPresent      = "<no parameter>";
            /// <summary>
            /// System equals no other constant here, and its first letter is upper case, unlike the
            /// system parameter label "SystemDesign_ComponentTerminationType", which only shares
            /// the word.
            /// </summary>
            public const string cParameterName_System    = "System";
            /// <summary>
            /// Block and Connector, here and on the next line, are short single words and are not
            /// prefixes of each other.
            /// </summary>
            public const string cDiagramSystem_Block     = "Block";
            public const string cDiagramSystem_Connector = "Connector";

            // Revision management
            public const string cFileExt_Temp = ".$$$";
            /// <summary>
            /// CustomCommand is a suffix of cParamName_IsCustomCommand's IsCustomCommand, so
            /// EndsWith("CustomCommand") accepts both.
            /// </summary>
            public const string cCommand_CustomCommand = "CustomCommand";
            public const string cParamName_CheckUntracked = "CheckUntracked";
            /// <summary>
            /// Comment and Description, on this line and the next, are bare words;
            /// cParameterName_SimulationDescription is a separate name with the Simulation prefix.
            /// </summary>
            public const string cParamName_Comment = "Comment";
            public const string cParamName_Description = "Description";
            public const string cParamName_IsCustomCommand = "IsCustomCommand";
            public const string cParamName_MessageIndex = "MessageIndex";
            /// <summary>
            /// DocumentFilename uses a lower-case n, so it differs from a DocumentFileName spelling
            /// under an ordinal comparison.
            /// </summary>
            public const string cParamName_DocumentFilename = "DocumentFilename";
            public const string cParamName_FocusedCategory = "FocusedCategory";
            /// <summary>
            /// The value is Kind, not DocKind, so a lookup of this parameter must use the shorter
            /// text.
            /// </summary>
            public const string cParamName_DocKind = "Kind";
            /// <summary>
            /// DocumentFullPath on the next line is a prefix of the system parameter label
            /// DocumentFullPathAndName, so StartsWith("DocumentFullPath") accepts both.
            /// </summary>
            public const string cParamName_ProjectFullPath = "ProjectFullPath";
            public const string cParamName_DocumentFullPath = "DocumentFullPath";
            public const string cParamName_PushAvailable = "PushAvailable";
            /// <summary>
            /// Revision is also the label cSystemParameterNames gives eSystemParameter_Revision;
            /// the two constants give equal strings.
            /// </summary>
            public const string cParamName_Revision = "Revision";
            /// <summary>
            /// RevisionType and Revision share a prefix, so StartsWith("Revision") accepts both
            /// parameter names.
            /// </summary>
            public const string cParamName_RevisionType = "RevisionType";
            public const string cParamName_SaveToServer = "SaveToServer";
            public const string cParamName_TargetFolder = "TargetFolder";
            /// <summary>
            /// The value joins three parts with underscores and begins with SDM, the value of
            /// cDocKind_SystemDataModel.
            /// </summary>
            public const string cParamName_SdmRefDesignator = "SDM_Ref_Designator";
            /// <summary>
            /// Server and Local, on this line and the next, are the two template-source words;
            /// neither is a prefix of the other.
            /// </summary>
            public const string cTemplateSourceServer = "Server";
            public const string cTemplateSourceLocal = "Local";
            /// <summary>
            /// None, TrueTemplate and DocDefault are three distinct template-type words, and only
            /// TrueTemplate contains Template.
            /// </summary>
            public const string cTemplateTypeNone = "None";
            public const string cTemplateTypeTrueTemplate = "TrueTemplate";
            public const string cTemplateTypeDocDefault = "DocDefault";
            /// <summary>
            /// Commit and Release are the two revision-type words; Release is also the value of
            /// cConfigurationName_Release.
            /// </summary>
            public const string cRevisionType_Commit = "Commit";
            public const string cRevisionType_Release = "Release";
            /// <summary>
            /// Latest is a single capitalised word, equal to none of the revision-type or template
            /// words above.
            /// </summary>
            public const string cRevision_Latest = "Latest";
    }

}
