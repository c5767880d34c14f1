/*
 * Holds a Min and Max pair typed as object, with sequential layout so the field order stays Min
 * then Max when marshalled.
 */
using System.Runtime.InteropServices;

namespace xPCBTypes;

[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct THeightRange
{
    /// <summary>
    /// Being object, Min and Max can hold any boxed value and are null in a default struct. Nothing
    /// here keeps Min no greater than Max.
    /// </summary>
    public object Min;
    public object Max;
}
