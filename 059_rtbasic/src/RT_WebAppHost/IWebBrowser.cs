using System.Runtime.InteropServices;

namespace RT_WebAppHost
{
    /// <summary>A browser view the host drives: its cookies set from a string, its page elements' attributes.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWebBrowser
    {
        void SetCookies([In, MarshalAs(UnmanagedType.BStr)] string url, [In, MarshalAs(UnmanagedType.BStr)] string cookies);

        void SetElementAttributeValue([In, MarshalAs(UnmanagedType.BStr)] string elementId, [In, MarshalAs(UnmanagedType.BStr)] string attribute,
            [In, MarshalAs(UnmanagedType.BStr)] string value);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetElementAtributeValue([In, MarshalAs(UnmanagedType.BStr)] string elementId, [In, MarshalAs(UnmanagedType.BStr)] string attribute);
    }
}
