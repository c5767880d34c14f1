/*
 * Presents the store service through the COM-facing IMelnotroStoreFacade. Allowed operations for
 * one license go through the service's list-based call and reach the caller's callback on the WPF
 * dispatcher thread. Subscription renewal starts without waiting; if its task faults, the error is
 * logged and shown through DXP.Utils.ShowError on the dispatcher.
 */
using System;
using System.Windows;
using Melnotro.License.FrameViews.LicenseRequest;
using RT_CommonInterfaces;
using RT_LicenseManagement;
using System.Threading.Tasks;
using Melnotro.License.FrameViews.Services;

namespace Melnotro.License.FrameViews
{
    /// <summary>
    /// Adapts IMelnotroStoreService to IMelnotroStoreFacade, returning IIntegers lists and
    /// delivering callbacks on the WPF dispatcher thread.
    /// </summary>
    class MelnotroStoreFacade : IMelnotroStoreFacade
    {
        readonly IMelnotroStoreService melnotroStoreService;

        /// <summary>
        /// Gives a List&lt;int&gt; the IIntegers shape that COM callers receive.
        /// </summary>
        private class IntegersList : System.Collections.Generic.List<int>, IIntegers
        {
            public IntegersList() { }
            public IntegersList(System.Collections.Generic.IEnumerable<int> collection) : base(collection) { }
            
            public int GetCount() { return this.Count; }
            public int GetItem(int argIndex) { return this[argIndex]; }
            /// <summary>
            /// Returns the new item's index, e.g. adding to a list of two items returns 2.
            /// </summary>
            int IIntegers.Add(int argItem) { this.Add(argItem); return this.Count - 1; }
            /// <summary>
            /// Removes only the first match and returns its former index, or -1 when absent;
            /// removing 7 from [4,7,7] returns 1 and leaves [4,7].
            /// </summary>
            int IIntegers.Remove(int argItem)
            {
                int index = this.IndexOf(argItem);
                if (index >= 0) this.RemoveAt(index);
                return index;
            }
        }

        public MelnotroStoreFacade(IMelnotroStoreService melnotroStoreService)
        {
            this.melnotroStoreService = melnotroStoreService;
        }

        public bool GetAllowedOperations(string argLicenseID, IReceiveAllowedOperationsCallback argReceiveAllowedOperations)
        {
            // A null or empty id returns false without contacting the service.
            if (string.IsNullOrEmpty(argLicenseID))
            {
                return false;
            }

            var licenseIds = new System.Collections.Generic.List<string>() { argLicenseID };
            return melnotroStoreService.GetAllowedOperationsAsync(licenseIds, onReceiveAllowedOperations: (licenseAllowedOperations) =>
            {
                IIntegers allowedOperations;
                // Only the first result is used, and only if its id matches ignoring case.
                // Otherwise the callback still fires, with an empty list.
                if (licenseAllowedOperations.Count > 0 && licenseAllowedOperations[0].LicenseId.Equals(argLicenseID, StringComparison.OrdinalIgnoreCase))
                {
                    allowedOperations = new MelnotroStoreFacade.IntegersList(licenseAllowedOperations[0].EligibilityOperations);
                }
                else
                {
                    allowedOperations = new MelnotroStoreFacade.IntegersList();
                }

                // Invoke blocks the service's calling thread until Notify returns; with no current
                // Application the callback is not delivered.
                Application.Current?.Dispatcher.Invoke(() =>
                {
                    argReceiveAllowedOperations.Notify(argLicenseID, allowedOperations);
                });
            });
        }

        public void RequestSubscriptionRenew(string argLicenseID)
        {
            if (string.IsNullOrEmpty(argLicenseID))
            {
                return;
            }

            // The task is not awaited, and the continuation runs only when it faults, so a true or
            // false result triggers nothing here.
            melnotroStoreService.RequestSubscriptionRenew(argLicenseID)
                .ContinueWith(OnRequestSubscriptionRenewFailed, TaskContinuationOptions.OnlyOnFaulted);
        }

        private void OnRequestSubscriptionRenewFailed(Task<bool> obj)
        {
            // Task.Exception is an AggregateException wrapping the failure, and its Message is
            // what the user sees.
            var ex = obj.Exception;
            LogException(ex);

            Application.Current?.Dispatcher.Invoke(() => DXP.Utils.ShowError(ex.Message, ""));
        }

        private void LogException(Exception ex)
        {
            Logger.Error(ex);
        }
    }
}
