/*
 * Extends the sheet-symbol contract with a reuse block's identity: its description, name, server
 * name, and the vault, item and revision GUID strings of the block and of its schematic and PCB
 * snippets. It also covers document file-name mapping, server-parameter name bookkeeping and
 * reuse-block renaming. Its members take COM slots in declaration order.
 */
using Rt_Schematic;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchReuseSheetSymbol (implemented by the schematic data model's SchReuseSheetSymbol).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchReuseSheetSymbol : ISchSheetSymbol
    {
        void SetState_BlockDescription(string value);
        void SetState_BlockName(string value);
        void SetState_BlockServerName(string value);
        void SetState_BlockVaultGUID(string value);
        void SetState_BlockItemGUID(string value);
        void SetState_BlockItemRevisionGUID(string value);
        void SetState_SchSnippetVaultGUID(string value);
        void SetState_SchSnippetItemGUID(string value);
        void SetState_SchSnippetItemRevisionGUID(string value);
        void SetState_PcbSnippetVaultGUID(string value);
        void SetState_PcbSnippetItemGUID(string value);
        void SetState_PcbSnippetItemRevisionGUID(string value);
        /// <summary>
        /// Only four of the twelve setters above have getters here. The block name, the server name
        /// and all snippet GUIDs are write-only through this interface.
        /// </summary>
        string GetState_BlockDescription();
        string GetState_BlockVaultGUID();
        string GetState_BlockItemGUID();
        string GetState_BlockItemRevisionGUID();
        void AddDocumentFileNameMapping(string originalDocFileName, string mappedDocFileName);
        void CalculateAndSetNewReuseBlockName();
        void ClearServerParametersNames();
        void AddServerParameterName(string paramName);
        bool IsServerParameterName(string paramName);
        /// <summary>
        /// A get-only property still takes one table slot, for its get accessor, at this point in
        /// the order.
        /// </summary>
        IReadOnlyDictionary<string, string> DocumentFileMapping { get; }
        string MainFilePath { get; }
        IReadOnlyList<ISch_PowerObject> PowerObjectsBelongingTo { get; }
        IReadOnlyDictionary<string, string> PowerObjectsNameMappings { get; }
        /// <summary>
        /// This overload has its own slot at the end, apart from the parameterless overload
        /// declared earlier. Each overload keeps the slot of its own declaration.
        /// </summary>
        void CalculateAndSetNewReuseBlockName(HashSet<string> usedNames);
    }
}
