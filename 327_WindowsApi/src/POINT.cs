using System.Runtime.InteropServices;

namespace WindowsApi;

/// <summary>
/// Win32 POINT, screen or client coordinates in pixels; MSG.pt and WinApi.GetCursorPos use it.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Sequential)]
public struct POINT
{
    public int X;
    public int Y;
}
