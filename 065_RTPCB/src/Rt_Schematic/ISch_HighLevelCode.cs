using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    // Host interfaces of a high-level code sheet symbol (C code turned into hardware) and of its
    // entries, routines and memories, as the workspace reads them (written from 167's reader).

    /// <summary>A high-level code sheet symbol: its build options, top level, additional files,
    /// routines and memories.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_HighLevelCodeSymbol
    {
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_StartOnRisingEdge();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_RegisterOutputs();
        int GetState_InternalMemoryCount();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_InternalMemorySize();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ReserveAddressZero();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_EnableResetLogic();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ResetUninitializedVariables();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_JtagDebugInterface();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_JtagLossless();
        int GetState_JtagBufferDepth();
        int GetState_JtagBufferWidth();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_ToolchainC_Int16();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_ToolchainC_Misc();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_ToolchainHdl_Misc();
        [return: MarshalAs(UnmanagedType.BStr)] string TopLevel_Name();
        THighLevelCodeInterfaceMode TopLevel_InterfaceMode();
        int TopLevel_WishboneWidth();
        int GetState_AdditionalFileCount();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_AdditionalFile(int argIndex);
        int GetState_RoutineCount();
        [return: MarshalAs(UnmanagedType.Interface)] ISch_HighLevelCodeRoutine GetState_SchRoutine(int argIndex);
        int GetState_MemoryCount();
        [return: MarshalAs(UnmanagedType.Interface)] ISch_HighLevelCodeMemory GetState_SchMemory(int argIndex);
    }

    /// <summary>A routine of a high-level code symbol: its interface and pipelining, its declaration
    /// and its entries (the sheet entries of its parameters).</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_HighLevelCodeRoutine
    {
        THighLevelCodeInterfaceMode GetState_InterfaceMode();
        THighLevelCodeScope GetState_Scope();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_RoutineName();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_NoWait();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Pipelined();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_AllowStalls();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_PipelineLatency();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_PipelineII();
        [return: MarshalAs(UnmanagedType.BStr)] string DeclarationString([MarshalAs(UnmanagedType.I1)] bool argWithParameterNames);
        [return: MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList GetEntries();
    }

    /// <summary>A memory of a high-level code symbol.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_HighLevelCodeMemory
    {
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_Name();
        int GetState_AddressWidth();
        int GetState_DataWidth();
        int GetState_Mau();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_Size();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_Offset();
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsReserved();
        TMemoryInterfaceType GetState_Type();
        TMemoryInterfaceType GetState_Interface();
        THighLevelCodeScope GetState_Scope();
    }

    /// <summary>A sheet entry of a high-level code symbol: what it carries for which routine.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_HighLevelCodeEntry
    {
        THighLevelCodeEntryType GetState_EntryType();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_DataIdentifier();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_ParentRoutine();
        THighLevelCodeEntryRole GetState_Role();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_DataTypeString();
    }
}
