/*
 * A progress callback for the comparer. On each update it pumps window messages, returns the
 * current CancelExecution flag, stores a snapshot with a localized state text and raises
 * ComparisonStateChanged. A cancel request set between updates takes effect at the next update.
 */
#nullable enable

using CollaborativeEditing.Helpers;
using RT_Comparison.Interfaces;
using System;
using WindowsApi;

namespace CollaborativeEditing.Models.Comparison
{
    public class CancelCompareExecutionCallback : ICMP_CompareExecutionCallback
    {
        public event EventHandler? ComparisonStateChanged;

        public bool CancelExecution { get; set; }
        public CompareExecutionInfo ComparisonState { get; set; }


        public void UpdateCallback(string argCurrentState, int argPercentDone, out bool argCancelExecution)
        {
            // Pumping runs before CancelExecution is read, so a cancel set by UI handlers during
            // the pump is reported in this same call.
            WinApiHelper.ProcessMessages(WinApiHelper.ProcessMessagesFilter.NoFilter);

            argCancelExecution = CancelExecution;

            ComparisonState = new CompareExecutionInfo
            {
                CurrentState = ObjectNameHelper.GetLocalizedComparisonState(argCurrentState),
                PercentDone = argPercentDone,
                Canceled = CancelExecution
            };

            ComparisonStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
