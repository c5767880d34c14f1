/*
 * Wraps an optional UiProgressData so that long operations can report progress and poll for
 * cancellation. Without progress data, every call does nothing and Update keeps returning true.
 */
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Platform
{
    internal class ProgressUtil
    {
        private UiProgressData progressData;

        public bool Cancelled { get; private set; }

        public ProgressUtil(UiProgressData progressData = null)
        {
            this.progressData = progressData;
        }

        public void Start(string message, int total = 100)
        {
            progressData?.StartNewProgress(message, total);
        }

        public void Finish()
        {
            progressData?.FinishProgress();
        }

        /// <summary>
        /// Returns false when the wrapped progress reports cancellation. Cancelled is copied from
        /// it on every call, so it always shows the latest state rather than staying set.
        /// </summary>
        public bool Update(bool increment = true)
        {
            if (progressData == null)
            {
                return !Cancelled;
            }

            if (increment)
            {
                progressData.IncProgress();
            }

            Cancelled = progressData.Cancelled;

            return !Cancelled;
        }

        public bool Update(int value)
        {
            if (progressData == null)
            {
                return !Cancelled;
            }

            progressData.Update(value);

            Cancelled = progressData.Cancelled;

            return !Cancelled;
        }

        public UiProgressData ProgressData => progressData;
    }
}
