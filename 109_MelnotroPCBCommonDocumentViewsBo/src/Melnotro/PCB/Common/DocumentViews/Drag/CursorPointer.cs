/*
 * Exposes two fixed negative integers as read-only static properties.
 */
namespace Melnotro.PCB.Common.DocumentViews.Drag;

public static class CursorPointer
{
    public static int DragCursorPointer { get; } = -12;

    public static int MultiDragCursorPointer { get; } = -16;
}
