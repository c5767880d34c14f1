using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>
    /// Hears from a comparison of local documents; the result handed over is its
    /// IDXPLocalComparisonResult.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IDXPLocalComparisonCallback
    {
        [DispId(6126)]
        void Handle(object result);
    }
}
