namespace EDP_Constants;

/// <summary>
/// Document kind constants.
/// </summary>
public class Consts
{
    // NOTE: When you add new document kind constants please also add the constants in the EDP
    // source (EDP_Constants.pas).

    /// <summary>
    /// Morfik Application
    /// </summary>
    public const string cDocKind_MorfikApplication = "MorfikApplication";

    /// <summary>
    /// Morfik Application Set
    /// </summary>
    public const string cDocKind_MorfikAppSet = "MorfikAppSet";

    /// <summary>
    /// Morfik Package (Client)
    /// </summary>
    public const string cDocKind_MorfikPackage = "MorfikPackage";

    /// <summary>
    /// Morfik Project (Client)
    /// </summary>
    public const string cDocKind_MorfikProject = "MorfikProject";

    /// <summary>
    /// Morfik Project Source (Server)
    /// </summary>
    public const string cDocKind_MorfikProjectSource = "MorfikProjectSource";

    /// <summary>
    /// Morfik Page (client)
    /// </summary>
    public const string cDocKind_MorfikPage = "MorfikPage";

    /// <summary>
    /// Morfik Form (client)
    /// </summary>
    public const string cDocKind_MorfikForm = "MorfikForm";

    /// <summary>
    /// Morfik Report
    /// </summary>
    public const string cDocKind_MorfikReport = "MorfikReport";

    /// <summary>
    /// Morfik Query (server)
    /// </summary>
    public const string cDocKind_MorfikQuery = "MorfikQuery";

    /// <summary>
    /// Morfik Table
    /// </summary>
    public const string cDocKind_MorfikTable = "MorfikTable";

    /// <summary>
    /// Morfik Module
    /// </summary>
    public const string cDocKind_MorfikModule = "MorfikModule";

    /// <summary>
    /// Morfik WebService
    /// </summary>
    public const string cDocKind_MorfikWebMethod = "MorfikWebMethod";

    /// <summary>
    /// Morfik Widget
    /// </summary>
    public const string cDocKind_MorfikWidget = "MorfikWidget";

    /// <summary>
    /// Morfik Debug Source Connector
    /// </summary>
    public const string cDocKind_MorfikDebugSource = "MorfikDebugSource";

    /// <summary>
    /// Morfik Debug Scripts
    /// </summary>
    public const string cDocKind_MorfikDebugScripts = "MorfikDebugScripts";

    /// <summary>
    /// Morfik Relationships
    /// </summary>
    public const string cDocKind_MorfikRelationships = "MorfikRelationships";

    /// <summary>
    /// Melnotro Misc Lib
    /// </summary>
    public const string cDocKind_MelnotroLib = "MelnotroLib";

    /// <summary>
    /// Assembler source
    /// </summary>
    public const string cDocKind_Asm = "ASM";

    /// <summary>
    /// Char constant
    /// </summary>
    public const char cDocKind_C = 'C';

    /// <summary>
    /// C++ source
    /// </summary>
    public const string cDocKind_Cpp = "CPP";

    /// <summary>
    /// Char constant
    /// </summary>
    public const char cDocKind_H = 'H';

    /// <summary>
    /// CAMtastic
    /// </summary>
    public const string cDocKind_Camtastic = "CAMTASTIC";

    /// <summary>
    /// Cadstar ASCII file
    /// </summary>
    public const string cDocKind_Ckt = "CKT";

    /// <summary>
    /// Component library
    /// </summary>
    public const string cDocKind_CmpLib = "CmpLib";

    /// <summary>
    /// Constraint file
    /// </summary>
    public const string cDocKind_Constraint = "CONSTRAINT";

    /// <summary>
    /// CorePlus project
    /// </summary>
    public const string cDocKind_CoreProject = "COREPROJECT";

    /// <summary>
    /// CSV file
    /// </summary>
    public const string cDocKind_CSV = "CSV";

    /// <summary>
    /// CUPL source
    /// </summary>
    public const string cDocKind_Cupl = "CUPL";

    /// <summary>
    /// DatabaseLink file
    /// </summary>
    public const string cDocKind_DatabaseLink = "DATABASELINK";

    /// <summary>
    /// Melnotro Database Library (Documents)
    /// </summary>
    public const string cDocKind_DatabaseLib = "DATABASELIB";

    /// <summary>
    /// SVN Database Library (Documents)
    /// </summary>
    public const string cDocKind_SVNDatabaseLib = "SVNDATABASELIB";

    /// <summary>
    /// disassembly
    /// </summary>
    public const string cDocKind_Disassembly = "DISASSEMBLY";

    /// <summary>
    /// edif format
    /// </summary>
    public const string cDocKind_Edif = "EDIF";

    /// <summary>
    /// Edit script
    /// </summary>
    public const string cDocKind_EditScript = "EDITSCRIPT";

    /// <summary>
    /// Edit script (Drawing Server)
    /// </summary>
    public const string cDocKind_EditScriptDS = "EDITSCRIPTDS";

    /// <summary>
    /// Edit script (Basic Script Server)
    /// </summary>
    public const string cDocKind_EditScriptVBS = "EDITSCRIPTVBS";

    /// <summary>
    /// Edit script (JS or TCL)
    /// </summary>
    public const string cDocKind_EditScriptJS = "EDITSCRIPTJS";

    /// <summary>
    /// Edit script (Drawing Server Unit)
    /// </summary>
    public const string cDocKind_EditScriptDSUnit = "EDITSCRIPTDSUNIT";

    /// <summary>
    /// Edit script (Drawing Server Form)
    /// </summary>
    public const string cDocKind_EditScriptDSForm = "EDITSCRIPTDSFORM";

    /// <summary>
    /// Edit script (Drawing Server Data Module)
    /// </summary>
    public const string cDocKind_EditScriptDSDataModule = "EDITSCRIPTDSDATAMODULE";

    /// <summary>
    /// Edit script (Basic Unit)
    /// </summary>
    public const string cDocKind_EditScriptBasUnit = "EDITSCRIPTBAS";

    /// <summary>
    /// Edit script (Tcl (TKP), .Tcl and .Tk)
    /// </summary>
    public const string cDocKind_EditScriptTclUnit = "EDITSCRIPTTCL";

    /// <summary>
    /// Edit script (Basic Script Server Unit)
    /// </summary>
    public const string cDocKind_EditScriptVBSUnit = "EDITSCRIPTVBSUNIT";

    /// <summary>
    /// Edit script (Basic Script Server Form)
    /// </summary>
    public const string cDocKind_EditScriptVBSForm = "EDITSCRIPTVBSFORM";

    /// <summary>
    /// Edit script (Basic Script Server Data Module)
    /// </summary>
    public const string cDocKind_EditScriptVBSDataModule = "EDITSCRIPTVBSDATAMODULE";

    /// <summary>
    /// Edit script (JS or TCL Unit)
    /// </summary>
    public const string cDocKind_EditScriptJSUnit = "EDITSCRIPTJSUNIT";

    /// <summary>
    /// Edit script (JS or TCL Form)
    /// </summary>
    public const string cDocKind_EditScriptJSForm = "EDITSCRIPTJSFORM";

    /// <summary>
    /// Edit script (JS or TCL Data Module)
    /// </summary>
    public const string cDocKind_EditScriptJSDataModule = "EDITSCRIPTJSDATAMODULE";

    /// <summary>
    /// Edit script - JIM Instrument
    /// </summary>
    public const string cDocKind_EditScriptInstrument = "EDITSCRIPTINSTRUMENT";

    /// <summary>
    /// Edit script - include
    /// </summary>
    public const string cDocKind_EditScriptInclude = "EDITSCRIPTINCLUDE";

    /// <summary>
    /// Embedded Project
    /// </summary>
    public const string cDocKind_EmbeddedProject = "EMBEDDEDPROJECT";

    /// <summary>
    /// FavLink file
    /// </summary>
    public const string cDocKind_FavLink = "FAVLINK";

    /// <summary>
    /// fpga flow
    /// </summary>
    public const string cDocKind_Fpgaflow = "FPGAFLOW";

    /// <summary>
    /// fpga project - doesn't exist in database, but constructed by project manager for
    /// legacy reasons
    /// </summary>
    public const string cDocKind_FpgaProject = "FPGAPROJECT";

    /// <summary>
    /// fpga workspace - doesn't exist in database, but constructed by project manager for
    /// legacy reasons
    /// </summary>
    public const string cDocKind_FpgaWorkspace = "FPGAWORKSPACE";

    /// <summary>
    /// Free Documents project
    /// </summary>
    public const string cDocKind_FreeDocsProject = "FREEDOCSPROJECT";

    /// <summary>
    /// HTML file
    /// </summary>
    public const string cDocKind_Html = "HTML";

    /// <summary>
    /// XML file
    /// </summary>
    public const string cDocKind_Xml = "XML";

    /// <summary>
    /// HTML Help file
    /// </summary>
    public const string cDocKind_HtmlHelp = "HTMLHELP";

    /// <summary>
    /// Integrated Library
    /// </summary>
    public const string cDocKind_IntegratedLibrary = "INTEGRATEDLIBRARY";

    /// <summary>
    /// Integrated Library
    /// </summary>
    public const string cDocKind_IntLibrary = "INTLIBRARY";

    /// <summary>
    /// logic analyser file
    /// </summary>
    public const string cDocKind_LogicAnalyser = "LogicAnalyser";

    /// <summary>
    /// Analog to digital file
    /// </summary>
    public const string cDocKind_LogicAnalyserAnalog = "LogicAnalyserAnalog";

    /// <summary>
    /// MDB file
    /// </summary>
    public const string cDocKind_MDB = "MDB";

    /// <summary>
    /// mdl
    /// </summary>
    public const string cDocKind_Mdl = "MDL";

    /// <summary>
    /// Nexar Package
    /// </summary>
    public const string cDocKind_Nsx = "NSX";

    /// <summary>
    /// Output job file
    /// </summary>
    public const string cDocKind_OutputJob = "OUTPUTJOB";

    /// <summary>
    /// pcad pcb file
    /// </summary>
    public const string cDocKind_PCADPCB = "PCADPCB";

    /// <summary>
    /// Pcb design file
    /// </summary>
    public const string cDocKind_Pcb = "PCB";

    /// <summary>
    /// Embedded Pcb design file
    /// </summary>
    public const string cDocKind_CSPCB = "CSPCB";

    /// <summary>
    /// 3D
    /// </summary>
    public const string cDocKind_Pcb3DR = "Pcb3DR";

    /// <summary>
    /// Specctra session file
    /// </summary>
    public const string cDocKind_Situs = "SITUS";

    /// <summary>
    /// Specctra Design file
    /// </summary>
    public const string cDocKind_SpecctraDSN = "Specctra_DSN";
    
    /// <summary>
    /// Pcb 3D library file
    /// </summary>
    public const string cDocKind_Pcb3DLib = "PCB3DLIB";

    /// <summary>
    /// Pcb library file
    /// </summary>
    public const string cDocKind_PcbLib = "PCBLIB";

    /// <summary>
    /// Pulsar library file
    /// </summary>
    public const string cDocKind_PvLib = "PVLIB";

    /// <summary>
    /// PCAD library file
    /// </summary>
    public const string cDocKind_PCADLIB = "PCADLIB";

    /// <summary>
    /// PCB project
    /// </summary>
    public const string cDocKind_PcbProject = "PCBPROJECT";

    /// <summary>
    /// PCB project structure
    /// </summary>
    public const string cDocKind_PcbProjectStructure = "PCBPROJECTSTRUCTURE";

    /// <summary>
    /// PCB project variants
    /// </summary>
    public const string cDocKind_PcbProjectVariants = "PCBPROJECTVARIANTS";

    /// <summary>
    /// Embedded PCB project
    /// </summary>
    public const string cDocKind_CSPcbProject = "CSPCBPROJECT";

    /// <summary>
    /// PDF documents file
    /// </summary>
    public const string cDocKind_PDF = "PDF";

    /// <summary>
    /// Pick a task
    /// </summary>
    public const string cDocKind_PickATask = "PICKATASK";

    /// <summary>
    /// Profiler view
    /// </summary>
    public const string cDocKind_Profiler = "PROFILER";

    /// <summary>
    /// Project group file
    /// </summary>
    public const string cDocKind_ProjectGroup = "PROJECTGROUP";

    /// <summary>
    /// Cylelor netlist file
    /// </summary>
    public const string cDocKind_CylelorNetlist = "PROTELNETLIST";

    /// <summary>
    /// schematics file
    /// </summary>
    public const string cDocKind_Sch = "SCH";

    /// <summary>
    /// Embedded Schematics file
    /// </summary>
    public const string cDocKind_CSSch = "CSSch";

    /// <summary>
    /// Schematic library file
    /// </summary>
    public const string cDocKind_Schlib = "SCHLIB";

    /// <summary>
    /// Values here are const, so callers compile them in; changing one leaves already built callers
    /// with the old text until they are rebuilt.
    /// </summary>
    public const string cDocKind_OpenBus = "OPENBUS";

    /// <summary>
    /// Shares the OPENBUS prefix with the entry above; compare kind strings whole, not by prefix,
    /// to keep the two apart.
    /// </summary>
    public const string cDocKind_OpenBusComp = "OPENBUSCOMP";

    /// <summary>
    /// Basic script project
    /// </summary>
    public const string cDocKind_ScriptProject = "SCRIPTPROJECT";

    /// <summary>
    /// Plot file
    /// </summary>
    public const string cDocKind_Simdata = "SIMDATA";

    /// <summary>
    /// PIN Model library file
    /// </summary>
    public const string cDocKind_SIPinModelLibrary = "SIPINMODELLIBRARY";

    /// <summary>
    /// targets
    /// </summary>
    public const string cDocKind_Targets = "TARGETS";

    /// <summary>
    /// text file
    /// </summary>
    public const string cDocKind_Text = "TEXT";

    /// <summary>
    /// vhdl source
    /// </summary>
    public const string cDocKind_Vhdl = "VHDL";

    /// <summary>
    /// verilog source
    /// </summary>
    public const string cDocKind_Verilog = "VERILOG";

    /// <summary>
    /// vhdl library
    /// </summary>
    public const string cDocKind_VhdLib = "VHDLIB";

    /// <summary>
    /// VHDL simulation file
    /// </summary>
    public const string cDocKind_VhdlSim = "VHDLSIM";

    /// <summary>
    /// vhd test files
    /// </summary>
    public const string cDocKind_VhdTst = "VHDTST";

    /// <summary>
    /// Vendor constraints file
    /// </summary>
    public const string cDocKind_VendorConstraint = "VENDORCONSTRAINT";

    /// <summary>
    /// verilog test files
    /// </summary>
    public const string cDocKind_VerTst = "VERTST";

    /// <summary>
    /// virtual quartus file
    /// </summary>
    public const string cDocKind_VQM = "VQM";

    /// <summary>
    /// Wave data file
    /// </summary>
    public const string cDocKind_Wave = "WAVE";

    /// <summary>
    /// vhdl/verilog simulation output
    /// </summary>
    public const string cDocKind_WaveSim = "WAVESIM";

    /// <summary>
    /// Template pcb file
    /// </summary>
    public const string cDocKind_DefaultPcb = "DefaultPcb";

    /// <summary>
    /// Template pcblib file
    /// </summary>
    public const string cDocKind_DefaultPcbLib = "DefaultPcbLib";

    /// <summary>
    /// Template .Dot file
    /// </summary>
    public const string cDocKind_SchTemplate = "SCHDOT";

    /// <summary>
    /// annotation file
    /// </summary>
    public const string cDocKind_Annotation = "Annotation";

    /// <summary>
    /// Harness Definition File
    /// </summary>
    public const string cDocKind_HarnessDefinition = "HARNESS";

    /// <summary>
    /// EPM Test file
    /// </summary>
    public const string cDocKind_EPM_Test = "EPM_Test";

    /// <summary>
    /// Embedded Stack file
    /// </summary>
    public const string cDocKind_EmbeddedStack = "EmbeddedStack";

    /// <summary>
    /// GUI Designer saved substack.
    /// </summary>
    public const string cDocKind_AGUIDesign = "AGUIDesign";

    /// <summary>
    /// AR to/from principal values
    /// </summary>
    public const string cDocKind_Releases = "Releases";

    /// <summary>
    /// Sits alongside cDocKind_ProjectReleaseView below; PCB and project release views are separate
    /// kinds.
    /// </summary>
    public const string cDocKind_PCBReleaseView = "PCBReleaseView";

    /// <summary>
    /// Project Release file
    /// </summary>
    public const string cDocKind_ProjectReleaseView = "ProjectReleaseView";

    /// <summary>
    /// Revision principal values
    /// </summary>
    public const string cDocKind_RevisionScheme = "RevisionScheme";

    /// <summary>
    /// Released items that may not appear as files in the View
    /// </summary>
    public const string cDocKind_ReleasedItem = "RELEASEDITEM";

    /// <summary>
    /// Xilinx Verified (.VER) Library Modules
    /// </summary>
    public const string cDocKind_VerLib = "VERLIB";

    /// <summary>
    /// Values from here down are mostly mixed case; ordinary .NET string equality is
    /// case-sensitive, so callers using it must match the exact casing.
    /// </summary>
    public const string cDocKind_HWPart = "HWPart";

    /// <summary>
    /// One letter apart from cDocKind_SiModel below, in both name and value; the two are separate
    /// kinds.
    /// </summary>
    public const string cDocKind_SimModel = "SimModel";

    /// <summary>
    /// Not the same kind as cDocKind_SimModel above despite the near-identical name and value.
    /// </summary>
    public const string cDocKind_SiModel = "SiModel";

    public const string cDocKind_PartChoiceList = "PartChoiceList";

    public const string cDocKind_BOM = "BOM";

    /// <summary>
    /// Distinct from cDocKind_BOM above; a virtual BOM is a kind of its own, not a flag on a BOM.
    /// </summary>
    public const string cDocKind_VirtualBOM = "VirtualBOM";

    public const string cDocKind_DeviceClass = "DeviceClass";

    public const string cDocKind_DataClass = "DataClass";

    public const string cDocKind_SeaOfDocuments = "SeaOfDocuments";

    /// <summary>
    /// Match on the full value, not on the constant's name, which drops most of it.
    /// </summary>
    public const string cDocKind_3DModelDoc = "Melnotro3DModelDocument";

    /// <summary>
    /// The value is longer than the constant's name suggests; stored and compared text is the full
    /// value.
    /// </summary>
    public const string cDocKind_FreeBinaryDoc = "MelnotroBinaryFileDocument";

    /// <summary>
    /// The value LsmDoc does not repeat the constant's name; anything stored or compared uses
    /// LsmDoc.
    /// </summary>
    public const string cDocKind_LayerStackup = "LsmDoc";

    public const string cDocKind_PcbDrawing = "PcbDrawing";

    /// <summary>
    /// Document and sheet templates are two kinds whose values differ only in their middle word.
    /// </summary>
    public const string cDocKind_DraftsmanDocumentTemplate = "DraftsmanDocumentTemplate";

    public const string cDocKind_DraftsmanSheetTemplate = "DraftsmanSheetTemplate";

    public const string cDocKind_LibraryMigrator = "LibraryMigrator";

    /// <summary>
    /// The plain value Project is not cDocKind_PcbProject or any other project kind here.
    /// </summary>
    public const string cDocKind_Project = "Project";

    /// <summary>
    /// Value CMPT does not repeat the constant's name, and it differs from cDocKind_CmpLib.
    /// </summary>
    public const string cDocKind_CmpTemplate = "CMPT";

    public const string cDocKind_Preferences = "Preferences";

    public const string cDocKind_Engagement = "Engagement";

    public const string cDocKind_Solution = "Solution";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_DDB = "DDB";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_DRATATIA7_CIS = "DRATATIA7_CIS";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_DRATATIA7_DSN = "DRATATIA7_DSN";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_DRATATIA7_MAX = "DRATATIA7_MAX";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_DRATATIA7_OLB = "DRATATIA7_OLB";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_PCAD16_SCH = "PCAD16_SCH";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_PCAD16_BIN_SCH = "PCAD16_BIN_SCH";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_PCAD16_PCB = "PCAD16_PCB";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_PCAD16_NETLIST = "PCAD16_NETLIST";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_PCAD16_BIN_PCB = "PCAD16_BIN_PCB";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_PCAD16_LIA = "PCAD16_LIA";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_OLD_PCAD_LIB = "OLD_PCAD_LIB";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_DRATATIA7_LLB = "DRATATIA7_LLB";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_CIRCUITMAKER2000_CKT = "CM2000_CKT";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_CIRCUITMAKER2000_LIB = "CM2000_LIB";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_CIRCUITMAKER2000_DEVLIB = "CM2000_DEVLIB";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_PADS_PCB = "PADS_PCB";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_PADS_PCBLib = "PADS_PCBLib";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_PADS_Logic = "PADS_Logic";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_PADS_PartLib = "PADS_PartLib";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_PADS_CAELib = "PADS_CAELib";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_DxDesigner_SCH = "DxDesigner_SCH";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_DxDesigner_SCHLib = "DxDesigner_SCHLIB";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_Allegro_PCB = "Allegro_PCB";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_CADSTAR_File = "CADSTAR_File";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_Expedition_File = "Expedition_File";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_EAGLE_File = "EAGLE_File";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_Mentor_DX_File = "Mentor_DX_File";

    /// <summary>
    /// Foreign FileType
    /// </summary>
    public const string cDocKind_NGC = "NGC";

    /// <summary>
    /// new project structure object kind string names - these will be displayed to the user
    /// </summary>
    public const string cObjectKindString_BoardProject = "PCB Project";

    /// <summary>
    /// Shown to the user like cObjectKindString_BoardProject, so this is display text, not a kind
    /// identifier; its value matches no document kind here.
    /// </summary>
    public const string cObjectKindString_FreeDocumentsProject = "Free Documents";

    // default configuration name
    public const string cDefaultConfigurationName = "Default - All Constraints";

    /// <summary>
    /// Embedded counterpart of cDefaultConfigurationName; the two texts differ, so the embedded
    /// default is told apart from the general one by name.
    /// </summary>
    public const string cDefaultConfigurationNameEmbedded = "Default";

    // default debug configuration name
    public const string cConfigurationName_Debug = "Debug";

    // default release configuration name
    public const string cConfigurationName_Release = "Release";

    /// <summary>
    /// Same value as cDocKind_ProjectGroup, so a kind string cannot tell a workspace from a project
    /// group; both names compare equal to the same text.
    /// </summary>
    public const string cDocKind_Workspace = "PROJECTGROUP";
    /// <summary>
    /// Differs from every other kind value in this class, so it cannot collide with a real kind.
    /// </summary>
    public const string cDocKind_Unknown = "UNKNOWN";
    /// <summary>
    /// Sub-kind values form their own set; none of them equals any document kind value in this
    /// class.
    /// </summary>
    public const string cDocSubKind_Undefined = "UNDEF_DOCSUBKIND";
    /// <summary>
    /// Shares the _TEXT suffix with cDocSubKind_ODBTEXT; the two are distinct sub-kinds.
    /// </summary>
    public const string cDocSubKind_CAMTEXT = "CAM_TEXT";
    public const string cDocSubKind_ODBTEXT = "ODB_TEXT";
    /// <summary>
    /// Not the same text as cDocKind_Camtastic; a sub-kind and a document kind are not
    /// interchangeable.
    /// </summary>
    public const string cDocSubKind_CAM = "CAM_CAMTASTIC";

    /// <summary>
    /// Harness Design
    /// </summary>
    public const string cDocKind_HarnessDesign = "HarnessDesign";

    /// <summary>
    /// Harness Wiring Diagram
    /// </summary>
    public const string cDocKind_HarnessWiringDiagram = "HarnessWiringDiagram";

    /// <summary>
    /// Harness Document Harness Layout
    /// </summary>
    public const string cDocKind_HarnessLayoutDrawing = "HarnessLayoutDrawing";

    /// <summary>
    /// Harness Library
    /// </summary>
    public const string cDocKind_HarnessLibrary = "HarnessLibrary";

    /// <summary>
    /// Harness Drawing
    /// </summary>
    public const string cDocKind_HarnessDrawing = "HarnessDrawing";

    /// <summary>
    /// Paired with cDocKind_HarnessWiringDiagram; the value is that kind plus a Template suffix,
    /// yet it is a separate kind.
    /// </summary>
    public const string cDocKind_HarnessWiringDiagramTemplate = "HarnessWiringDiagramTemplate";

    /// <summary>
    /// Same pattern as the wiring diagram template: cDocKind_HarnessLayoutDrawing plus Template, a
    /// kind of its own.
    /// </summary>
    public const string cDocKind_HarnessLayoutDrawingTemplate = "HarnessLayoutDrawingTemplate";

    /// <summary>
    /// Fixed product line guid of CircuitMaker
    /// </summary>
    public const string cProductLineGUID_CircuitMaker = "7673202F-D04D-4367-8D6A-CB17B3438302";

    /// <summary>
    /// Multiboard_SchematicDoc
    /// </summary>
    public const string cDocKind_Multiboard_SchematicDoc = "MultiBoardSchematic";

    /// <summary>
    /// Multiboard_AsssemblyDoc
    /// </summary>
    public const string cDocKind_Multiboard_AssemblyDoc = "MultiBoardAssembly";
}
