using System.Runtime.InteropServices;

namespace RT_Annotation
{
    /// <summary>
    /// A status label the annotator writes its progress to.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IXPLabel
    {
        void SetCaption([In, MarshalAs(UnmanagedType.BStr)] string argCaption);
        void Update();
    }
}
