/*
 * Converts a loader's progress events into percent increments on a status bar that the constructor
 * begins at 100 steps.
 */
using PCB;
using SDKImporter.Common;
using SDKImporter.KiCad.PCB;
using SDKImporter.KiCad.SCH;

namespace SDKImporter.KiCad
{
    internal class StatusHolder
    {
        private IHandler_Status statusHandler;
        private int lastPercent = 0;
        public StatusHolder(IHandler_Status statusHandler)
        {
            this.statusHandler = statusHandler;
            Handler_StatusHelper.PercentBeginSafe(this.statusHandler, 100);
        }

        public void ProgressHandler(object sender, ProgressEventArgs e)
        {
            // Advances only by the gain since the last report. For 37 of 200 the value is 18, so
            // the bar moves by 18 minus the previous value, and drops or repeats add nothing.
            int newpercent = (int)((float)e.TotalProgressed / (float)e.TotalCount * 100f);
            int res = newpercent - lastPercent;
            if (res > 0)
            {
                Handler_StatusHelper.PercentIncSafe(this.statusHandler, res);
                lastPercent = newpercent;
            }
        }

    }
}
