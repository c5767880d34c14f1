/*
 * Declares a COM interface holding two int values, X and Y, as getter/setter pairs; being
 * IUnknown-based, its four members are called by vtable slot in the order written.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 0108, CA1060, CA1401, CA1707, CA1712, CA1715, CA1716, CA1720, CA1721, CA1724, CA1802, CA1815, CA1821, CA1825, CA1834, CA1845, CA1851, CA1852, CA1854, CA1861, CA1866, CA1867, CA1903, CA1921, CA2211, CA2243

namespace PCBInterfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("EEDC2D29-04EB-4C68-931A-C55938B8106F")]
public interface IPCB_EmbeddedBoard_SaveLoadParameters
{
    int GetState_X();

    void SetState_X(int argValue);

    int GetState_Y();

    void SetState_Y(int argValue);
}
