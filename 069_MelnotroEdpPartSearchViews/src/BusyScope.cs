using System;

namespace Melnotro.Edp.PartSearch.Views
{
    /// <summary>
    /// Keeps an indicator busy while the scope lasts: busy when made, no longer busy when disposed.
    /// </summary>
    public sealed class BusyScope : IDisposable
    {
        private readonly IBusyIndicator indicator;

        public BusyScope(IBusyIndicator indicator)
        {
            this.indicator = indicator;
            if (indicator != null)
                indicator.IsBusy = true;
        }

        public void Dispose()
        {
            if (indicator != null)
                indicator.IsBusy = false;
        }
    }
}
