using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The sheet file name text of a sheet symbol. The callers use only the complex text members, which it inherits.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISheetFileName : IComplexText, ILabel, IGraphicalObject, IBasicContainer
    {
    }
}
