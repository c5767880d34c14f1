/*
 * COM interface for progress state: current and old percent counts with setters, a total count
 * that can only be read, and a one-byte marquee flag.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("60A4A9FF-9105-40E5-8192-FC0FB4B1B23F")]
    public interface IPercentState
    {

        void SetCurrentPercentCount(int argValue);

        int GetCurrentPercentCount();

        void SetOldPercent(int argValue);

        int GetOldPercent();

        int GetTotalPercentCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMarquee();
    }
}
