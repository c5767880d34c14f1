/*
 * Declares the base COM contract for a viewable primitive: a native-sized object handle, a
 * primitive id, and a settable bounding rectangle. The derived interfaces shown here restate these
 * four members first, in this same order.
 */
using BasicTypes;
using rt_basic;
using Rt_SimView;
using RT_VCLCallerInterface;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("63AD120B-8A7D-457D-B27B-33933F755B9C")]
    public interface IPrimitive : IObjectInterface
    {
        #region Properties
        nint GetProperty_IObjectHandle();  // read only
        TViewablePrimitiveId GetProperty_ViewablePrimitiveId(); // read only
        /// <summary>
        /// The setter comes before the getter, and derived interfaces repeat that order so the
        /// slots line up.
        /// </summary>
        void SetProperty_BoundingRect(TRect argValue);
        TRect GetProperty_BoundingRect();
        #endregion
    }
}
