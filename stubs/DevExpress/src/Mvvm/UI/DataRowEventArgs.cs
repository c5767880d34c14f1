// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Mvvm.UI {
    /// <summary>Event arguments that know the data row they happened on.</summary>
    public interface IDataRowEventArgs {
        object Row { get; }
    }

    /// <summary>A control that tells which of its data rows an event happened on.</summary>
    public interface IDataRowEventArgsConverter {
        object GetDataRow(RoutedEventArgs e);
    }

    public static class EventArgsConverterHelper {
        /// <summary>
        /// The converter of the given kind that the event's source or the nearest element above it
        /// (in the visual, else the logical tree) is; null when there is none.
        /// </summary>
        public static T GetSpecificConverter<T>(RoutedEventArgs e) where T : class {
            for(var element = (e?.OriginalSource ?? e?.Source) as DependencyObject; element != null; element = Parent(element)) {
                if(element is T converter)
                    return converter;
            }
            return null;
        }

        private static DependencyObject Parent(DependencyObject element) {
            return (element is Visual ? VisualTreeHelper.GetParent(element) : null) ?? LogicalTreeHelper.GetParent(element);
        }
    }
}
