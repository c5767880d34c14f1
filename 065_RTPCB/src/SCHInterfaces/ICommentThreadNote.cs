using Basic;
using EDMS_ConstantGUIDs;
using System.Runtime.InteropServices;
using rt_basic;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ICommentThreadNote (implemented by the schematic data model's SchCommentThreadNote).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommentThreadNote : IGraphicalObject
    {
        void SetState_Corner(rt_basic.TLocation value);
        rt_basic.TLocation GetState_Corner();
        bool GetState_Collapsed();
        void SetState_Collapsed(bool value);
        TCoordRect GetState_CollapseButtonRectangle();
    }
}
