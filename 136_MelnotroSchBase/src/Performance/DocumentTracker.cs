using RT_AnalyticsSch;

namespace Melnotro.Sch.Base.Performance
{
    /// <summary>
    /// The document tracker the analytics hand out; the host's interface asks nothing of it.
    /// </summary>
    public class DocumentTracker : IDocumentTracker
    {
    }
}
