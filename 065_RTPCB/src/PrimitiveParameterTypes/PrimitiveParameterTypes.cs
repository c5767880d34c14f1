/*
 * COM-visible interfaces, enumerations and records for primitive parameters, called through
 * IUnknown vtable slots rather than by name. IPrimitiveParametersManager creates parameters,
 * parameter lists and per-primitive parameter sets, and GetPrimitives hands out an
 * IPrimitivesParametersVariants. That object copies a primitive's entries by ID, returning an
 * IPrimitiveParametersVariants, and removes primitives by ID. The two records fix a sequential
 * memory layout, and the enumerations carry First and Last bounds.
 */
using System;
using System.Runtime.InteropServices;

namespace PrimitiveParameterTypes;

[Guid("98DCA7EA-93B8-4E73-A0FB-CB54199B9558")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IParameterNames
{
    void DoNotUse_Count_0();
    void DoNotUse_Find_1();
    void DoNotUse_FindByID_2();
    void DoNotUse_Get_3();
    void DoNotUse_GetByID_4();
    void DoNotUse_GetOrNew_5();
    void DoNotUse_New_6();
    void DoNotUse_ToArray_7();
}

[Guid("60C292E5-B907-4A66-9973-56C256123F1C")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPrimitiveParameters
{
    void DoNotUse_AddOrSetParameter_0();
    void DoNotUse_Clear_1();
    void DoNotUse_Count_2();
    void DoNotUse_Find_3();
    void DoNotUse_GetAsParameters_4();
    void DoNotUse_GetByIndex_5();
    void DoNotUse_RemoveByIndex_6();
    void DoNotUse_SetAsParameters_7();
    void DoNotUse_TryAddParameter_8();
    void DoNotUse_TryRemoveParameter_9();
    void DoNotUse_TrySetParameter_10();
}

/// <summary>
/// Its members form its vtable in declaration order, and the two DoNotUse entries keep their slots
/// between CreatePrimitiveParametersOfVariant and GetPrimitives, so GetPrimitives stays at its
/// position.
/// </summary>
[Guid("5A3A1B75-96E7-4805-B8CD-981DA615EC1A")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPrimitiveParametersManager : RT_PCB.IPCB_ParametersFactory
{
    /// <summary>
    /// Strings without MarshalAs default to BSTR in COM interop, and a bool marshalled as I1
    /// crosses as a single byte rather than a four-byte BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_Parameter CreateParameter([In] string argName, [In] string argValue, [MarshalAs(UnmanagedType.I1)] bool argIsInherited);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_ParameterList CreateParameterList();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_PrimitiveParameters CreatePrimitiveParameters([MarshalAs(UnmanagedType.Interface)] [In] RT_PCB.IPCB_Primitive argPrimitive, [In] string argVariantName);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_Parameter CreateParameterNameValue([In] string argName, [In] string argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_PCB.IPCB_PrimitiveParameters CreatePrimitiveParametersOfVariant([MarshalAs(UnmanagedType.Interface)] [In] RT_PCB.IPCB_Primitive argPrimitive, [In] string argVariantName);

    void DoNotUse_CreatePrimitiveParametersByPrimitiveID_0();
    void DoNotUse_GetParameterNames_1();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitivesParametersVariants GetPrimitives();
}

[Guid("B6426A4B-6200-4633-9F3B-627C9FF5EDB9")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPrimitiveParametersVariants
{
    void DoNotUse_CopyFrom_0();
    void DoNotUse_Count_1();
    void DoNotUse_FindByVariantGUID_2();
    void DoNotUse_GetByIndex_3();
    void DoNotUse_GetByVariantGUID_4();
    void DoNotUse_GetDefaultParameters_5();
    void DoNotUse_GetIsEmpty_6();
    void DoNotUse_GetIsObsolete_7();
    void DoNotUse_GetOrDefaultByVariantGUID_8();
    void DoNotUse_GetOrNewByVariantGUID_9();
    void DoNotUse_GetOrNewByVariantGUID_IsNew_10();
    void DoNotUse_NewByVariantGUID_11();
    void DoNotUse_RemoveByIndex_12();
    void DoNotUse_RemoveByVariantGUID_13();
    void DoNotUse_SetObsolete_14();
    void DoNotUse_TryRemoveByVariantGUID_15();
}

[Guid("A88EFD39-09E4-4E97-B79B-56BD271876DA")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPrimitivesParametersVariants
{
    /// <summary>
    /// Primitives are addressed here by unsigned 32-bit IDs passed as plain values, not by
    /// interface pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveParametersVariants CopyPrimitive(uint argSrcPrimitiveID, uint argDestPrimitiveID);

    void DoNotUse_FindPrimitive_1();
    void DoNotUse_GetOrNewPrimitive_2();
    void DoNotUse_NewPrimitive_3();
    void DoNotUse_PrimitiveCount_4();
    void DoNotUse_RemovePrimitive_5();

    /// <summary>
    /// The I1 return marshalling means the result is one byte; reading it as a four-byte BOOL would
    /// pick up stray bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryRemovePrimitive(uint argPrimitiveID);
}

/// <summary>
/// Two flags valued 0 and 1, bounded by First and Last for iteration.
/// </summary>
public enum TParameterItemFlag : byte
{
    pifIsInherited = 0,
    pifIsImported = 1,
}

public static class TParameterItemFlagConsts
{
    public const TParameterItemFlag First = TParameterItemFlag.pifIsInherited;
    public const TParameterItemFlag Last = TParameterItemFlag.pifIsImported;
}

/// <summary>
/// Sequential layout with Pack = 8 keeps fields in declaration order, each aligned to at most 8
/// bytes; in a 64-bit process the IntPtr fills the first 8 bytes, so reordering fields changes
/// every offset that native code reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct TParameterItemRec
{
    public IntPtr FNameID;
    public string DoNotUse_FValue;
    public TParameterItemFlagSet FFlags;
}

[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct TParameterNameItemRec
{
    public IntPtr FID;
    public string DoNotUse_FName;
}

/// <summary>
/// Ten system parameters valued 0 to 9, so (int)Last - (int)First + 1 gives 10.
/// </summary>
public enum TSystemParameter : byte
{
    spComponentPlacement = 0,
    spComponentLibrary = 1,
    spComponentLibraryItemID = 2,
    spComponentComment = 3,
    spComponentDescription = 4,
    spComponentVaultGUID = 5,
    spComponentItemGUID = 6,
    spComponentRevisionGUID = 7,
    spComponentKind = 8,
    spComponentSnippetUniqueID = 9,
}

public static class TSystemParameterConsts
{
    public const TSystemParameter First = TSystemParameter.spComponentPlacement;
    public const TSystemParameter Last = TSystemParameter.spComponentSnippetUniqueID;
}
