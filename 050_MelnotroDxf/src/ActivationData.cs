/// <summary>
/// Supplies the user info and signature that CadFactory passes to Services.odActivate before
/// creating its runtime services.
/// </summary>
public sealed class ActivationData
{
    public const string UserInfo = "YOUR_ODA_USER_INFO";

    public const string UserSignature = "YOUR_ODA_USER_SIGNATURE";
}
