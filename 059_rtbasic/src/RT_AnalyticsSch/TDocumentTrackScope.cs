namespace RT_AnalyticsSch
{
    /// <summary>
    /// What the document tracker times: the opening of a document or its taking of the focus.
    /// </summary>
    public enum TDocumentTrackScope
    {
        dts_Open,
        dts_Focus
    }
}
