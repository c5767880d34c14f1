using System;
using DXP;

namespace PDNAnalyzer.PcbIntegration.Helpers
{
    /// <summary>
    /// The window a panel's parent holder gives it: the handle of the control the holder sits in (0
    /// for a holder without one).
    /// </summary>
    internal static class ExternalFormHolderExtensions
    {
        public static uint GetParentWindow(this IExternalFormHolder holder)
        {
            return holder is ExternalFormComponent component ? (uint)component.Handle.ToInt64() : 0;
        }

        public static IntPtr ToIntPtr(this uint handle)
        {
            return new IntPtr(handle);
        }
    }
}
