using System;
using DXP;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// Tells the cloud platform's hosts: the host of the product's "URLs"/"Melnotro365" address and
    /// its sub-domains, compared without regard to case.
    /// </summary>
    public static class Hosts
    {
        public static bool IsA365Host(string host)
        {
            if (string.IsNullOrEmpty(host))
                return false;

            string url = null;
            if (GlobalVars.ProductInfo?.TryGetValue("URLs", "Melnotro365", out url) != true || !Uri.TryCreate(url, UriKind.Absolute, out Uri a365Uri))
                return false;

            string a365Host = a365Uri.Host;
            return host.Equals(a365Host, StringComparison.OrdinalIgnoreCase)
                   || host.EndsWith("." + a365Host, StringComparison.OrdinalIgnoreCase);
        }
    }
}
