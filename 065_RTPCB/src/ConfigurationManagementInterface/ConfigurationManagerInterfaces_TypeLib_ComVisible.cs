/*
 * Declares the COM interfaces for configuration files and configuration lists. For IUnknown-based
 * interfaces, declaration order fixes each member's vtable slot. The numeric suffix on each
 * DoNotUse member records its slot index, so position, not name, is what native callers rely on.
 * IFileBasedConfiguration alone has typed signatures: BSTR strings and one-byte bools.
 */
namespace ConfigurationManagementInterface;

using System.Runtime.InteropServices;

/// <summary>
/// Thirteen members occupy slots 0 to 12 in the order their suffixes give. Moving or removing any
/// one of them shifts every later slot.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("18BA4B4F-0048-4C39-8844-DC230A9CEBF7")]
public interface IConfigurationFilesManager
{
    void DoNotUse_Get_LastUsedFolder_0();

    void DoNotUse_Set_LastUsedFolder_1();

    void DoNotUse_Clear_2();

    void DoNotUse_RegisterConfiguration_3();

    void DoNotUse_DeRegisterConfiguration_4();

    void DoNotUse_DeleteConfigurationFromDisk_5();

    void DoNotUse_LoadConfigurationFromFile_6();

    void DoNotUse_LoadConfigurationByDisplayName_7();

    void DoNotUse_LoadConfiguration_8();

    void DoNotUse_IsConfigurationRegistered_9();

    void DoNotUse_Get_ConfigurationDisplayName_10();

    void DoNotUse_Get_ConfigurationFilename_11();

    void DoNotUse_Get_ConfigurationCount_12();
}

/// <summary>
/// The suffixes run 0 to 16, then restart at 0 for the last two members. So the suffix is not the
/// absolute slot number here: these 19 members occupy 19 consecutive slots.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("4851B7AE-089D-483C-9D93-9737D6E5ACD3")]
public interface IConfigurationProxyList : rt_basic.IInterfaceList
{
    void DoNotUse_Get_0();

    void DoNotUse_GetCapacity_1();

    void DoNotUse_GetCount_2();

    void DoNotUse_Put_3();

    void DoNotUse_SetCapacity_4();

    void DoNotUse_SetCount_5();

    void DoNotUse_Clear_6();

    void DoNotUse_Delete_7();

    void DoNotUse_Exchange_8();

    void DoNotUse_First_9();

    void DoNotUse_IndexOf_10();

    void DoNotUse_Add_11();

    void DoNotUse_Insert_12();

    void DoNotUse_Last_13();

    void DoNotUse_Remove_14();

    void DoNotUse_Lock_15();

    void DoNotUse_Unlock_16();

    void DoNotUse_Get_ConfigurationProxy_0();

    void DoNotUse_IndexByFullFilename_1();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IConsiderInterfaceFunctor
{
    void DoNotUse_Passed_0();
}

/// <summary>
/// Getters return BSTRs that the caller owns. Set_FullFileName takes an [In] BSTR that the
/// implementation only reads. ExistsOnDisk, LoadFromFile and SaveToFile return one-byte bools (I1).
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("01A9C1E4-69C8-431A-A22E-C703416866EF")]
public interface IFileBasedConfiguration
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_Name();

    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_Extension();

    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_Path();

    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_FullFileName();

    void Set_FullFileName([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ExistsOnDisk();

    [return: MarshalAs(UnmanagedType.I1)]
    bool LoadFromFile();

    [return: MarshalAs(UnmanagedType.I1)]
    bool SaveToFile();
}

/// <summary>
/// Thirty members occupy slots 0 to 29 in declaration order, matching their suffixes.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("62D3E535-1EA4-4962-ACD6-F483EC7EEFB2")]
public interface IPCBLayerSetConfigurationObject
{
    void DoNotUse_GetState_ToggleLayers_0();

    void DoNotUse_SetState_ToggleLayers_1();

    void DoNotUse_SetState_VisibleLayers_2();

    void DoNotUse_GetState_VisibleLayers_3();

    void DoNotUse_SetState_ActiveLayers_4();

    void DoNotUse_GetState_ActiveLayers_5();

    void DoNotUse_SetState_ForbiddenLayers_6();

    void DoNotUse_GetState_ForbiddenLayers_7();

    void DoNotUse_GetState_ComponentBodyRefPointColor_8();

    void DoNotUse_SetState_ComponentBodyRefPointColor_9();

    void DoNotUse_GetState_ComponentBodySnapPointColor_10();

    void DoNotUse_SetState_ComponentBodySnapPointColor_11();

    void DoNotUse_GetState_ShowComponentSnapReference_12();

    void DoNotUse_SetState_ShowComponentSnapReference_13();

    void DoNotUse_GetState_ShowComponentSnapCustom_14();

    void DoNotUse_SetState_ShowComponentSnapCustom_15();

    void DoNotUse_Include_16();

    void DoNotUse_Exclude_17();

    void DoNotUse_Contains_18();

    void DoNotUse_Export_ToParamsMatrix_19();

    void DoNotUse_Import_FromParamsMatrix_20();

    void DoNotUse_Export_ToParameters_21();

    void DoNotUse_Import_FromParameters_22();

    void DoNotUse_RegisterListener_23();

    void DoNotUse_UnregisterListener_24();

    void DoNotUse_BeginUpdate_25();

    void DoNotUse_EndUpdate_26();

    void DoNotUse_GetMaximumUsedMechanicalLayer_27();

    void DoNotUse_ResetBoard_28();

    void DoNotUse_GetLayerIterator_29();
}
