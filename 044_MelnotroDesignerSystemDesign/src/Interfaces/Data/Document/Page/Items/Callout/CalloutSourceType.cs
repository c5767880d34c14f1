/*
 * Two callout text sources; CustomText is value 0 and so the default.
 */
using System.ComponentModel;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout
{
    public enum CalloutSourceType
    {
        [Description("Custom Text")]
        CustomText,
        [Description("Note Item")]
        NoteItem
    }
}
