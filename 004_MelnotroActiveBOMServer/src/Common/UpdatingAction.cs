namespace Melnotro.ActiveBOM.Server.Common
{
    /// <summary>
    /// What an update block reports through its StateChanged event: the outermost block began or
    /// ended.
    /// </summary>
    public enum UpdatingAction
    {
        Began,
        Ended
    }
}
