namespace Melnotro.Sdk.DxpAppServer.IDSServiceProxy
{
    /// <summary>
    /// A group of users of the identity service.
    /// </summary>
    public class Group
    {
    }
}
