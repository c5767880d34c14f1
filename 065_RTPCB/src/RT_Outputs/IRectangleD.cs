/*
 * Exposes a rectangle's four edges as doubles, each readable both as a property and through a
 * matching Get method.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Outputs
{
    /// <summary>
    /// Host interface IRectangleD.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRectangleD
    {
        double Bottom { get; }
        double Left { get; }
        double Right { get; }
        double Top { get; }
        double GetBottom();
        double GetLeft();
        double GetRight();
        double GetTop();
    }
}
