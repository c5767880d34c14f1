/*
 * Returns a file URI for a dark or light blank page in the extension folder, chosen by an exact,
 * case-sensitive skin name.
 */
using System;


namespace Workflow.Util {
    internal class ThemeHelper {
        public static string GetBlankPage(string skinName)
        {
            var isDarkTheme = string.Equals(skinName, "Melnotro Dark Gray");
            var pageName = isDarkTheme ? "dark-blank-page.html" : "light-blank-page.html";
            return string.Format("file://{0}\\{1}", ExtensionHelper.GetExtensionFolder(), pageName);
        }
    }
}
