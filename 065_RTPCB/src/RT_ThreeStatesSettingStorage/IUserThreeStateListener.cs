/*
 * Declares a COM callback that can be registered with IUserThreeStatesSettingStorage; it receives
 * a 64-bit setting key and a one-byte bool.
 */
using System.Runtime.InteropServices;

namespace RT_ThreeStatesSettingStorage;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("6C323D9E-2BDF-47BB-8905-96366024752D")]
public interface IUserThreeStateListener
{
    void ValueChanged(long argKey, [MarshalAs(UnmanagedType.I1)] bool argValue);
}
