/*
 * Console control event kinds with explicit values; 3 and 4 are not used.
 */
namespace Melnotro.Performance.WinAPI;

public enum CtrlType : uint
{
    CTRL_C_EVENT = 0,
    CTRL_BREAK_EVENT = 1,
    CTRL_CLOSE_EVENT = 2,
    CTRL_LOGOFF_EVENT = 5,
    CTRL_SHUTDOWN_EVENT = 6
}
