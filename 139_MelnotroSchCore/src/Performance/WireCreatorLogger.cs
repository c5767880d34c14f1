using Melnotro.Sch.Base.Performance;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Performance
{
    /// <summary>
    /// Times the wire creator's runs with one reused logger and prints each completed run, as the
    /// painter logger does when painter logging is on.
    /// </summary>
    public class WireCreatorLogger : IWireCreatorLogger
    {
        private readonly AbstractLogger logger = new AbstractLogger("WireCreator");

        public void BeginLog()
        {
            logger.BeginLog();
        }

        public void EndLog()
        {
            if (logger.EndLog() && Debug.DebugAdapter.Instance.PainterLoggingEnabled)
            {
                AbstractLogger.Logger.Info(logger.ToString());
            }
        }

        public void Reset()
        {
            logger.Reset();
        }
    }
}
