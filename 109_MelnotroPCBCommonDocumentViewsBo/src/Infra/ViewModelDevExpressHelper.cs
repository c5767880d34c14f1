/*
 * Decides whether a keyboard shortcut must be skipped: it is skipped when the shared
 * ViewModelHelper check says so, or when keyboard focus is on a DevExpress TextEdit.
 */
using DevExpress.Xpf.Editors;
using System.Windows.Input;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;

using Pcb.Common.Helpers;

public static class ViewModelDevExpressHelper
{    
    public static bool IsFocusOnDevExpressTextEditor(KeyboardDevice keyboard)
    {
        return keyboard.FocusedElement is TextEdit;
    }

    public static bool IsHotKeyCanNotBeProcessed(KeyboardDevice keyboard)
    {
        return ViewModelHelper.IsHotKeyCanNotBeProcessed(keyboard)|| IsFocusOnDevExpressTextEditor(keyboard);
    }
}
