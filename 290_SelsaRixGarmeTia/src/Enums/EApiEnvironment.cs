/*
 * Four enums map the same three deployment tiers, Development, Stage and Production, to base
 * addresses stored in each member's Description attribute. The address for a tier can only be read
 * through that attribute, because the members themselves carry just their default numbers 0, 1 and
 * 2. There are separate enums for the API, the web app, sign-in and MFA.
 */
using System.ComponentModel;

namespace SelsaRix.GarmeTia.Enums
{
    public enum EApiEnvironment
    {
        [Description("https://apidev.selsarix.example")]
        Development,
        [Description("https://apistage.selsarix.example")]
        Stage,
        [Description("https://api.selsarix.example")]
        Production
    }

    public enum EAppEnvironment
    {
        [Description("https://bomdev.selsarix.example")]
        Development,
        [Description("https://bomstage.selsarix.example")]
        Stage,
        [Description("https://bom.selsarix.example")]
        Production
    }

    public enum EAuthEnviroment
    {
        [Description("https://logindev.selsarix.example")]
        Development,
        [Description("https://loginstage.selsarix.example")]
        Stage,
        [Description("https://login.selsarix.example")]
        Production
    }

    /// <summary>
    /// Each member here names the same address as the matching member of EApiEnvironment, but the
    /// two enums are separate types, so changing one leaves the other as it is.
    /// </summary>
    public enum EMfaAppEnviroment
    {
        [Description("https://apidev.selsarix.example")]
        Development,
        [Description("https://apistage.selsarix.example")]
        Stage,
        [Description("https://api.selsarix.example")]
        Production
    }
}
