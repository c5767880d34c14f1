/*
 * Stores and retrieves the portal sign-in preferences (user name, password, portal address,
 * startup and connection choices) through the options reader and writer that OptionsManager
 * returns for the Portal store. Every call opens a fresh reader or writer, so nothing is cached
 * between calls except the encryption helper. The password is kept per-user encrypted under
 * Password_V2, and an entry found only under the legacy Password name is decrypted once and
 * rewritten in the V2 form. The connection choice and the startup sign-in flag also depend on the
 * network activity monitor, and ForceManualLogin overrides both the stored password and the
 * startup sign-in.
 */
using System;
using System.Windows.Forms;

using Melnotro.Dxp.Classes;
using DXP;
using RT_NetworkActivityMonitor.Common;
using RT_ClientServerInterface;
using IORegistryBase;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// Reads and writes the portal sign-in preferences stored in the Portal options store.
    /// Every getter returns a fixed default when the value is absent.
    /// </summary>
    public static class PortalPreferencesUtils
    {
        // Default values
        public const string Portal = "CyleLioortal";
        /// <summary>
        /// Section and value names for entries in the options store opened under Portal, so
        /// renaming any of them leaves earlier saved values unread.
        /// </summary>
        public const string SectionGeneral = "General";
        public const string SectionAccount = "Account";
        public const string ValueUsername = "Username";
        public const string ValuePassword = "Password";
        /// <summary>
        /// Holds the password encrypted per user, while the legacy Password entry is only read for
        /// migration and is blanked once the V2 entry is written.
        /// </summary>
        public const string ValuePasswordV2 = "Password_V2";
        public const string ValueForceManualLogin = "ForceManualLogin";
        public const string ValueConnectWithMelnotro = "ConnectWithMelnotro";
        public const string ValueSigninAtStartup = "SigninAtStartup";
        public const string ValueIAgree = "IAgree";
        public const string ValuePortalAddress = "CyleLioortalSecure1";
        public const string ValueRememberUsername = "RememberUsername";
        public const string ValueRememberPassword = "RememberPassword";
        /// <summary>
        /// The section and three key names are looked up in GlobalVars.ProductInfo rather than in
        /// the options store, by GetDefaultPortalAddress.
        /// </summary>
        public const string DefaultPortalSection = "Portal";
        public const string DefaultPortal1 = "PortalUrl1";
        public const string DefaultPortal2 = "PortalUrl2";
        public const string DefaultPortal3 = "PortalUrl3";
        /// <summary>
        /// Fallback addresses returned by GetDefaultPortalAddress when product info has no value
        /// for the matching key.
        /// </summary>
        public const string DefaultPortalAddress = "portal.example";
        public const string DefaultPortalAddress2 = "portal.example";
        public const string DefaultPortalAddress3 = "portal.example";
        public const string DefaultPortalAddress3CN = "portal-cn.example"; // store China

        /// <summary>
        /// Entries are indexed by TConnectWithMelnotro, so they must stay in the same order as the
        /// enum values.
        /// </summary>
        public static readonly string[] ConnectWithMelnotroStrings = new string[] { "Connect", "ConnectTemporarily", "DoNotConnect" };

        // Order of the enum values is NOT random, it is in order of importance for network connection and must be preserved
        public enum TConnectWithMelnotro { Connect, ConnectTemporarily, DoNotConnect }
        // The value of the constants below define the supported range of values in case additional values get
        // introduced in future versions of the software (we want DXP to start up in that case).
        // And the fallback value for when preferences are reset
        public const TConnectWithMelnotro TConnectWithMelnotroLow = TConnectWithMelnotro.Connect;
        public const TConnectWithMelnotro TConnectWithMelnotroHigh = TConnectWithMelnotro.DoNotConnect;
        #region Members

        /// <summary>
        /// Cached encryption helper, null until the EncryptUtils property is first read.
        /// </summary>
        private static IEncryptUtils encryptUtils = null;

        /// <summary>
        /// The first access fetches the helper from GlobalVars.ClientAPI and stores it for all
        /// later calls, so ClientAPI must be set before any password is read or written.
        /// </summary>
        public static IEncryptUtils EncryptUtils => encryptUtils ?? (encryptUtils = GlobalVars.ClientAPI.GetEncryptUtils());


        #endregion Members

        #region Getter/Setter

        /// <summary>
        /// Returns an empty string when no user name is stored.
        /// </summary>
        public static string Username()
        {
            IOptionsReader optionsReader = OptionsManager.Instance.GetOptionsReader(Portal);
            return optionsReader.ReadString(SectionAccount, ValueUsername, string.Empty);
        }

        /// <summary>
        /// Returns the decrypted password, or an empty string when manual login is forced, no
        /// password is stored or decryption fails.
        /// </summary>
        public static string Password()
        {
            string value = string.Empty;

            // Forced manual login hides any stored password, so callers cannot sign in with it.
            if (ForceManualLogin())
            {
                return string.Empty;
            }
            IOptionsReader optionsReader = OptionsManager.Instance.GetOptionsReader(Portal);

            // The V2 entry is checked first, so once it exists the legacy entry is never read
            // again.
            if (optionsReader.ValueExists(SectionAccount, ValuePasswordV2))
            {
                try
                {
                    string pwd = optionsReader.ReadString(SectionAccount, ValuePasswordV2, string.Empty);
                    value = EncryptUtils.DecryptPasswordPerUser(pwd);
                }
                catch (Exception ex)
                {
                    // A failed decryption is logged and not rethrown, leaving value empty.
                    Logger.Error(ex);
                }
                return value;
            }
            else if (optionsReader.ValueExists(SectionAccount, ValuePassword))
            {
                // The legacy entry uses the non-per-user decryption, and the plain text is passed
                // straight to SetPassword so it gets stored in the V2 form.
                value = optionsReader.ReadString(SectionAccount, ValuePassword, string.Empty);
                value = EncryptUtils.DecryptPassword(value);
                // Soft upgrade to v2
                SetPassword(value);
            }

            // Reached with an empty string when neither entry exists, or with the migrated
            // password.
            return value;
        }

        /// <summary>
        /// Defaults to false when absent, and when true it makes Password return empty and
        /// SigninAtStartup return false.
        /// </summary>
        public static bool ForceManualLogin()
        {
            IOptionsReader optionsReader = OptionsManager.Instance.GetOptionsReader(Portal);

            return optionsReader.ReadBoolean(SectionAccount, ValueForceManualLogin, false);
        }
        public static void SetUsername(string value)
        {
            IOptionsWriter optionsWriter = OptionsManager.Instance.GetOptionsWriter(Portal);

            optionsWriter.WriteString(SectionAccount, ValueUsername, value);
        }

        /// <summary>
        /// Encrypts per user, writes Password_V2, then blanks the legacy entry so Password takes
        /// the V2 branch from then on.
        /// </summary>
        public static void SetPassword(string value)
        {
            string pwd = EncryptUtils.EncryptPasswordPerUser(value);

            IOptionsWriter optionsWriter = OptionsManager.Instance.GetOptionsWriter(Portal);
            optionsWriter.WriteString(SectionAccount, ValuePasswordV2, pwd);
            IOptionsReader optionsReader = OptionsManager.Instance.GetOptionsReader(Portal);
            // The legacy entry is overwritten with an empty string rather than removed, so it
            // still exists but no longer holds the old value.
            if(optionsReader.ValueExists(SectionAccount, ValuePassword))
            {
                optionsWriter.WriteString(SectionAccount, ValuePassword, string.Empty);
            }
        }

        /// <summary>
        /// Maps a string back to the TConnectWithMelnotro enumeration value. The
        /// string is usually read from the preferences, but may also be set (invalid) in DXP.INI file
        /// </summary>
        /// <param name="aValue">String name of the value (usually from preferences but may also be injected via DXP.INI)</param>
        /// <returns>TConnectWithMelnotro enumeration value</returns>
        public static TConnectWithMelnotro StringToConnectWithMelnotro(string aValue)
        {
            // This loop relies on the enum being contiguous from Connect to DoNotConnect and
            // matching ConnectWithMelnotroStrings by index.
            for (TConnectWithMelnotro value = TConnectWithMelnotro.Connect; value <= TConnectWithMelnotro.DoNotConnect; value++)
            {
                // The comparison is ordinal and case-insensitive, so "donotconnect" maps to
                // DoNotConnect.
                if (string.Compare(ConnectWithMelnotroStrings[(int)value], aValue, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return value;
                }
            }
            // Any string that matches no entry, such as "Disconnect", falls back to Connect
            // instead of failing.
            return TConnectWithMelnotro.Connect;
        }

        public static TConnectWithMelnotro ConnectWithMelnotro()
        {
            // The network activity monitor overrides the stored choice. If the Melnotro area is
            // not allowed there, the result is always DoNotConnect.
            if(!GlobalVars.ClientAPI.GetNetworkActivityMonitor().AllowedInPreferences(TAllowedNetworkArea.Melnotro))
            {
                return TConnectWithMelnotro.DoNotConnect;
            }

            IOptionsReader optionsReader = OptionsManager.Instance.GetOptionsReader(Portal);
            // When the value is absent, the default is "Connect", the first string, which maps to
            // Connect.
            return StringToConnectWithMelnotro(optionsReader.ReadString(SectionGeneral, ValueConnectWithMelnotro, ConnectWithMelnotroStrings[0]));
        }

        public static void SetConnectWithMelnotro(TConnectWithMelnotro value)
        {
            IOptionsWriter optionsWriter = OptionsManager.Instance.GetOptionsWriter(Portal);

            // The enum is cast to int to index the string array, so the value must be one of the
            // three defined members.
            optionsWriter.WriteString(SectionGeneral, ValueConnectWithMelnotro, ConnectWithMelnotroStrings[(int)value]);
        }

        /// <summary>
        /// Returns true only if manual login is not forced, the stored flag (default false) is set,
        /// and the monitor allows the Melnotro area.
        /// </summary>
        public static bool SigninAtStartup()
        {
            if(ForceManualLogin())
            {
                return false;
            }

            IOptionsReader optionsReader = OptionsManager.Instance.GetOptionsReader(Portal);

            return optionsReader.ReadBoolean(SectionAccount, ValueSigninAtStartup, false) && GlobalVars.ClientAPI.GetNetworkActivityMonitor().AllowedInPreferences(TAllowedNetworkArea.Melnotro); ;
        }

        public static void SetSigninAtStartup(bool value)
        {
            IOptionsWriter optionsWriter = OptionsManager.Instance.GetOptionsWriter(Portal);

            optionsWriter.WriteBoolean(SectionAccount, ValueSigninAtStartup, value);
        }

        public static bool IAgree()
        {
            IOptionsReader optionsReader = OptionsManager.Instance.GetOptionsReader(Portal);

            return optionsReader.ReadBoolean(SectionAccount, ValueIAgree, false);
        }

        public static void SetIAgree(bool value)
        {
            IOptionsWriter optionsWriter = OptionsManager.Instance.GetOptionsWriter(Portal);

            optionsWriter.WriteBoolean(SectionAccount, ValueIAgree, value);
        }

        /// <summary>
        /// Returns the built-in portal address for index 0 to 2, preferring the PortalUrl1 to
        /// PortalUrl3 value from product info and using the matching constant when that value is
        /// null or empty.
        /// </summary>
        public static string GetDefaultPortalAddress(int i)
        {
            string url;
            switch (i)
            {
                case 0:
                    url = GlobalVars.ProductInfo.GetValue(DefaultPortalSection, DefaultPortal1);
                    if (string.IsNullOrEmpty(url))
                    {
                        url = DefaultPortalAddress;
                    }
                    break;
                case 1:
                    url = GlobalVars.ProductInfo.GetValue(DefaultPortalSection, DefaultPortal2);
                    if (string.IsNullOrEmpty(url))
                    {
                        url = DefaultPortalAddress2;
                    }
                    break;
                case 2:
                    url = GlobalVars.ProductInfo.GetValue(DefaultPortalSection, DefaultPortal3);
                    // Only index 2 has a second fallback. For example, with no PortalUrl3 value
                    // and the A365China UI feature supported, the result is
                    // DefaultPortalAddress3CN.
                    if (string.IsNullOrEmpty(url))
                    {
                        if (GlobalVars.ProductInfo.SupportsUIFeature("A365China", false))
                        {
                            url = DefaultPortalAddress3CN;
                        }
                        else
                        {
                            url = DefaultPortalAddress3;
                        }
                    }
                    break;
                // Any index outside 0 to 2 yields an empty string rather than an exception.
                default:
                    url = String.Empty;
                    break;
            }
            return url;
        }
        public static string PortalAddress()
        {
            IOptionsReader optionsReader = OptionsManager.Instance.GetOptionsReader(Portal);

            string defaultAddress = GetDefaultPortalAddress(0);
            // The default from index 0 is used only when no address is stored, and a stored empty
            // string is returned as it is.
            return optionsReader.ReadString(SectionAccount, ValuePortalAddress, defaultAddress);
        }

        public static void SetPortalAddress(string value)
        {
            IOptionsWriter optionsWriter = OptionsManager.Instance.GetOptionsWriter(Portal);

            optionsWriter.WriteString(SectionAccount, ValuePortalAddress, value);
        }

        /// <summary>
        /// This flag and RememberPassword default to false and are stored as plain booleans, and
        /// nothing in this class consults them.
        /// </summary>
        public static bool RememberUsername()
        {
            IOptionsReader optionsReader = OptionsManager.Instance.GetOptionsReader(Portal);

            return optionsReader.ReadBoolean(SectionAccount, ValueRememberUsername, false);
        }

        public static void SetRememberUsername(bool value)
        {
            IOptionsWriter optionsWriter = OptionsManager.Instance.GetOptionsWriter(Portal);

            optionsWriter.WriteBoolean(SectionAccount, ValueRememberUsername, value);
        }

        public static bool RememberPassword()
        {
            IOptionsReader optionsReader = OptionsManager.Instance.GetOptionsReader(Portal);

            return optionsReader.ReadBoolean(SectionAccount, ValueRememberPassword, false);
        }

        public static void SetRememberPassword(bool value)
        {
            IOptionsWriter optionsWriter = OptionsManager.Instance.GetOptionsWriter(Portal);

            optionsWriter.WriteBoolean(SectionAccount, ValueRememberPassword, value);
        }
        #endregion Getter/Setter
    }
}
