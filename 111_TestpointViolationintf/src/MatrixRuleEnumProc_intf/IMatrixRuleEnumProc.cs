using System.Runtime.InteropServices;

namespace MatrixRuleEnumProc_intf
{
    /// <summary>
    /// The host's callback on each rule of a clearance matrix.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMatrixRuleEnumProc
    {
    }
}
