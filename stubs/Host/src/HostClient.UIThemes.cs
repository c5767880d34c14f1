// Stands in for the native host program's client as its UI theme manager
// (RT_UIThemes.IUIThemeManager): the stand-in shows one plain theme, the light one, with the default
// layout and its palette of colours ("Name=#RRGGBB" lines, the names the controls' theme reads); it
// is always the selected one; it sets no element sizes or colours.
using System;
using RT_UIThemes;

namespace Host
{
    public partial class HostClient : IUIThemeManager
    {
        private sealed class PlainTheme : IUITheme
        {
            public String GetHRID() => "Light";
            public String GetAttributeDictionary() => String.Join(Environment.NewLine,
                "TextColor=#1F1F1F", "TextDisabledColor=#A0A0A0", "PlaceholderColor=#8C8C8C", "LinkColor=#0066CC",
                "AccentColor=#2B93F2", "ErrorColor=#D32F2F", "WarningTextColor=#B26A00", "BorderColor=#C8C8C8",
                "ControlBorderColor=#BDBDBD", "FocusBorderColor=#2B93F2", "ContentPanelBorderColor=#D0D0D0",
                "ControlBackgroundColor=#FFFFFF", "ControlBackgroundDisabledColor=#F0F0F0", "ControlBlueBackgroundColor=#E3F0FC",
                "ContainerBackgroundColor=#F5F5F5", "FieldBackgroundColor=#FFFFFF", "HeaderBackgroundColor=#EDEDED",
                "ListBackgroundColor=#FFFFFF", "PanelBackgroundColor=#F7F7F7", "TablePanelBackgroundColor=#FAFAFA",
                "WindowInactiveBackgroundColor=#E6E6E6", "SystemWizardHeader=#FFFFFF", "VaultExplorerButton=#E8E8E8");
            public String GetLayoutId() => String.Empty;
            /// <summary>The plain theme sets no element sizes.</summary>
            public Boolean GetElementSize(String argElementName, String argState, out Int32 argSize)
            {
                argSize = 0;
                return false;
            }
            /// <summary>The plain theme sets no element colours.</summary>
            public Boolean GetElementColor(String argGroupName, String argElementName, out UInt32 argColor)
            {
                argColor = 0;
                return false;
            }
        }

        private readonly IUITheme theme = new PlainTheme();

        IUITheme IUIThemeManager.CurrentUITheme() => theme;

        Int32 IUIThemeManager.GetUIThemeCount() => 1;

        String IUIThemeManager.GetSelectedUIThemeHRID() => theme.GetHRID();

        /// <summary>With one theme only, a selection keeps it.</summary>
        void IUIThemeManager.SetSelectedUIThemeHRID(String argHRID)
        {
        }
    }
}
