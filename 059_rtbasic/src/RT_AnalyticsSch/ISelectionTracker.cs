/*
 * IUnknown-based COM callbacks that bracket select and deselect operations, plus one call that
 * passes the selection scope as a TSelectionScope value.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_AnalyticsSch
{
    /// <summary>
    /// Tracks selections for analytics.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISelectionTracker
    {
        void SelectBegin();
        void SelectEnd();
        void DeselectBegin();
        void DeselectEnd();
        void SetSelectionScope(TSelectionScope argScope);
    }
}
