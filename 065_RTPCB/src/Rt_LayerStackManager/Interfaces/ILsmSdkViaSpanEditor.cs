using System.Runtime.InteropServices;

namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// InsertDefaultViaSpan returns null when the span cannot be added to the stack.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkViaSpanEditor
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkViaSpan InsertDefaultViaSpan([In] TLsmSdkViaSpanType argType, [In, MarshalAs(UnmanagedType.BStr)] string argStackId);
        void DeleteViaSpan([In, MarshalAs(UnmanagedType.BStr)] string argViaSpanId, [In, MarshalAs(UnmanagedType.BStr)] string argStackId);
    }
}
