/*
 * WPF converter that maps a menu item title to an icon. It looks the title up among localized
 * action titles and returns the application resource under the matching key. Null or unknown
 * titles yield UnsetValue, so the binding falls back to its default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melnotro.Edp.Search.Common.View.Properties;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters {
    public class MenuItemNameToIconConverter : IValueConverter {
        private readonly Dictionary<string, string> cases;

        public MenuItemNameToIconConverter() {
            // The add-to-cart title with the requires-workspace text appended maps to the same key
            // as the plain title, so both forms of that item show the same image.
            this.cases = new Dictionary<string, string>() {
                {Resources.PartRequest_AddToCart_Title             , "SaveToWorkspaceImageKey"},
                {Resources.PartRequest_Download_Title              , "SaveLocallyImageKey"},
                {Resources.PartRequest_AddToEvsCart_Title          , "SaveOnEvsServerImageKey"},
                {Resources.PartRequest_AddToCart_Title + Resources.RequiresWorkspace, "SaveToWorkspaceImageKey"},
            };
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value == null) {
                return DependencyProperty.UnsetValue;
            }

            var stringValue = value.ToString();
            if (this.cases.TryGetValue(stringValue, out var resForActionName) == false) {
                return DependencyProperty.UnsetValue;
            }

            // Null comes back when there is no current application or no resource under the key.
            return Application.Current?.TryFindResource(resForActionName);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
