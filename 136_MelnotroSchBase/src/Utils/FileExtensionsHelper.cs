namespace Melnotro.Sch.Base.Utils
{
    using System.Collections.Generic;
    using System.IO;
    using Melnotro.Sch.Base.Extensions;

    /// <summary>
    /// A static class representing default file extensions in DXP/Melnotro.
    /// </summary>
    public static class FileExtensionsHelper
    {
        /// <summary>
        /// The PCB project file extension.
        /// </summary>
        public const string PcbProjectFileExtension = ".PrjPcb";

        /// <summary>
        /// The harness project file extension.
        /// </summary>
        public const string HarnessProjectFileExtension = ".PrjHar";

        /// <summary>
        /// The harness file extension.
        /// </summary>
        public const string HarnessFileExtension = ".Harness";

        /// <summary>
        /// The annotation file extension.
        /// </summary>
        public const string AnnotationFileExtension = ".Annotation";

        /// <summary>
        /// The original schematic library file extension.
        /// </summary>
        public const string SchLibraryFileExtension = ".SchLib";

        /// <summary>
        /// The integrated library file extension.
        /// </summary>
        public const string IntegratedLibraryFileExtension = ".IntLib";

        /// <summary>
        /// The database library file extension.
        /// </summary>
        public const string DbLibFileExtension = ".DbLib";

        /// <summary>
        /// The SVN database library file extension.
        /// </summary>
        public const string SvnDbLibFileExtension = ".SvnDbLib";

        /// <summary>
        /// The vault component library file extension.
        /// </summary>
        public const string VaultCmpLibraryFileExtension = ".CmpLib";

        /// <summary>
        /// The original schematic document file extension.
        /// </summary>
        public const string SchDocFileExtension = ".SchDoc";

        /// <summary>
        /// The original schematic template file extension.
        /// </summary>
        public const string SchDotFileExtension = ".SchDot";

        /// <summary>
        /// The obsolete schematic file extension.
        /// </summary>
        public const string SchFileExtension = ".sch";

        /// <summary>
        /// The harness wiring diagram file extension.
        /// </summary>
        public const string HarnessWiringDiagramFileExtension = ".WirDoc";

        /// <summary>
        /// The harness layout drawing file extension.
        /// </summary>
        public const string HarnessLayoutDrawingFileExtension = ".LdrDoc";

        /// <summary>
        /// The harness wiring diagram template file extension.
        /// </summary>
        public const string HarnessWiringDiagramTemplateFileExtension = ".WirDot";

        /// <summary>
        /// The harness layout drawing template file extension.
        /// </summary>
        public const string HarnessLayoutDrawingTemplateFileExtension = ".LdrDot";

        /// <summary>
        /// The harness library file extension.
        /// </summary>
        public const string HarnessLibraryFileExtension = ".HarnessLib";

        /// <summary>
        /// The bmp file extension.
        /// </summary>
        public const string BmpFileExtension = ".bmp";

        /// <summary>
        /// The dib file extension.
        /// </summary>
        public const string DibFileExtension = ".dib";

        /// <summary>
        /// The rle file extension.
        /// </summary>
        public const string RleFileExtension = ".rle";

        /// <summary>
        /// The jpg file extension.
        /// </summary>
        public const string JpgFileExtension = ".jpg";

        /// <summary>
        /// The jpeg file extension.
        /// </summary>
        public const string JpegFileExtension = ".jpeg";

        /// <summary>
        /// The emf file extension.
        /// </summary>
        public const string EmfFileExtension = ".emf";

        /// <summary>
        /// The wmf file extension.
        /// </summary>
        public const string WmfFileExtension = ".wmf";

        /// <summary>
        /// The svg file extension.
        /// </summary>
        public const string SvgFileExtension = ".svg";

        /// <summary>
        /// The png file extension.
        /// </summary>
        public const string PngFileExtension = ".png";

        /// <summary>
        /// The gif file extension.
        /// </summary>
        public const string GifFileExtension = ".gif";

        /// <summary>
        /// The json file extension.
        /// </summary>
        public const string JsonFileExtension = ".json";

        /// <summary>
        /// The mdl simulation library file extension.
        /// </summary>
        public const string MdlSimLibraryFileExtension = ".mdl";

        /// <summary>
        /// The ckt simulation library file extension.
        /// </summary>
        public const string CktSimLibraryFileExtension = ".ckt";

        /// <summary>
        /// The lib simulation library file extension.
        /// </summary>
        public const string LibSimLibraryFileExtension = ".lib";

        /// <summary>
        /// The Electronics System Design document file extension.
        /// </summary>
        public const string ElectronicsSystemDesignDocumentFileExtension = ".EsdDoc";

        /// <summary>
        /// The Electronics System Design document template file extension.
        /// </summary>
        public const string ElectronicsSystemDesignDocumentTemplateFileExtension = ".EsdDot";

        /// <summary>
        /// The Step file extension.
        /// </summary>
        public const string StepFileExtension = ".step";

        /// <summary>
        /// The Parasolid file extension.
        /// </summary>
        public const string ParasolidFileExtension = ".x_t";

        // DXP Sch extensions
        private static readonly Dictionary<string, string> FileExtensionToDocKind = Init();

        /// <summary>
        /// Builds the extension-to-kind table once, when the type is first used. Keys are matched
        /// case-insensitively, so ".schdoc" and ".SchDoc" find the same entry. Keys that differ
        /// only in case count as the same key, and a second one would make the initializer throw on
        /// first use. Many extensions share one kind, for example "SCH" is the kind for five of
        /// them.
        /// </summary>
        private static Dictionary<string, string> Init()
        {
            // OrdinalIgnoreCase keeps lookups free of the current culture, so the same extension
            // maps to the same kind on every machine. Every key carries its leading dot, so
            // callers must pass ".pcb" rather than "pcb".
            return new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
            {
                { ".htm", "HTML" },
                { ".html", "HTML" },
                { ".xml", "XML" },
                { ".txt", "TEXT" },
                { ".rtf", "RTF" },
                { ".net", "CylelorNetlist" },
                { ".pld", "TEXT" },
                { ".nsx", "NSX" },
                { CktSimLibraryFileExtension, "CKT" },
                { MdlSimLibraryFileExtension, "MDL" },
                { ".lb", "LB" },
                { ".ibs", "IBS" },
                { ".SimData", "SimModelData" },
                { ".SiData", "SiModelData" },
                { ".PcbData", "PcbModelData" },
                { ".Pcb3dData", "Pcb3dModelData" },
                { ".bas", "EditScriptBas" },
                { ".pas", "EditScriptDS" },
                { ".inc", "EditScriptInclude" },
                { ".tcl", "EditScriptTcl" },
                { ".vbs", "EditScriptVBS" },
                { ".js", "EditScriptJS" },
                { ".edf", "EDIF" },
                { ".edi", "EDIF" },
                { ".edif", "EDIF" },
                { ".edn", "EDIF" },
                { ".PcbDoc", "PCB" },
                { ".pcb", "PCB" },
                { ".PcadPcb", "PCB" },
                { ".PcbLib", "PCBLIB" },
                { ".PvLib", "PVLIB" },
                { SchDocFileExtension, "SCH" },               // Sch supports this document type, save as sch7 format can change sch->sch7, so it work anyway
                { SchFileExtension, "SCH" },                  // Sch supports this document type
                { ".dot", "SCH" },
                { SchDotFileExtension, "SCH" },               // Sch supports this document type
                { ".prj", "SCH" },
                { SchLibraryFileExtension, "SCHLIB" },        // Sch supports this document type
                { ".SymLib", "SYMLIB" },
                { LibSimLibraryFileExtension, "SCHLIB" },
                { ".BomDoc", "BOM" },
                { ".c", "C" },
                { ".h", "H" },
                { ".cpp", "CPP" },
                { ".oil", "OIL" },
                { PcbProjectFileExtension, "PcbProject" },
                { ".PrjScr", "ScriptProject" },
                { ".LibPkg", "IntegratedLibrary" },
                { ".vhd", "VHDL" },
                { ".vhdl", "VHDL" },
                { ".VhdLib", "VHDLIB" },
                { ".VhdTst", "VHDTST" },
                { ".si", "TEXT" },
                { ".DsnWrk", "PROJECTGROUP" },
                { ".PrjGrp", "PROJECTGROUP" },
                { ".ddb", "PROJECTGROUP" },
                { ".sdf", "SIMDATA" },
                { ".wo", "TEXT" },
                { ".so", "WAVE" },
                { ".wvf", "WAVE" },
                { ".cam", "CAMTASTIC" },
                { ".gbr", "CAMTASTIC" },
                { ".gtl", "CAMTASTIC" },
                { ".g1", "CAMTASTIC" },
                { ".g2", "CAMTASTIC" },
                { ".g3", "CAMTASTIC" },
                { ".g4", "CAMTASTIC" },
                { ".g5", "CAMTASTIC" },
                { ".g6", "CAMTASTIC" },
                { ".g7", "CAMTASTIC" },
                { ".g8", "CAMTASTIC" },
                { ".g9", "CAMTASTIC" },
                { ".g10", "CAMTASTIC" },
                { ".g11", "CAMTASTIC" },
                { ".g12", "CAMTASTIC" },
                { ".g13", "CAMTASTIC" },
                { ".g14", "CAMTASTIC" },
                { ".g15", "CAMTASTIC" },
                { ".g16", "CAMTASTIC" },
                { ".g17", "CAMTASTIC" },
                { ".g18", "CAMTASTIC" },
                { ".g19", "CAMTASTIC" },
                { ".g20", "CAMTASTIC" },
                { ".g21", "CAMTASTIC" },
                { ".g22", "CAMTASTIC" },
                { ".g23", "CAMTASTIC" },
                { ".g24", "CAMTASTIC" },
                { ".g25", "CAMTASTIC" },
                { ".g26", "CAMTASTIC" },
                { ".g27", "CAMTASTIC" },
                { ".g28", "CAMTASTIC" },
                { ".g29", "CAMTASTIC" },
                { ".g30", "CAMTASTIC" },
                { ".gbl", "CAMTASTIC" },
                { ".gto", "CAMTASTIC" },
                { ".gbo", "CAMTASTIC" },
                { ".gtp", "CAMTASTIC" },
                { ".gbp", "CAMTASTIC" },
                { ".gts", "CAMTASTIC" },
                { ".gbs", "CAMTASTIC" },
                { ".gp1", "CAMTASTIC" },
                { ".gp2", "CAMTASTIC" },
                { ".gp3", "CAMTASTIC" },
                { ".gp4", "CAMTASTIC" },
                { ".gp5", "CAMTASTIC" },
                { ".gp6", "CAMTASTIC" },
                { ".gp7", "CAMTASTIC" },
                { ".gp8", "CAMTASTIC" },
                { ".gp9", "CAMTASTIC" },
                { ".gp10", "CAMTASTIC" },
                { ".gp11", "CAMTASTIC" },
                { ".gp12", "CAMTASTIC" },
                { ".gp13", "CAMTASTIC" },
                { ".gp14", "CAMTASTIC" },
                { ".gp15", "CAMTASTIC" },
                { ".gp16", "CAMTASTIC" },
                { ".gdg", "CAMTASTIC" },
                { ".gg1", "CAMTASTIC" },
                { ".ggg", "CAMTASTIC" },
                { ".gko", "CAMTASTIC" },
                { ".gm1", "CAMTASTIC" },
                { ".gm2", "CAMTASTIC" },
                { ".gm3", "CAMTASTIC" },
                { ".gm4", "CAMTASTIC" },
                { ".gm5", "CAMTASTIC" },
                { ".gm6", "CAMTASTIC" },
                { ".gm7", "CAMTASTIC" },
                { ".gm8", "CAMTASTIC" },
                { ".gm9", "CAMTASTIC" },
                { ".gm10", "CAMTASTIC" },
                { ".gm11", "CAMTASTIC" },
                { ".gm12", "CAMTASTIC" },
                { ".gm13", "CAMTASTIC" },
                { ".gm14", "CAMTASTIC" },
                { ".gm15", "CAMTASTIC" },
                { ".gm16", "CAMTASTIC" },
                { ".gm17", "CAMTASTIC" },
                { ".gm18", "CAMTASTIC" },
                { ".gm19", "CAMTASTIC" },
                { ".gm20", "CAMTASTIC" },
                { ".gm21", "CAMTASTIC" },
                { ".gm22", "CAMTASTIC" },
                { ".gm23", "CAMTASTIC" },
                { ".gm24", "CAMTASTIC" },
                { ".gm25", "CAMTASTIC" },
                { ".gm26", "CAMTASTIC" },
                { ".gm27", "CAMTASTIC" },
                { ".gm28", "CAMTASTIC" },
                { ".gm29", "CAMTASTIC" },
                { ".gm30", "CAMTASTIC" },
                { ".gm31", "CAMTASTIC" },
                { ".gm32", "CAMTASTIC" },
                { ".gd1", "CAMTASTIC" },
                { ".gdd", "CAMTASTIC" },
                { ".gpt", "CAMTASTIC" },
                { ".gpb", "CAMTASTIC" },
                { ".apr", "CAMTASTIC" },
                { ".apt", "CAMTASTIC" },
                { ".apr_lib", "CAMTASTIC" },
                { ".drl", "CAMTASTIC" },
                { ".Pcb3D", "PCB3D" },
                { ".hpp", "H" },
                { ".xrf", "TEXT" },
                { IntegratedLibraryFileExtension, "IntLibrary" },   // Sch supports this
                { DbLibFileExtension, "DATABASELIB" },              // Sch supports this
                { SvnDbLibFileExtension, "SVNDATABASELIB" },        // Sch supports this
                { ".SiLib", "SIPinModelLibrary" },
                { ".vx", "VHDLSIM" },
                { ".OutJob", "OUTPUTJOB" },
                { ".DbLink", "DATABASELINK" },
                { ".asm", "ASM" },
                { ".src", "ASM" },
                { ".FpgaFlow", "FPGAFLOW" },
                { ".FSMDoc", "FSM" },
                { ".PCB3DLib", "PCB3DLib" },
                { ".PickATask", "PICKATASK" },
                { ".Disassembly", "DISASSEMBLY" },
                { ".FreeFocs", "FREEDOCSPROJECT" },
                { ".page", "TARGETS" },
                { ".FpgaWorkspace", "FPGAWORKSPACE" },
                { ".Constraint", "Constraint" },
                { ".FpgTrg", "Constraint" },
                { ".LaxDig", "LogicAnalyser" },
                { ".LaxAn", "LogicAnalyserAnalog" },
                { ".CoreBuilder", "CoreBuilder" },
                { ".ProcessorTester", "ProcessorTester" },
                { ".ModelBuilder", "ModelBuilder" },
                { ".v", "Verilog" },
                { ".VerTst", "VERTST" },
                { ".VerLib", "VERLIB" },
                { ".ucf", "VendorConstraint" },
                { ".pdc", "VendorConstraint" },
                { ".sdc", "VendorConstraint" },
                { ".xcf", "VendorConstraint" },
                { ".tclq", "VendorConstraint" },
                { ".gcf", "VendorConstraint" },
                { ".lpf", "VendorConstraint" },
                { ".OpenBus", "OPENBUS" },
                { ".OpenBusComp", "OPENBUSCOMP" },
                { ".DsnItm", "DesignItem" },
                { ".MfcItm", "ManufacturedItem" },
                { HarnessFileExtension, "Harness" },                // Sch supports this
                { AnnotationFileExtension, "Annotation" },          // Sch supports this
                { ".Instrument", "EditScriptInstrument" },
                { ".SwPlatform", "EmbeddedStack" },
                { ".agui", "AGUIDesign" },
                { ".MelnotroLib", "MelnotroLib" },
                { VaultCmpLibraryFileExtension, "CmpLib" },    // Sch supports this
                { ".PCBReleaseView", "PCBReleaseView" },
                { ".RevisionScheme", "RevisionScheme" },
                { ".Item", "Releases" },
                { ".chclog", "Report" },
                { ".synthlog", "Report" },
                { ".rpt", "Report" },
                { ".part", "HWPart" },
                { ".SimModel", "SimModel" },
                { ".SiModel", "SiModel" },
                { ".PCL", "PartChoiceList" },
                { ".SoD", "SeaOfDocuments" },
                { ".cmpt", "CMPT" },
                { StepFileExtension, "Melnotro3DModelDocument" },
                { ".stp", "Melnotro3DModelDocument" },
                { ".sldprt", "Melnotro3DModelDocument" },
                { ParasolidFileExtension, "Melnotro3DModelDocument" },
                { ".x_b", "Melnotro3DModelDocument" },

                // Electronics System Design (Multiboard)
                { ".PrjMbd", "SystemDesign" },
                { ".MbaDoc", "MultiBoardAssembly" },
                { ".MbsDoc", "MultiBoardSchematic" },
                { ".stackup", "LsmDoc" },
                { ".pcbstackup", "LsmPcbDoc" },
                { ".dwfdot", "PcbDrawing" },
                { ".dwsdot", "PcbDrawing" },

                // Electronics System Design (Harness)
                { HarnessWiringDiagramFileExtension, "HarnessWiringDiagram" },      // Sch supports this
                { HarnessLayoutDrawingFileExtension, "HarnessLayoutDrawing" },      // Sch supports this
                { HarnessWiringDiagramTemplateFileExtension, "HarnessWiringDiagram" },      // Sch supports this
                { HarnessLayoutDrawingTemplateFileExtension, "HarnessLayoutDrawing" },      // Sch supports this
            };
        }

        /// <summary>
        /// Determines if the file is a schematic document.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is a schematic document, otherwise <see langword="false"/>.</returns>
        public static bool IsSchematicDocument(this string? fileName)
        {
            // A null name is not a schematic document, so callers need not check for null first.
            if (fileName is null)
            {
                return false;
            }

            // The whole name is tested as a suffix, not just the extension, so both a full path
            // and a bare ".sch" match. Templates (".SchDot") count here but not in
            // IsSchematicSheet.
            return fileName.EndsWith(SchDocFileExtension, System.StringComparison.OrdinalIgnoreCase) ||
                   fileName.EndsWith(SchDotFileExtension, System.StringComparison.OrdinalIgnoreCase) ||
                   fileName.EndsWith(SchFileExtension, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Determines if the file is a schematic sheet.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is a schematic sheet, otherwise <see langword="false"/>.</returns>
        public static bool IsSchematicSheet(string? fileName)
        {
            // A null name is not a sheet.
            if (fileName is null)
            {
                return false;
            }

            // Only documents count as sheets: ".SchDoc" and ".sch" match, while the ".SchDot"
            // template does not.
            return fileName.EndsWith(SchDocFileExtension, System.StringComparison.OrdinalIgnoreCase) ||
                   fileName.EndsWith(SchFileExtension, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Determines if the file is a harness document.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is a harness document, otherwise <see langword="false"/>.</returns>
        public static bool IsHarnessDocument(string? fileName)
        {
            // A null name is not a harness document.
            if (fileName is null)
            {
                return false;
            }

            // Accepts the two harness document kinds and their two templates. Harness libraries
            // and project files are left out; IsHarnessLibrary and IsHarnessProjectFile test
            // those.
            return IsHarnessWiringDiagram(fileName) ||
                   IsHarnessLayoutDrawing(fileName) ||
                   fileName.EndsWith(HarnessWiringDiagramTemplateFileExtension, System.StringComparison.OrdinalIgnoreCase) ||
                   fileName.EndsWith(HarnessLayoutDrawingTemplateFileExtension, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Determines if the file is a harness Wiring diagram.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is a harness wiring diagram, otherwise <see langword="false"/>.</returns>
        public static bool IsHarnessWiringDiagram(string? fileName) => fileName?.EndsWith(HarnessWiringDiagramFileExtension, System.StringComparison.OrdinalIgnoreCase) ?? false;

        /// <summary>
        /// Determines if the file is a harness Layout drawing.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is a harness layout drawing, otherwise <see langword="false"/>.</returns>
        public static bool IsHarnessLayoutDrawing(this string? fileName) => fileName?.EndsWith(HarnessLayoutDrawingFileExtension, System.StringComparison.OrdinalIgnoreCase) ?? false;

        /// <summary>
        /// Determines if the file is a harness library.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is a harness library, otherwise <see langword="false"/>.</returns>
        public static bool IsHarnessLibrary(string? fileName) => fileName?.EndsWith(HarnessLibraryFileExtension, System.StringComparison.OrdinalIgnoreCase) ?? false;

        /// <summary>
        /// Determines if the file is the pcb project file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is a pcb project file, otherwise <see langword="false"/>.</returns>
        public static bool IsPcbProjectFile(string? fileName) => fileName?.EndsWith(PcbProjectFileExtension, System.StringComparison.OrdinalIgnoreCase) ?? false;

        /// <summary>
        /// Determines if the file is the harness project file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is a harness project file, otherwise <see langword="false"/>.</returns>
        public static bool IsHarnessProjectFile(string? fileName) => fileName?.EndsWith(HarnessProjectFileExtension, System.StringComparison.OrdinalIgnoreCase) ?? false;

        /// <summary>
        /// Determines if the file is the harness file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is a harness file, otherwise <see langword="false"/>.</returns>
        public static bool IsHarnessFile(this string? fileName) => fileName?.EndsWith(HarnessFileExtension, System.StringComparison.OrdinalIgnoreCase) ?? false;

        /// <summary>
        /// Determines if the file is a schematic library file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is a schematic library file, otherwise <see langword="false"/>.</returns>
        public static bool IsSchLibraryFile(string? fileName) => fileName?.EndsWith(SchLibraryFileExtension, System.StringComparison.OrdinalIgnoreCase) ?? false;

        /// <summary>
        /// Determines if the file is a integrated library file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is an integrated library file, otherwise <see langword="false"/>.</returns>
        public static bool IsIntegratedLibrary(string? fileName) => fileName?.EndsWith(IntegratedLibraryFileExtension, System.StringComparison.OrdinalIgnoreCase) ?? false;

        /// <summary>
        /// Determines if the file is a db library file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is a db library file, otherwise <see langword="false"/>.</returns>
        public static bool IsDbLibraryFile(string? fileName)
        {
            // A null name is not a database library.
            if (fileName is null)
            {
                return false;
            }

            // Both plain and SVN database libraries count.
            return fileName.EndsWith(DbLibFileExtension, System.StringComparison.OrdinalIgnoreCase) ||
                   fileName.EndsWith(SvnDbLibFileExtension, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Determines if the file is an electronics system design document.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is an electronics system design document, otherwise <see langword="false"/>.</returns>
        public static bool IsElectronicsSystemDesignDocument(this string? fileName)
        {
            // A null name is not a system design document.
            if (fileName is null)
            {
                return false;
            }

            // Document and template extensions are both accepted.
            return fileName.EndsWith(ElectronicsSystemDesignDocumentFileExtension, System.StringComparison.OrdinalIgnoreCase) ||
                   fileName.EndsWith(ElectronicsSystemDesignDocumentTemplateFileExtension, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Determines if the file is a supported schematic or electronics system design document.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <returns> <see langword="true"/> if the file is a supported document, otherwise <see langword="false"/>.</returns>
        public static bool IsSupportedSchDocument(this string? fileName)
        {
            // A null name is rejected by both checks, so the result is false.
            return IsSchematicDocument(fileName) || IsElectronicsSystemDesignDocument(fileName);
        }

        /// <summary>
        /// Change the given file path to an Harness project file path
        /// </summary>
        /// <param name="fileName">file name / path</param>
        /// <returns>Harness project path</returns>
        public static string ChangeToHarnessFilePath(this string fileName)
        {
            // Replaces whatever extension the path has, or appends one if it has none. For
            // example, "a\b.PrjHar" becomes "a\b.Harness".
            return System.IO.Path.ChangeExtension(fileName, HarnessFileExtension);
        }

        /// <summary>
        /// Get document kind name of specific file extension
        /// </summary>
        /// <param name="fileExtension">document file extension</param>
        /// <returns>Document Kind name, if Unknown file extension returns Unknown +  file extension</returns>
        public static string GetDocumentKind(string? fileExtension)
        {
            // Expects an extension with its dot, matched without regard to case. A whole file name
            // is not split here, so "x.SchDoc" is not found.
            if (fileExtension is not null && FileExtensionToDocKind.TryGetValue(fileExtension, out string? docKind))
            {
                return docKind;
            }
            else
            {
                // Unknown input is marked by prefixing "UNKNOWN". For example, ".foo" gives
                // "UNKNOWN.foo", and null gives "UNKNOWN". IsSupportedFileExtension relies on this
                // prefix, so no real kind may start with "UNKNOWN" in any case.
                return "UNKNOWN" + fileExtension;
            }
        }

        /// <summary>
        /// Get default file extension for specific document kind.
        /// </summary>
        /// <param name="documentKind">document kind</param>
        /// <returns>default file extension for specific document kind, or an empty string if no default extension exist for provided document kind</returns>
        public static string GetDefaultExtensionForDocumentKind(string documentKind)
        {
            // A null kind has no default extension and gives the same empty result as an unknown
            // one.
            if (documentKind is null)
            {
                return string.Empty;
            }

            // This is a reverse lookup from kind back to extension, with the kind compared without
            // regard to case. Kinds shared by several extensions, such as "SCH" or "CAMTASTIC",
            // still yield a single extension.
            if (!FileExtensionToDocKind.TryGetKey(documentKind, System.StringComparer.OrdinalIgnoreCase, out var result))
            {
                return string.Empty;
            }

            // remove starting dot like '.SchDoc' -> 'SchDoc'
            if (result[0] == '.')
            {
                // The dot is stripped, so the caller gets "SchDoc", not ".SchDoc".
                result = result.Substring(1);
            }

            return result;
        }

        /// <summary>
        /// Check if file extension is supported by DXP
        /// </summary>
        /// <param name="fileExtension">file extension</param>
        /// <returns><see langword="true"/> if the file extension is recognized by Dxp<see langword="false"/>.</returns>
        public static bool IsSupportedFileExtension(string? fileExtension)
        {
            // A null extension is unsupported.
            if (fileExtension is null)
            {
                return false;
            }

            // Support means only that the extension has an entry in the table. The "UNKNOWN"
            // prefix produced by GetDocumentKind is the sole signal for a missing entry.
            return !GetDocumentKind(fileExtension).StartsWith("UNKNOWN", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
