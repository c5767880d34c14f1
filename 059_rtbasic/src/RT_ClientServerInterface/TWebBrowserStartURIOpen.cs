using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Handler called before a browser opens a URI; setting aCancel stops the navigation.
    /// </summary>
    public delegate void TWebBrowserStartURIOpen(IntPtr Sender, string aURI, ref bool aCancel);
}
