using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchCrossReferenceObject: a schematic object that shows a cross-reference
    /// (ports, sheet entries, cross-sheet connectors).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchCrossReferenceObject
    {
        void SetState_CrossRef([MarshalAs(UnmanagedType.BStr)] string value);
    }
}
