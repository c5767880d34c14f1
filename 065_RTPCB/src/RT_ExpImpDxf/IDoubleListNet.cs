/*
 * COM list of doubles, with Add for writing and GetCount and Get for reading by index.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("89C3EA3B-68A6-4AD1-AF7C-0D73A4B469AF")]
public interface IDoubleListNet
{
    void Add([In] double argValue);

    int GetCount();

    double Get([In] int argIndex);
} // IDoubleListNet
