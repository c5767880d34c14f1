/*
 * Fetches user avatar images over HTTP and caches them per user id for the process lifetime. A
 * per-user semaphore limits concurrent requests for the same user to one download, with a cache
 * check both before and after waiting. Failed loads cache null, so that user gets null until Clear
 * empties both dictionaries.
 */
using System.Net.Http;
using System.Collections.Concurrent;
using System.Windows.Media;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Rest.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.UI.Services;

internal static class UserIconCache
{
    private static readonly ConcurrentDictionary<string, SemaphoreSlim> avatarLoader = new();
    private static readonly ConcurrentDictionary<string, ImageSource?> userAvatarCache = new();

    public static async ValueTask<ImageSource?> GetUserIcon(string? userId, string? profilePictureName, bool isGlobal, string idsUrl)
    {
        if (string.IsNullOrEmpty(userId))
        {
            return null;
        }

        if (userAvatarCache.TryGetValue(userId, out var source))
        {
            return source;
        }

        var userAvatarSemaphore = GetSemaphoreForUser(userId);

        try
        {
            await userAvatarSemaphore.WaitAsync();

            // Rechecked after waiting because another caller that held the semaphore may already
            // have stored the result.
            if (userAvatarCache.TryGetValue(userId, out source
            ))
            {
                return source;
            }

            var data = await GetUserIcon(profilePictureName, idsUrl, isGlobal);

            source = (ImageSource)new ImageSourceConverter().ConvertFrom(data)!;
            // Frozen so the image can be used from threads other than the one that loaded it.
            source.Freeze();

            userAvatarCache.TryAdd(userId, source);

            return source;
        }
        catch
        {
            // A failure is remembered as null, so later calls return at once instead of retrying
            // the download.
            userAvatarCache.TryAdd(userId, null);

            return null;
        }
        finally
        {
            userAvatarSemaphore.Release();
        }
    }

    private static SemaphoreSlim GetSemaphoreForUser(string userId)
    {
        if (!avatarLoader.TryGetValue(userId, out var userAvatarSemaphore))
        {
            userAvatarSemaphore = new SemaphoreSlim(1, 1);
            avatarLoader.TryAdd(userId, userAvatarSemaphore);
        }

        return userAvatarSemaphore;
    }

    public static void Clear()
    {
        userAvatarCache.Clear();
        avatarLoader.Clear();
    }

    private static async Task<byte[]?> GetUserIcon(string? profilePictureName, string idsUrl, bool isGlobal)
    {
        var icon = GetProfilePictureUrl(profilePictureName, idsUrl, isGlobal);

        if (string.IsNullOrEmpty(icon))
        {
            return null;
        }

        // Server certificates go through CertificateCheck.Callback, and a proxy is chosen for the
        // target address.
        using var clientHandler = new HttpClientHandler { ServerCertificateCustomValidationCallback = CertificateCheck.Callback };
        using var httpClient = new HttpClient(clientHandler);
        clientHandler.Proxy = ProxyUtils.GetClientWebProxy(new Uri(icon), null);

        var data = await httpClient.GetByteArrayAsync(icon);

        return data;
    }

    private static string GetProfilePictureUrl(string? profilePictureName, string idsUrl, bool isGlobal)
    {
        var uri = new Uri(idsUrl);
        // Keeps only the scheme, host and port of idsUrl. The path becomes UserPic for global
        // users or ids/UserPic otherwise, and the query carries the picture name and a 48x48 size.
        var builder = new UriBuilder(uri.GetLeftPart(UriPartial.Authority))
        {
            Query = $"picName={profilePictureName}&size=px48x48",
            Path = isGlobal
                ? "UserPic"
                : "ids/UserPic"
        };

        return builder.ToString();
    }
}
