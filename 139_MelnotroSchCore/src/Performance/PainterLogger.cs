using Melnotro.Sch.Base.Performance;
using Melnotro.Sch.Core.Debug;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Performance
{
    /// <summary>
    /// Times a single paint pass with one reused logger, reset at each start so the printed time
    /// covers only the latest paint.
    /// </summary>
    public class PainterLogger : IPainterLogger
    {
        private AbstractLogger logger = new AbstractLogger("Painter.Draw");

        public void BeginPaint()
        {
            // Callback may not be registered during setting up callbacks(if we debug plugin init.
            DebugAdapter.Instance.Access?.ProgressStart(ProgressType.ePaint);

            if (DebugAdapter.Instance.PainterLoggingEnabled)
            {
                logger.Reset();
                logger.BeginLog();
            }
        }

        public void EndPaint()
        {
            // Callback may not be registered during setting up callbacks(if we debug plugin init).
            DebugAdapter.Instance.Access?.ProgressEnd(ProgressType.ePaint);

            // Progress end is reported even when painter logging is off, matching the
            // unconditional ProgressStart in BeginPaint.
            if (DebugAdapter.Instance.PainterLoggingEnabled && logger.EndLog())
            {
                AbstractLogger.Logger.Info(logger.ToString());
            }
        }
    }
}
