/*
 * Declares the COM contract for a harness layout label, with members bound by vtable slot in
 * declaration order. Through it the label exposes its designator, comment, text colour, alignment
 * and parameters, and its link to a library or vault entry through GUIDs, a library name and a
 * path.
 */
using RT_SafeInterfaceList;
using EDMS_ConstantGUIDs;
using RT_ComponentSearch;
using RT_Library;
using RT_PropertiesDataModel;
using RT_Workspace;
using Rt_Schematic;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchHarnessLayoutLabel (implemented by the schematic data model's SchHarnessLayoutLabel).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessLayoutLabel : ILabel
    {
        /// <summary>
        /// With no MarshalAs, each bool here crosses COM as a two-byte VARIANT_BOOL and each string
        /// as a BSTR.
        /// </summary>
        void SetState_DesignatorLocked(bool value);
        string SuggestedSearchKeywords();
        bool InLibrary();
        string GetState_LibReference();
        ISch_Designator GetState_SchDesignator();
        IDesignator GetState_Designator();
        ISch_Parameter GetState_SchComment();
        ISchParameter GetState_Comment();
        uint GetState_TextColor();
        THorizontalAlign GetState_Alignment();
        bool GetState_ShowOnlyFirstLine();
        void ResetDesignator();
        bool GetState_DesignatorLocked();
        void SetState_ComponentKind(TComponentKind value);
        TComponentKind GetState_ComponentKind();
        void SetState_TextColor(uint value);
        void SetState_Alignment(THorizontalAlign value);
        void SetState_ShowOnlyFirstLine(bool value);
        void ResetDesignatorAndCommentPosition();
        bool Import_FromUser_Parameters();
        void ResetAllSchParametersPosition();
        /// <summary>
        /// Reports success as the bool result and hands the new parameter back through the out
        /// slot; an interface pointer returned there is the caller's to release.
        /// </summary>
        bool Add_Parameter(string name, string value, out ISch_Parameter parameter);
        bool Remove_Parameter(ISch_Parameter parameter);
        ISch_Parameter AddSchParameter();
        void RemoveAllParameters();
        /// <summary>
        /// The method returns nothing, so the parameters can only come back through the list the
        /// caller passes in.
        /// </summary>
        void GetState_AllParameters(ISafeInterfaceList list);
        void OffsetParameters_Default();
        void UpdatePart_PreProcess();
        void UpdatePart_PostProcess();
        /// <summary>
        /// newComponent is an inbound interface pointer, and the callee must AddRef it if it keeps
        /// it after the call returns.
        /// </summary>
        bool UpdateFromLibrary(ISchComponent newComponent);
        void SetState_UseLibraryName(bool value);
        string GetState_VaultGUID();
        string GetState_ItemGUID();
        string GetState_RevisionGUID();
        string GetState_DesignItemId();
        string GetState_SourceLibraryName();
        string GetState_LibraryIdentifier();
        TLibIdentifierKind GetState_LibIdentifierKind();
        string GetState_LibraryPath();
        bool GetState_UseLibraryName();
        void ValidateLink();
        void ApplyChosenComponent(TComponentSearchResult destComponent);
        void ShowInVaultExplorer();
        void SetState_VaultGUID(string value);
        void SetState_ItemGUID(string value);
        void SetState_RevisionGUID(string value);
        void SetState_DesignItemId(string value);
        void SetState_SourceLibraryName(string value);
        void SetState_LibraryPath(string value);
    }
}
