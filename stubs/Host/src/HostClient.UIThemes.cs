// Stands in for the native host program's client as its UI theme manager
// (RT_UIThemes.IUIThemeManager): the stand-in shows one plain theme, the light one, with no
// attributes of its own and the default layout.
using System;
using RT_UIThemes;

namespace Host
{
    public partial class HostClient : IUIThemeManager
    {
        private sealed class PlainTheme : IUITheme
        {
            public String GetHRID() => "Light";
            public String GetAttributeDictionary() => String.Empty;
            public String GetLayoutId() => String.Empty;
        }

        private readonly IUITheme theme = new PlainTheme();

        IUITheme IUIThemeManager.CurrentUITheme() => theme;

        Int32 IUIThemeManager.GetUIThemeCount() => 1;
    }
}
