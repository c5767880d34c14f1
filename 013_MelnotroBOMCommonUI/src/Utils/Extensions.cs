using System.Threading;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using System.Collections.Generic;

namespace Melnotro.BOM.Common.UI.Utils
{
    public static class Extensions
    {
        /// <summary>
        /// True only for an STA thread whose dispatcher reports access from the calling thread.
        /// </summary>
        public static bool GetIsAppUiThread(this Thread thread)
        {
            // XAML-UI objects must be accessed through main thread.
            // Otherwise Dispatcher.FromThread() throws a-not-STA-thread exception.
            // Yet, the main thread already has the application's shared STA ApartmentState set.
            return 
                thread.GetApartmentState() == ApartmentState.STA &&
                Dispatcher.FromThread(thread)?.CheckAccess() == true;
        }
        
        /// <summary>
        /// Change notifications are suppressed while clearing and refilling, so listeners see
        /// neither the empty intermediate state nor one event per item.
        /// </summary>
        public static void AssignBulk<T>(this ObservableCollectionEx<T> collection, IEnumerable<T> items)
        {
            using (collection.DeclareSuppressChangeEventsBlock())
            {
                collection.Clear();
                collection.AddRange(items);
            }
        }
    }
}
