/*
 * Declares a COM interface for a setting store. It holds an overall TThreeStatesSetting state and
 * per-key bool values keyed by 64-bit integers, with a count, a clear, a BeginUpdate/EndUpdate
 * pair, and registration and removal of IUserThreeStateListener callbacks.
 */
using System.Runtime.InteropServices;

namespace RT_ThreeStatesSettingStorage;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("5512EDFC-39AD-43AF-871A-6069FB1B238B")]
public interface IUserThreeStatesSettingStorage
{
    TThreeStatesSetting GetCurrentState();
    void SetCurrentState(TThreeStatesSetting argData);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSettingValue(long argKey);
    void SetSettingValue(long argKey, [MarshalAs(UnmanagedType.I1)] bool argValue);
    int GetSettingsCount();
    void ClearSettings();
    void BeginUpdate();
    void EndUpdate();
    void RegisterListener([MarshalAs(UnmanagedType.Interface), In] IUserThreeStateListener argListener);
    void UnregisterListener([MarshalAs(UnmanagedType.Interface), In] IUserThreeStateListener argListener);
}
