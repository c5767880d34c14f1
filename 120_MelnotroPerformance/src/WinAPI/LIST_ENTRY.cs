namespace Melnotro.Performance.WinAPI;

/// <summary>
/// Doubly linked list links, as the dynamic function table list holds them.
/// </summary>
public struct LIST_ENTRY
{
    public nint Flink;

    public nint Blink;
}
