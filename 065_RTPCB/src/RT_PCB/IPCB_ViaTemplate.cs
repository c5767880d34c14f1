using System.Runtime.InteropServices;
using Basic;
using RT_ParameterList;

namespace RT_PCB;

/// <summary>
/// Interface IPCB_ViaTemplate.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("55FB7A7F-3AAA-4227-94A1-BB03A305DA6A")]
public interface IPCB_ViaTemplate : IPCB_PadViaTemplate
{

    #region Methods

    /// <returns>TObjectId</returns>
    TObjectId GetState_ObjectID();

    /// <returns>System.String</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_LibraryID();

    /// <returns>System.String</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_TemplateID();

    /// <returns>System.String</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_RevisionID();

    /// <returns>RT_PCB.IPCB_PadViaTemplateLink</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_PadViaTemplateLink GetState_ExternalLink();

    /// <returns>System.String</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_TemplateName();

    /// <returns>System.String</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_TemplateDescription();

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Internal();

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_RemoveUnused();

    /// <returns>System.Int32</returns>
    int GetState_PrimLinkCount();

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_LibraryID(
        [In]
        [MarshalAs(UnmanagedType.BStr)]
        string argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_TemplateID(
        [In]
        [MarshalAs(UnmanagedType.BStr)]
        string argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_RevisionID(
        [In]
        [MarshalAs(UnmanagedType.BStr)]
        string argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_TemplateName(
        [In]
        [MarshalAs(UnmanagedType.BStr)]
        string argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_TemplateDescription(
        [In]
        [MarshalAs(UnmanagedType.BStr)]
        string argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_Internal([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_RemoveUnused([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <returns>IntPtr</returns>
    nint I_ObjectAddress();

    /// <returns>RT_PCB.IPCB_PadViaTemplateLink</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_PadViaTemplateLink CreateTemplateLink();

    /// <returns>System.String</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetFullTemplateID();

    /// <param name="argPrimitive">argPrimitive</param>
    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasLocalChanges(
        [MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argPrimitive);

    /// <returns>System.String</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ObjectIDString();

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsBackdrill();

    /// <returns>RT_PCB.IPCB_Primitive</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive CreatePrimitive();

    /// <param name="argDest">argDest</param>
    /// <param name="argCopyMode">argCopyMode</param>
    /// <returns>System.Void</returns>
    void CopyTo(
        [MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplate argDest,
        TCopyMode argCopyMode);

    /// <param name="argParameters">argParameters</param>
    /// <param name="argDisplayUnits">argDisplayUnits</param>
    /// <param name="argPrefix">argPrefix</param>
    /// <returns>System.Void</returns>
    void Export_ToParameters(
        [In]
        [MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters,
        TUnit argDisplayUnits,
        [In]
        [MarshalAs(UnmanagedType.BStr)]
        string argPrefix);

    /// <param name="argParameters">argParameters</param>
    /// <param name="argDisplayUnits">argDisplayUnits</param>
    /// <param name="argPrefix">argPrefix</param>
    /// <returns>System.Void</returns>
    void Import_FromParameters(
        [In]
        [MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters,
        TUnit argDisplayUnits,
        [In]
        [MarshalAs(UnmanagedType.BStr)]
        string argPrefix);

    /// <returns>System.String</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetHashVersion();

    /// <returns>System.String</returns>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Hash();

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_Hash(
        [In]
        [MarshalAs(UnmanagedType.BStr)]
        string argValue);

    /// <returns>System.Int32</returns>
    int GetState_HoleNegativeTolerance();

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_HoleNegativeTolerance([In] int argValue);

    /// <returns>System.Int32</returns>
    int GetState_HolePositiveTolerance();

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_HolePositiveTolerance([In] int argValue);

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DynamicName();

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_DynamicName([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <returns>System.Void</returns>
    void UpdateHash();

    /// <returns>System.Void</returns>
    void IncreasePrimLinkCounter();

    /// <returns>System.Void</returns>
    void DecreasePrimLinkCounter();

    /// <returns>System.Int32</returns>
    int GetState_HoleSize();

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsTenting_Bottom();

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsTenting_Top();

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ManualSolderMask();

    /// <returns>RT_PCB.TPadMode</returns>
    TPadMode GetState_Mode();

    /// <returns>System.Int32</returns>
    int GetState_SolderMaskBottomExpansion();

    /// <returns>System.Int32</returns>
    int GetState_SolderMaskExpansion();

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_SolderMaskHoleEdge();

    /// <param name="argIndex">argIndex</param>
    /// <returns>RT_PCB.IPCB_ViaTemplateStackData</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ViaTemplateStackData GetState_StackData(int argIndex);

    /// <returns>System.Boolean</returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_UseSeparateExpansions();

    /// <returns>RT_PCB.IPCB_ViaStructure</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ViaStructure GetState_ViaStructure();

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_HoleSize([In] int argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_IsTenting_Bottom([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_IsTenting_Top([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_ManualSolderMask([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_Mode([In] TPadMode argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_SolderMaskBottomExpansion([In] int argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_SolderMaskExpansion([In] int argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_SolderMaskHoleEdge([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <param name="argIndex">argIndex</param>
    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_StackData(
        int argIndex,
        [In]
        [MarshalAs(UnmanagedType.Interface)]
        IPCB_ViaTemplateStackData argValue);

    /// <param name="argValue">argValue</param>
    /// <returns>System.Void</returns>
    void SetState_UseSeparateExpansions([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <returns>System.Int32</returns>
    int StackDataCount();

    /// <param name="argValue">argValue</param>
    /// <returns>System.Int32</returns>
    int AddStackData(
        [In]
        [MarshalAs(UnmanagedType.Interface)]
        IPCB_ViaTemplateStackData argValue);

    /// <returns>System.Void</returns>
    void ClearStackData();

    /// <returns>RT_PCB.IPCB_ViaTemplateStackData</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ViaTemplateStackData CreateDefaultStackData();

    #endregion Methods
}
