using System.Collections.Generic;
using RT_AnalyticsSch;

namespace Melnotro.Sch.Base.Performance
{
    /// <summary>
    /// The document tracker the analytics hand out: times each tracked scope (a document's opening,
    /// its taking of the focus) from TrackBegin to the matching TrackEnd and logs it.
    /// </summary>
    public class DocumentTracker : IDocumentTracker
    {
        private readonly Stack<AbstractLogger> running = new Stack<AbstractLogger>();

        public void TrackBegin(TDocumentTrackScope argScope)
        {
            var log = new AbstractLogger("Document " + argScope);
            log.BeginLog();
            running.Push(log);
        }

        public void TrackEnd()
        {
            if (running.Count > 0)
            {
                var log = running.Pop();
                if (log.EndLog())
                    AbstractLogger.Logger.Info(log.ToString());
            }
        }
    }
}
