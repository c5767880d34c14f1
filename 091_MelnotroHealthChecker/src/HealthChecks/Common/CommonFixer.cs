/*
 * Wraps a required action so that Fix runs it at most once after it succeeds.
 */
using System;

namespace Melnotro.HealthChecker.HealthChecks.Common
{
    public class CommonFixer: IHealthCheckCommonContext
    {
        private readonly Action fixerImpl;
        /// <summary>
        /// Set only after DoFix returns, so an action that throws leaves this false and the next
        /// Fix call runs it again.
        /// </summary>
        private bool processed;

        public CommonFixer(Action argFixerImpl)
        {
            fixerImpl = argFixerImpl;
            if (fixerImpl == null)
                throw new ArgumentNullException(nameof(fixerImpl));
        }

        public void Fix()
        {
            if (processed)
                return;
            DoFix();
            processed = true;
        }

        protected virtual void DoFix()
        {
            fixerImpl();
        }
    }
}
