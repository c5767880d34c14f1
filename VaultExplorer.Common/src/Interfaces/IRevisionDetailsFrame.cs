namespace VaultExplorer.Common.Interfaces
{
    /// <summary>
    /// The explorer's revision details frame as its aspects see it: an aspect tells it, by the aspect's
    /// name, that its summary is being retrieved or has changed, and the frame's summary then reads the
    /// aspect's summary text.
    /// </summary>
    public interface IRevisionDetailsFrame
    {
        void SetOnSummaryFrame_RetrievingAspectSummary(string aspectName);

        void SetOnSummaryFrame_UpdateAspectSummary(string aspectName);
    }
}
