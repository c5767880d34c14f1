/*
 * Exposes an indexed list of TCMP_Point values to COM; callers read it through Get and GetCount
 * and change it through Add, AddXY, Delete and ClearAll.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;

namespace RT_Comparison.Interfaces;


[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("EE0D2E02-076C-4929-89B6-C3E5A335D358")]
public interface ICMP_PointList
{
    TCMP_Point Get(int argIndex);
    int GetCount();
    void Add([In] TCMP_Point argPoint);
    void AddXY(double argX, double argY);
    void Delete(int argIndex);
    void ClearAll();
}
