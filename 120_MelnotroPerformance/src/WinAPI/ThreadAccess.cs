namespace Melnotro.Performance.WinAPI;

/// <summary>
/// Access rights of OpenThread.
/// </summary>
[Flags]
public enum ThreadAccess : uint
{
    SUSPEND_RESUME = 0x0002,
    GET_CONTEXT = 0x0008
}
