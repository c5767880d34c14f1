using System;

namespace Melnotro.BOM
{
    /// <summary>
    /// Scoped progress: the step starts with its text and count and finishes when the scope ends.
    /// </summary>
    public static class ProgressCallbackHelper
    {
        public static IDisposable BeginEnd(this IProgressCallback progress, string text, int totalCount)
        {
            progress.Init(text, totalCount);
            return new Scope(progress);
        }

        private sealed class Scope : IDisposable
        {
            private IProgressCallback progress;

            public Scope(IProgressCallback progress)
            {
                this.progress = progress;
            }

            public void Dispose()
            {
                progress?.Finish();
                progress = null;
            }
        }
    }
}
