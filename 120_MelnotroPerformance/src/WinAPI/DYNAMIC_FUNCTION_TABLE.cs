/*
 * Sequential-layout record of a dynamic function table whose pointer fields are nint, so their
 * width follows the process's bitness.
 */
namespace Melnotro.Performance.WinAPI;

public struct DYNAMIC_FUNCTION_TABLE
{
    public LIST_ENTRY ListEntry;

    public nint FunctionTable;

    public long TimeStamp;

    public ulong MinimumAddress;

    public ulong MaximumAddress;

    public ulong BaseAddress;

    public nint Callback;

    public nint Context;

    public nint OutOfProcessCallbackDll;

    public FUNCTION_TABLE_TYPE Type;

    public uint EntryCount;

    public RTL_BALANCED_NODE TreeNode;
}
