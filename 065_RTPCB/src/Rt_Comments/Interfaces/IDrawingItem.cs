/*
 * Describes one drawing shape over COM by its kind, an unsigned color value, a line size and a
 * bounding rectangle, each with a getter and a setter.
 */
using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("95795BA8-9E13-4A0E-9241-9E89E157FF8A")]
public interface IDrawingItem
{
    TDrawingItemType GetItemType();
    uint GetColor();
    TDrawingLineSize GetLineSize();
    int GetAreaTop();
    int GetAreaLeft();
    int GetAreaBottom();
    int GetAreaRight();

    void SetItemType(TDrawingItemType argValue);
    void SetColor(uint argValue);
    void SetLineSize(TDrawingLineSize argValue);
    void SetAreaTop(int argValue);
    void SetAreaLeft(int argValue);
    void SetAreaBottom(int argValue);
    void SetAreaRight(int argValue);
}
