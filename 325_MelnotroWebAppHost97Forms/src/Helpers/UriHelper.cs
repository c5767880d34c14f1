using System;

namespace Melnotro.WebAppHost97.Helpers;

/// <summary>
/// Addresses of a scene's pages: a page under the scene's base address is named by its path
/// relative to that base, or by the scene's own address followed by that path.
/// </summary>
public static class UriHelper
{
    /// <summary>
    /// The address with the base address taken off its front (ignoring case); an address outside
    /// the base is returned as it is.
    /// </summary>
    public static string GetRelativeAddress(string baseAddress, string address)
    {
        if (string.IsNullOrEmpty(address) || string.IsNullOrEmpty(baseAddress) || !address.StartsWith(baseAddress, StringComparison.OrdinalIgnoreCase))
            return address;
        return address.Substring(baseAddress.Length);
    }

    /// <summary>
    /// A page under the base address named from the scene's address; other addresses as they are.
    /// </summary>
    public static string GetSceneBasedAddress(string sceneAddress, string baseAddress, string address)
    {
        if (string.IsNullOrEmpty(address) || string.IsNullOrEmpty(baseAddress) || !address.StartsWith(baseAddress, StringComparison.OrdinalIgnoreCase))
            return address;
        return sceneAddress + address.Substring(baseAddress.Length);
    }
}
