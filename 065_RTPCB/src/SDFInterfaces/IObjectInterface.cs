using System;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    /// <summary>
    /// A base interface that all object interfaces might inherit from
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0CC023C7-49E4-4ECC-A7B1-F77378D64C73")]
    public interface IObjectInterface
    {
        /// <summary>
        /// Native object handle behind this interface; derived interfaces redeclare it to keep slot
        /// order.
        /// </summary>
        IntPtr GetProperty_IObjectHandle();

    }   // IObjectInterface
}   // SDFInterfaces
