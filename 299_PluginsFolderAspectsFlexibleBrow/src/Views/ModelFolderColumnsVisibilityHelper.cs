/*
 * Decides whether a field's column may be shown by checking the field name against a fixed list of
 * hidden names.
 */
using System.Collections.Generic;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Views
{
    /// <summary>Provides information about columns which should not be displayed in 'All' view.</summary>
    internal class ModelFolderColumnsVisibilityHelper
    {
        private static readonly List<string> HiddenColumnFields = new List<string>()
        {
            "ACL",
            "melnotro.hash",
            "AppType",
            "Available Preview Images",
            "Cat",
            "ComponentType",
            "FolderFullPath",
            "NamingSchemeGuid",
            "RevisionNamingSchemeGUID",
        };

        public static bool IsVisible(string fieldName)
        {
            // List.Contains does an exact, case-sensitive match, so "acl" counts as visible while
            // "ACL" is hidden.
            return !HiddenColumnFields.Contains(fieldName);
        }
    }
}
