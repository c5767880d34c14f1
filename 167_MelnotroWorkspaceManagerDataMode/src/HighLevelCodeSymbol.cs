/*
 * Models a sheet symbol standing for a high-level code block, adding hardware, JTAG, toolchain and
 * top-level interface settings plus lists of routines, memories and extra source files. CopyTo
 * first lets the base SheetSymbol copy its own data, then copies these settings and rebuilds the
 * routine and memory lists by replicating each item into the target document. The child HDL entity
 * name comes from the owning sheet's file name and the symbol's designator, with listed
 * punctuation turned into underscores. GetFileNamesForStructure joins the symbol file and the
 * extra files into one semicolon-separated string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnotro.WorkspaceManager.Core;
using DXP;
using Melnotro.Dxp.Classes.Rt_Schematic;
using Melnotro.Dxp.Gui.Layout.TreeListAdapter;
using Rt_Schematic;
namespace Melnotro.WorkspaceManager.DataModel
{
    #region Code Symbol
    internal class HighLevelCodeSymbol : SheetSymbol
    {
        #region Initialization properties
        // Lowlevel hardware parameters
        public bool StartOnRisingEdge { get; set; }
        public bool RegisterOutputs { get; set; }
        public int InternalMemoryCount { get; set; }
        public string InternalMemorySize { get; set; }
        public bool ReserveAddressZero { get; set; }
        public bool EnableResetLogic { get; set; }
        public bool ResetUninitializedVariables { get; set; }
        public bool JtagDebugInterface { get; set; }
        public bool JtagLossless { get; set; }
        public int JtagBufferDepth { get; set; }
        public int JtagBufferWidth { get; set; }
        // Toolchain
        public bool ToolchainC_Int16 { get; set; }
        public string ToolchainC_Misc { get; set; }
        public string ToolchainHdl_Misc { get; set; }
        // Interface are built up by the collections below
        public string TopLevel_Name { get; set; }
        public THighLevelCodeInterfaceMode TopLevel_InterfaceMode { get; set; }
        public int TopLevel_WishboneWidth { get; set; }
        #endregion
        #region collections
        /// <summary>
        /// Holds HighLevelCodeRoutine items; CopyTo skips anything else.
        /// </summary>
        public ConnectiveList Routines { get; set; }
        /// <summary>
        /// Holds HighLevelCodeMemory items, copied the same way as routines.
        /// </summary>
        public ConnectiveList Memories { get; set; }
        /// <summary>
        /// Entries may carry directories; GetFileNamesForStructure keeps only the file name part.
        /// </summary>
        public TStrings AdditionalFiles { get; set; }
        // Output...
        public string GeneratedHDLFile { get; set; }
        #endregion
        #region Constructors, Destructors

        public HighLevelCodeSymbol(Connective aDocument) : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdHighLevelCodeSymbol;
            // Starts as an empty string rather than null.
            GeneratedHDLFile = string.Empty;
            Routines = new ConnectiveList(aDocument);
            Memories = new ConnectiveList(aDocument);
            AdditionalFiles = new TStringList();
        }
        #endregion
        #region Operations
        public void SetState_ChildHDLEntity()
        {
            // When OwnerDocument is not a SourceDocument the parent path is empty and the name
            // becomes "_" plus the designator.
            ChildHDLEntity = Get_ChildHDLEntityName(OriginalDesignator, GetParentDocumentPath());
        }

        public static string Get_ChildHDLEntityName(string aDesignator, string aParentSheetFilename)
        {
            // Example: parent "Top Sheet.SchDoc" with designator "U.1" gives "Top
            // Sheet.SchDoc_U.1", which the loop turns into "Top_Sheet_SchDoc_U_1"; characters not
            // listed, such as '-' or '(', pass through.
            StringBuilder childHDLEntity = new StringBuilder(System.IO.Path.GetFileName(aParentSheetFilename)
                                                             + "_" + aDesignator);
            for (var i = 0; i < childHDLEntity.Length; i++)
            {
                switch (childHDLEntity[i])
                {
                    case ' ':
                    case '!':
                    case '\"':
                    case '#':
                    case '$':
                    case '%':
                    case '&':
                    case '\'':
                    case '*':
                    case ',':
                    case '.':
                    case ':':
                    case '@':
                    case '^':
                    case '`':
                    case '~':
                        // StringBuilder lets each character be replaced in place during the scan.
                        childHDLEntity[i] = '_';
                        break;
                }
            }
            return childHDLEntity.ToString();
        }

        public string GetParentDocumentPath()
        {
            if (OwnerDocument is SourceDocument sourceDocument)
                return sourceDocument.FileName;
            return string.Empty;
        }

        #endregion
        #region copying

        public override SheetSymbol Replicate(Connective aDocument)
        {
            HighLevelCodeSymbol result = new HighLevelCodeSymbol(aDocument);
            CopyTo(result, aDocument);
            return result;
        }

        public override void CopyTo(SheetSymbol aSheetSymbol, Connective aDocument)
        {
            // A target of any other type is left untouched, and the base copy is skipped too.
            if (!(aSheetSymbol is HighLevelCodeSymbol))
                return;
            // Base data is copied first, then the code-specific fields.
            base.CopyTo(aSheetSymbol, aDocument);

            HighLevelCodeSymbol code = (HighLevelCodeSymbol)aSheetSymbol;
            code.GeneratedHDLFile = GeneratedHDLFile;

            // common settings for Code
            code.StartOnRisingEdge = StartOnRisingEdge;
            code.RegisterOutputs = RegisterOutputs;
            code.InternalMemoryCount = InternalMemoryCount;
            code.InternalMemorySize = InternalMemorySize;
            code.ReserveAddressZero = ReserveAddressZero;
            code.EnableResetLogic = EnableResetLogic;
            code.ResetUninitializedVariables = ResetUninitializedVariables;
            code.JtagDebugInterface = JtagDebugInterface;
            code.JtagLossless = JtagLossless;
            code.JtagBufferDepth = JtagBufferDepth;
            code.JtagBufferWidth = JtagBufferWidth;
            code.ToolchainC_Int16 = ToolchainC_Int16;
            code.ToolchainC_Misc = ToolchainC_Misc;
            code.ToolchainHdl_Misc = ToolchainHdl_Misc;
            code.TopLevel_Name = TopLevel_Name;
            code.TopLevel_InterfaceMode = TopLevel_InterfaceMode;
            code.TopLevel_WishboneWidth = TopLevel_WishboneWidth;
            code.AdditionalFiles.Assign(AdditionalFiles);

            // The target's old routines and memories are deleted and the lists emptied before the
            // replicas are added, so repeating the copy does not double them.
            code.Routines.DeleteAll();
            code.Routines.Clear();
            Routines.ForEach(item =>
            {
                if (!(item is HighLevelCodeRoutine routine))
                    return;
                HighLevelCodeRoutine routineClone = routine.Replicate(aDocument);
                code.Routines.Add(routineClone);
            });

            code.Memories.DeleteAll();
            code.Memories.Clear();
            Memories.ForEach(item =>
            {
                if (!(item is HighLevelCodeMemory memory))
                    return;
                HighLevelCodeMemory memoryClone = memory.Replicate(aDocument);
                code.Memories.Add(memoryClone);
            });
        }
        #endregion

        public override string GetFileNamesForStructure()
        {
            TStrings result = new TStringList();
            try
            {
                result.Delimiter = ';';
                // Example: symbol file "a.c" with additional files "src/b.c" and "c.h" yields a
                // list such as "a.c;b.c;c.h".
                result.Add(SheetSymbolFileName);
                for (int entryIndex = 0, numberOfEntries = AdditionalFiles.Count; entryIndex < numberOfEntries; ++entryIndex)
                    result.Add(Path.GetFileName(AdditionalFiles[entryIndex]));
                return result.DelimitedText;
            }
            finally
            {
                result = null;
            }
        }

        public override string GetNexusDeviceID()
        {
            // The fixed device ID is returned only when the JTAG debug interface is enabled.
            if (JtagDebugInterface) return @"CODE_SYMBOL_CONSOLE";
            return String.Empty;
        }
    }
    #endregion
}
