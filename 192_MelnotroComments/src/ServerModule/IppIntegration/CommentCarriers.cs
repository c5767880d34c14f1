/*
 * Plain holders for comment drawing items, carrying a color value and a line size. The polyline
 * variant adds nothing of its own.
 */
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.IppIntegration;

public abstract class CommentCarrier { }

public abstract class CommentDrawingItemCarrier : CommentCarrier
{
    public uint        Color    { get; set; }
    public TDrawingLineSize LineSize { get; set; }
}

public class CommentPolylineDrawingItemCarrier : CommentDrawingItemCarrier
{ }
