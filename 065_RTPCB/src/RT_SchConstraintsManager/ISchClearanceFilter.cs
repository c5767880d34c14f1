using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    ///  Interface to access Clearance Filter as an object.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("d2fe8e94-daed-4c16-937b-4ca58225de87")]
    public interface ISchClearanceFilter
    {
        // Returns the Name of the Filter.
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        // Returns the expression string of the Filter.
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExpression();
    }
}
