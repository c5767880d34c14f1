using System;
using System.Runtime.InteropServices;

namespace RT_Catalog2
{
    /// <summary>
    /// A part choice with its rank among the choices of the component.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPartChoice4 : IPartChoice2
    {
        int GetRank();
        void SetRank(int argValue);
    }
}
