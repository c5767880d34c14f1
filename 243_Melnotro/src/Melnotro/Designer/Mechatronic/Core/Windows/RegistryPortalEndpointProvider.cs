/*
 * Resolves which portal variant, local or global, the client uses and maps it to fixed endpoint
 * URIs for the production, UAT and dev tiers of the portal, IDS, SSO identity, live and
 * action-wait services. The variant is a per-user value under the CoDesigner key in
 * HKEY_CURRENT_USER: GetVariant reads it and SetVariant writes it. Every instance URI method calls
 * GetVariant again, so a value written by SetVariant takes effect on the next call with no caching
 * in between. In every switch only PortalVariant.Local selects the local host, and any other value
 * falls through to the global one.
 */
using System;
using System.ComponentModel.Composition;

using Melnotro.Designer.Mechatronic.Contracts;

using Microsoft.Win32;

namespace Melnotro.Designer.Mechatronic.Core.Windows
{
    /// <summary>
    /// Exported to MEF under the IPortalEndpointProvider contract.
    /// </summary>
    [Export(typeof(IPortalEndpointProvider))]
    public sealed class RegistryPortalEndpointProvider : IPortalEndpointProvider
    {
        /// <summary>
        /// Returned whenever the registry key or value is missing, unreadable, of an unexpected
        /// type or not a defined PortalVariant, so a broken setting lands on the global portal and
        /// IsGlobalPortal reads true.
        /// </summary>
        private const PortalVariant Default = PortalVariant.Global;

        /// <inheritdoc cref="IPortalEndpointProvider.IsGlobalPortal" />
        public bool IsGlobalPortal => GetVariant() == PortalVariant.Global;

        /// <inheritdoc cref="IPortalEndpointProvider.GetBaseUri"/>
        public static Uri GetBaseUri(PortalVariant portalVariant)
        {
            // Static, so a caller can get a given variant's URI without touching the registry; the
            // parameterless instance overload feeds it the stored variant.
            return portalVariant switch
            {
                PortalVariant.Local => new Uri("https://portal.local.example/?cls=soap"),
                _ => new Uri("https://portal.global.example/?cls=soap"),
            };
        }

        /// <summary>
        /// Same mapping as GetBaseUri, but to the UAT hosts.
        /// </summary>
        public static Uri GetUatBaseUri(PortalVariant portalVariant)
        {
            return portalVariant switch
            {
                PortalVariant.Local => new Uri("https://portal.uat.local.example/?cls=soap"),
                _ => new Uri("https://portal.uat.global.example/?cls=soap"),
            };
        }

        public static Uri GetDevBaseUri(PortalVariant portalVariant)
        {
            return portalVariant switch
            {
                PortalVariant.Local => new Uri("https://portal.dev.local.example/?cls=soap"),
                _ => new Uri("https://portal.dev.global.example/?cls=soap"),
            };
        }

        /// <inheritdoc cref="IPortalEndpointProvider.GetVariant" />
        public PortalVariant GetVariant()
        {
            try
            {
                // Opened read-only. If the key does not exist, OpenSubKey yields null, the ?.
                // below makes rawValue null, both type checks fail and the method returns Default.
                using var root = Registry.CurrentUser.OpenSubKey("Software\\Melnotro\\CoDesigner", false);
                // When the key exists but the value does not, GetValue returns the supplied
                // default, (int)Global, so the int branch returns Global.
                var rawValue = root?.GetValue("EndpointPortal365", (int)Default);
                // A DWORD value arrives as an int; IsDefined rejects any number that is not one of
                // PortalVariant's members, so such a number falls through to Default instead of
                // being cast.
                if (rawValue is int variantValue
                    && Enum.IsDefined(typeof(PortalVariant), variantValue))
                {
                    return (PortalVariant)variantValue;
                }

                // A REG_SZ value holding a digit string is parsed and checked the same way; text
                // that is not a number, or a value of any other registry type, ends at Default.
                if (rawValue is string variantString
                    && int.TryParse(variantString, out int variant)
                    && Enum.IsDefined(typeof(PortalVariant), variant))
                {
                    return (PortalVariant)variant;
                }
            }
            catch
            {
                // Not a real problem, will just fall back to default
                // and allow all the other services to recover.
            }

            return Default;
        }

        public Uri GetBaseUri()
        {
            return GetBaseUri(GetVariant());
        }

        public Uri GetDevBaseUri()
        {
            return GetDevBaseUri(GetVariant());
        }

        public Uri GetUatBaseUri()
        {
            return GetUatBaseUri(GetVariant());
        }

        public void SetVariant(PortalVariant variant)
        {
            // CreateSubKey opens the key for writing and creates the path if it is absent. Unlike
            // GetVariant, any registry failure here is not caught and reaches the caller.
            using (var root = Registry.CurrentUser.CreateSubKey("Software\\Melnotro\\CoDesigner"))
            {
                // Stored as a DWORD so that GetVariant's int branch reads it back. The value is
                // not checked against the enum, and an undefined one is read back as Default.
                root.SetValue("EndpointPortal365", (int)variant, RegistryValueKind.DWord);
            }
        }

        public Uri GetBaseIDSUri()
        {
            return GetVariant() switch
            {
                PortalVariant.Local => new Uri("https://ids.local.example/ids?ds=soap"),
                _ => new Uri("https://ids.global.example/ids?ds=soap"),
            };
        }

        public Uri GetDevBaseIDSUri()
        {
            return GetVariant() switch
            {
                PortalVariant.Local => new Uri("https://ids.dev.local.example/ids?ds=soap"),
                _ => new Uri("https://ids.dev.global.example/ids?ds=soap"),
            };
        }

        public Uri GetUatBaseIDSUri()
        {
            return GetVariant() switch
            {
                PortalVariant.Local => new Uri("https://ids.uat.local.example/ids?ds=soap"),
                _ => new Uri("https://ids.uat.global.example/ids?ds=soap"),
            };
        }

        public Uri GetBaseSSOUri()
        {
            // The returned Uri keeps the literal {0} and {1} placeholders in its query; nothing in
            // this class fills them.
            return GetVariant() switch
            {
                PortalVariant.Local => new Uri("https://identity.local.example/SSOAuthByProvider?provider=ad&id={0}&token={1}"),
                _ => new Uri("https://identity.global.example/SSOAuthByProvider?provider=ad&id={0}&token={1}"),
            };
        }
        public Uri GetDevBaseSSOUri()
        {
            return GetVariant() switch
            {
                PortalVariant.Local => new Uri("https://identity.dev.local.example/SSOAuthByProvider?provider=ad&id={0}&token={1}"),
                _ => new Uri("https://identity.dev.global.example/SSOAuthByProvider?provider=ad&id={0}&token={1}"),
            };
        }

        public Uri GetUatBaseSSOUri()
        {
            return GetVariant() switch
            {
                PortalVariant.Local => new Uri("https://identity.uat.local.example/SSOAuthByProvider?provider=ad&id={0}&token={1}"),
                _ => new Uri("https://identity.uat.global.example/SSOAuthByProvider?provider=ad&id={0}&token={1}"),
            };
        }

        public Uri GetDevLiveUri()
        {
            return GetVariant() switch
            {
                PortalVariant.Local => new Uri("https://live.dev.local.example/"),
                _ => new Uri("https://live.dev.global.example/"),
            };
        }

        public Uri GetDevActionWaitUri()
        {
            return GetVariant() switch
            {
                PortalVariant.Local => new Uri("https://actionwait.dev.local.example/await"),
                _ => new Uri("https://actionwait.dev.global.example/await"),
            };
        }

        public Uri GetUatLiveUri()
        {
            return GetVariant() switch
            {
                PortalVariant.Local => new Uri("https://live.uat.local.example/"),
                _ => new Uri("https://live.uat.global.example/"),
            };
        }

        public Uri GetUatActionWaitUri()
        {
            return GetVariant() switch
            {
                PortalVariant.Local => new Uri("https://actionwait.uat.local.example/await"),
                _ => new Uri("https://actionwait.uat.global.example/await"),
            };
        }

        public Uri GetBaseLiveUri()
        {
            return GetVariant() switch
            {
                PortalVariant.Local => new Uri("https://live.local.example/"),
                _ => new Uri("https://live.global.example/"),
            };
        }

        public Uri GetBaseActionWaitUri()
        {
            return GetVariant() switch
            {
                PortalVariant.Local => new Uri("https://actionwait.local.example/await"),
                _ => new Uri("https://actionwait.global.example/await"),
            };
        }
    }
}
