/*
 * Counts nested suspensions of continuous compilation for one named context and logs each change.
 * With firstResumeSucceed, one Resume clears all suspensions; without it, each Suspend needs its
 * own Resume.
 */
using NLog;

namespace Melnotro.Sch.Compilation.Compiler
{
    internal class SuspendController
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly string context;
        private readonly bool firstResumeSucceed;

        private int suspendCount;

        public SuspendController(string context, bool firstResumeSucceed = true)
        {
            this.context = context;
            this.firstResumeSucceed = firstResumeSucceed;
        }

        public bool Suspend()
        {
            ++suspendCount;
            Logger.Info("Continuous compilation suspended ({0}): {1}", context, suspendCount);
            // With firstResumeSucceed only the first Suspend returns true; without it every call
            // returns true.
            return !firstResumeSucceed || suspendCount == 1;
        }

        public bool Resume()
        {
            if (suspendCount == 0)
            {
                throw new InvalidOperationException("Continuous compilation is not suspended");
            }

            // Example without firstResumeSucceed: after two Suspend calls, Resume returns false,
            // then true. With it, the first Resume resets the count to 0 and returns true.
            var result = firstResumeSucceed ? (suspendCount = 0) == 0 : --suspendCount == 0;
            Logger.Info("Continuous compilation resumed ({0}): {1}", context, suspendCount);
            return result;
        }

        public bool IsSuspended()
        {
            return suspendCount != 0;
        }
    }
}
