/*
 * Gives the pad/via library panel a named base derived from BasePanel.
 */
using Melnotro.Views.Common;

namespace Melnotro.PVLIB.DocumentViews
{
    public class PadViaLibraryPanelBase : BasePanel
    {
    }
}
