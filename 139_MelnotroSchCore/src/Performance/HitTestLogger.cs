/*
 * Times hit tests when hit-test logging is on: BeginTest starts a new named timer and EndTest logs
 * it and clears it. When logging is off, EndTest only drops any timer that is still held.
 */
using Melnotro.Sch.Base.Performance;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Performance
{
    public class HitTestLogger : IHitTestLogger
    {
        private AbstractLogger logger;

        public void BeginTest(string argName)
        {
            if (Debug.DebugAdapter.Instance.HitTestLoggingEnabled)
            {
                // Each call replaces any unfinished timer, so only the latest test is reported.
                logger = new AbstractLogger(argName);
                logger.BeginLog();
            }
        }

        public void EndTest()
        {
            if (!Debug.DebugAdapter.Instance.HitTestLoggingEnabled)
            {
                logger = null;
                return;
            }

            if (logger?.EndLog() == true)
            {
                AbstractLogger.Logger.Info(logger.ToString());
                logger = null;
            }
        }
    }
}
