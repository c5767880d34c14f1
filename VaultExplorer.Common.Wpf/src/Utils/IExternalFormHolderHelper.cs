using System;
using DXP;
using RT_ClientServerInterface;

namespace VaultExplorer.Common.Wpf.Utils
{
    /// <summary>
    /// The window an external form's holder gives it to sit in, as a 32-bit window handle (0 when
    /// the holder has none).
    /// </summary>
    public static class IExternalFormHolderHelper
    {
        public static uint GetParentWindow(IExternalFormHolder holder)
        {
            return holder is ExternalFormComponent component ? (uint)component.Handle.ToInt64() : 0;
        }

        public static IntPtr ToIntPtr(this uint handle)
        {
            return new IntPtr(handle);
        }
    }
}
