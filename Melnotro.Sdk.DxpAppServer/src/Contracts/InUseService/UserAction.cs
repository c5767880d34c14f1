namespace Melnotro.Sdk.DxpAppServer.Contracts.InUseService
{
    /// <summary>
    /// What a user does with a document.
    /// </summary>
    public enum UserAction
    {
        View,
        Edit,
    }
}
