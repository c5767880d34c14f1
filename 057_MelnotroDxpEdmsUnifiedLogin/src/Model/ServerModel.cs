/*
 * Saved server entry holding its display name, address, credentials and NTLM and unified-login
 * flags. Only the URL can change after construction; every other value is fixed by the
 * constructor.
 */
namespace Melnotro.Dxp.Edms.UnifiedLogin.Model;

public class ServerModel
{
    public ServerModel(string name, string address, string username, string password, bool ntlmSignIn, bool unifiedLogin)
    {
        Name = name;
        URL = address;
        Username = username;
        Password = password;
        NtlmSignIn = ntlmSignIn;
        UnifiedLogin = unifiedLogin;
    }
    public string Name { get; }
    public string URL { get; set; }
    public string Username { get; }
    public string Password { get; }
    public bool NtlmSignIn { get; }
    public bool UnifiedLogin { get; }
}
