// Stand-in for DevExpress.Utils.Drawing of the DevExpress WinForms suite (see the README's stand-ins):
// the painted element arguments and painters the grid's view info works with.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>What one painted element is: its bounds and state.</summary>
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
    }

    /// <summary>An element painted inside another (a header's filter button ...).</summary>
    public class DrawElementInfo
    {
        public DrawElementInfo(ObjectInfoArgs elementInfo) { ElementInfo = elementInfo; Visible = true; }
        public ObjectInfoArgs ElementInfo { get; set; }
        public bool Visible { get; set; }
        public Size Size { get; set; }
    }

    public class DrawElementInfoCollection : List<DrawElementInfo> { }

    /// <summary>Lays an element out: its inner elements take their width from its right end.</summary>
    public class ObjectPainter
    {
        public virtual Rectangle CalcObjectBounds(ObjectInfoArgs e) => e.Bounds;
    }
}
