/*
 * Declares a COM entry point that opens smart editing for one object attribute, given a string and
 * a document collection.
 */
namespace SCHInterfaces
{
    using System.Runtime.InteropServices;

    [Guid("6E873FAD-E565-4A4E-AC29-EB7EE9CC1DB0")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchExpressionManager
    {
        void ShowSmartEdit([MarshalAs(UnmanagedType.BStr)] string argSpecialString, Rt_Schematic.TObjectAttribute argEditedAtribute, [MarshalAs(UnmanagedType.Interface)] ISchDocumentCollection argDocumentCollection);
    }
}
