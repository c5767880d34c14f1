/*
 * Declares the COM-visible contract for mouse configuration options and the byte-sized enums it
 * uses. A caller gets the IConfigMouseAction for a mix of modifier-key flags and a button action,
 * checks or fetches per-action state, moves the whole set to and from a string or an options
 * reader/writer, or resets it to defaults. Each enum has a static class whose First and Last
 * constants bound its range for loops.
 */
using RT_ClientServerInterface;
using System.Runtime.InteropServices;

namespace RT_MouseConfigurationOptions;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D6C3EF0C-7EA5-4D01-9D94-8540CB828367")]
public interface IMouseConfigurationOptions
{
    /// <summary>
    /// The three key flags are marshalled as one-byte booleans (I1), not the four-byte Win32 BOOL
    /// default, so native callers pass a single byte for each.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IConfigMouseAction GetMatchedMouseAction([In][MarshalAs(UnmanagedType.I1)] bool argCtrlKeyState, [In][MarshalAs(UnmanagedType.I1)] bool argShiftKeyState, [In][MarshalAs(UnmanagedType.I1)] bool argltKeyState, [In] TMouseButtonActionKind argButtonAction);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsUsedAction(TMouseActionKind argMouseAction);
    [return: MarshalAs(UnmanagedType.Interface)]
    IConfigMouseAction GetState_Action(TMouseActionKind argctionKind);
    [return: MarshalAs(UnmanagedType.BStr)]
    string ExportToString();
    void ImportFromString([In][MarshalAs(UnmanagedType.BStr)] string argParameters);
    void ImportFromOptionsReader([In][MarshalAs(UnmanagedType.Interface)] IOptionsReader argOptionsReader);
    void ExportToOptionsWriter([In][MarshalAs(UnmanagedType.Interface)] IOptionsWriter argOptionsWriter);
    void SetState_Default();
}

public enum TMouseActionKind : byte
{
    eZoom,
    eScrollVertical,
    eScrollHorizontal,
    eRunBoardInsight,
    eChangeLayer,
    eChangeChannel,
}
public static class TMouseActionKindConsts
{
    public const TMouseActionKind First = TMouseActionKind.eZoom;
    /// <summary>
    /// Last must name the final member: a member added after eChangeChannel (value 5) stays outside
    /// any First..Last loop until this constant is updated.
    /// </summary>
    public const TMouseActionKind Last = TMouseActionKind.eChangeChannel;
}

public enum TMouseButtonActionKind : byte
{
    eMiddleButtonClick,
    eWheel,
}
public static class TMouseButtonActionKindConsts
{
    public const TMouseButtonActionKind First = TMouseButtonActionKind.eMiddleButtonClick;
    public const TMouseButtonActionKind Last = TMouseButtonActionKind.eWheel;
}

public enum TPressedKeyKind : byte
{
    eCtrlKeyDown,
    eShiftKeyDown,
    eAltKeyDown,
}
public static class TPressedKeyKindConsts
{
    public const TPressedKeyKind First = TPressedKeyKind.eCtrlKeyDown;
    public const TPressedKeyKind Last = TPressedKeyKind.eAltKeyDown;
}
