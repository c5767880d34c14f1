/*
 * Numeric constants for Windows API calls: well-known process ids, a console handle and attach
 * value, window placement flags, message id bases and an infinite timeout.
 */
namespace Melnotro.Performance.WinAPI;

public static class Consts
{
    public const int SYSTEM_IDLE_PROCESS_ID = 0;
        
    public const int SYSTEM_PROCESS_ID = 4;
        
    public const int STD_OUTPUT_HANDLE = -11;

    public const int MY_CODE_PAGE = 437;

    /// <summary>
    /// The unchecked cast turns -1 into 0xFFFFFFFF, which is uint.MaxValue.
    /// </summary>
    public const uint ATTACH_PARRENT = unchecked((uint)-1);

    // ReSharper disable once InconsistentNaming
    public const int HWND_TOPMOST = -1;
    
    public const int SWP_NOMOVE = 0x0002;
    
    public const int SWP_NOSIZE = 0x0001;

    public const int WM_USER = 0x0400;

    public const int WM_APP = 0x8000;
    
    public const int WM_Registered = 0xC000;
    
    public const int INFINITE = -1;
}
