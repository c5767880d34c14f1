using System.Runtime.InteropServices;

namespace ExpressionManagerObj_intf
{
    /// <summary>
    /// The host's manager of rule expressions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExpressionManagerImplementation
    {
    }
}
