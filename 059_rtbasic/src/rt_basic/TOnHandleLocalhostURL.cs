/*
 * Callback type that receives a sender handle and a URL string and returns nothing.
 */
using System;

namespace rt_basic
{
    public delegate void TOnHandleLocalhostURL(IntPtr Sender, string URL);
}
