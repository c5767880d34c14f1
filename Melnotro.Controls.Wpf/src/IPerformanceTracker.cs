using System;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// Records how long a tracked feature took (the analytics' figure for it).
    /// </summary>
    public interface IPerformanceTracker
    {
        void Track(TimeSpan span);

        void Track(int milliseconds);
    }
}
