/*
 * Exposes a plot's title to COM through an IUnknown vtable in declaration order: handle, id,
 * bounding rectangle, parent plot, visibility, text and height.
 */
using BasicTypes;
using rt_basic;
using System;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("58E0AC2A-8D6B-4B36-AC69-C67407F7359E")]
    public interface IPlotTitle : IPrimitive, IObjectInterface
    {
        IntPtr GetProperty_IObjectHandle();
        BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
        void SetProperty_BoundingRect(rt_basic.TRect argValue);
        rt_basic.TRect GetProperty_BoundingRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPlot GetProperty_ParentPlot();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Visible();
        void SetProperty_Visible([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Here the text is read-only, while IPlot pairs Title with a setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_TitleText();
        int GetProperty_Height();
    }
}
