using System.Runtime.InteropServices;

namespace RT_MouseConfigurationOptions
{
    /// <summary>
    /// Called back once for each mouse action kind that is in use (Options_EnumUsedMouseActions).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumMouseActionsProc
    {
        void Callback(TMouseActionKind argMouseActionKind);
    }
}
