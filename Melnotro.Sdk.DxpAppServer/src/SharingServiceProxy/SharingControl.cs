namespace Melnotro.Sdk.DxpAppServer.SharingServiceProxy
{
    /// <summary>
    /// Who may change a shared subject's sharing; sent and kept as its integer value.
    /// </summary>
    public enum SharingControl
    {
    }
}
