/*
 * Declares the COM contract for a schematic block. It covers the block's geometry and drawing
 * style (corner, line style and width, orientation, fill, transparency), its source identity as
 * vault, item, revision and design-item strings, and its designator with a lock flag. It also
 * carries the same reuse-block fields and mapping members that the reuse sheet symbol declares.
 * Members map to slots in declaration order after IUnknown's three, so the order of this list is
 * part of the binary contract. TSize is written with the Rt_Schematic prefix to name that
 * namespace's type explicitly among the imported namespaces.
 */
using Rt_Schematic;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using rt_basic;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchSchematicBlock (implemented by the schematic data model's SchSchematicBlock).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchSchematicBlock : IParametrizedGroup
    {
        /// <summary>
        /// ResetDesignatorPosition and ResetDesignator, declared further down, are two separate
        /// slots, each at its own place in the order.
        /// </summary>
        void ResetDesignatorPosition();
        void SetState_Corner(TLocation value);
        void SetState_LineStyle(TLineStyle value);
        void SetState_LineWidth(Rt_Schematic.TSize value);
        void SetState_Orientation(TRotationBy90 value);
        void SetState_IsSolid(bool value);
        void SetState_Transparent(bool value);
        void SetState_VaultGUID(string value);
        void SetState_ItemGUID(string value);
        void SetState_RevisionGUID(string value);
        void SetState_DesignItemId(string value);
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
        TLocation GetState_Corner();
        TLineStyle GetState_LineStyle();
        Rt_Schematic.TSize GetState_LineWidth();
        TRotationBy90 GetState_Orientation();
        bool GetState_IsSolid();
        bool GetState_Transparent();
        string GetState_VaultGUID();
        string GetState_ItemGUID();
        string GetState_RevisionGUID();
        string GetState_DesignItemId();
        /// <summary>
        /// There are two designator getters: this one returns IDesignator, and
        /// GetState_SchDesignator below returns ISch_Designator. Each has its own slot.
        /// </summary>
        IDesignator GetState_Designator();
        string GetState_BlockDescription();
        string GetState_BlockVaultGUID();
        string GetState_BlockItemGUID();
        string GetState_BlockItemRevisionGUID();
        /// <summary>
        /// Of the six snippet GUIDs that can be set, only the schematic snippet revision has a
        /// getter in this interface.
        /// </summary>
        string GetState_SchSnippetItemRevisionGUID();
        void AddDocumentFileNameMapping(string originalDocFileName, string mappedDocFileName);
        void CalculateAndSetNewReuseBlockName();
        void ClearServerParametersNames();
        void AddServerParameterName(string paramName);
        bool IsServerParameterName(string paramName);
        ISch_Designator GetState_SchDesignator();
        string GetState_SourceLibraryName();
        bool GetState_DesignatorLocked();
        void SetState_DesignatorLocked(bool value);
        void ResetDesignator();
        IReadOnlyDictionary<string, string> DocumentFileMapping { get; }
        string MainFilePath { get; }
        IReadOnlyList<ISch_PowerObject> PowerObjectsBelongingTo { get; }
        IReadOnlyDictionary<string, string> PowerObjectsNameMappings { get; }
        /// <summary>
        /// This overload takes a set of names and sits in its own slot near the end, apart from the
        /// parameterless overload declared earlier.
        /// </summary>
        void CalculateAndSetNewReuseBlockName(HashSet<string> usedNames);
        void ResetCrossOversArrayForAllReuseWires();
        /// <summary>
        /// The TObjectSet is passed by value here. The sheet entry's RemoveAndFreeChildObjects
        /// passes one by reference instead.
        /// </summary>
        void ResetGeneralFieldsForAllReuseObjects(TObjectSet objectSet);
    }
}
