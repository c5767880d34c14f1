/*
 * Tracks a hovered pin name through COM. A pin can be found from a location, held as the current
 * hovered pin, and given a stored name rectangle, while ClearHoverCache resets the cached state.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Basic;

namespace SCHInterfaces;

[ComVisible(true)]
[Guid("97B348D2-9DDA-408E-B3F7-26081722086F")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAlternatePinFunctionHover
{
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchPin FindPinWithHoveredPinName([In] rt_basic.TLocation argLocation);
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchPin GetPinWithHoveredPinName();
    void SetPinWithHoveredPinName([In, MarshalAs(UnmanagedType.Interface)] ISchPin argSchPin);
    /// <summary>
    /// The rectangle comes back by value as a TCoordRect structure.
    /// </summary>
    TCoordRect GetPinNameHoverRect([In, MarshalAs(UnmanagedType.Interface)] ISchPin argSchPin);
    void SetPinNameHoverRect([In, MarshalAs(UnmanagedType.Interface)] ISchPin argSchPin,
                             [In] TCoordRect argNameRect);
    void ClearHoverCache();
}
