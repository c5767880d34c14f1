/*
 * Stores and loads each remote's authentication settings. Saving encrypts a basic password with
 * DPAPI for the current user, serializes the whole object, writes it under a sanitized storage key
 * and caches it under the raw address. Loading tries the cache first, then storage, decrypting the
 * password back into a read-only SecureString before caching it. Clearing drops both the cached
 * and the stored copy.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Services;

/// <summary>
/// Keeps each remote's credentials serialized in the storage (the registry below the provider's
/// key), with a short-lived cache in front. A basic password is stored only encrypted for the
/// current user (SecurePassword) and comes back as a SecureString.
/// </summary>
public class CredentialsService : ICredentialsService
{
    private const string AuthValueName = "Auth";

    private readonly IStorageService<byte[]> storageService;
    private readonly ISerializationService<byte[]> serializationService;
    private readonly ICacheService cacheService;

    public CredentialsService(IStorageService<byte[]> storageService, ISerializationService<byte[]> serializationService,
        ICacheService cacheService)
    {
        this.storageService = storageService;
        this.serializationService = serializationService;
        this.cacheService = cacheService;
    }

    public AuthSettings GetAuth(string key)
    {
        if (string.IsNullOrEmpty(key))
            return null;

        // The cache is keyed by the raw address while storage uses ToStorageKey. Two addresses
        // that sanitize alike therefore share one stored value but keep separate cache entries.
        var cached = cacheService.Get<AuthSettings>(key);
        if (cached != null)
            return cached;

        var stored = storageService.Get(ToStorageKey(key), AuthValueName);
        if (stored?.Value == null)
            return null;

        var auth = serializationService.Deserialize<AuthSettings>(stored.Value);
        if (auth?.BasicSettings?.SecurePassword != null)
        {
            // Data protected under another Windows user fails to unprotect and throws a
            // CryptographicException.
            var plain = ProtectedData.Unprotect(auth.BasicSettings.SecurePassword, null, DataProtectionScope.CurrentUser);
            auth.BasicSettings.Password = CreateSecureString(Encoding.UTF8.GetString(plain));
        }

        cacheService.Put(key, auth);
        return auth;
    }

    public bool SaveAuth(string remoteAddress, AuthSettings auth)
    {
        if (string.IsNullOrEmpty(remoteAddress) || auth == null)
            return false;

        // The plain Password is converted to protected bytes before serializing. Without a
        // Password, whatever SecurePassword the object already holds is saved as is. The caller's
        // object itself is changed and then cached.
        if (auth.BasicSettings?.Password != null)
        {
            var plain = Encoding.UTF8.GetBytes(UnsecureSecureString(auth.BasicSettings.Password) ?? string.Empty);
            auth.BasicSettings.SecurePassword = ProtectedData.Protect(plain, null, DataProtectionScope.CurrentUser);
        }

        var saved = storageService.Save(new KeyValue<byte[]>
        {
            Key = ToStorageKey(remoteAddress),
            ValueName = AuthValueName,
            Value = serializationService.Serialize(auth)
        });
        if (saved)
            cacheService.Put(remoteAddress, auth);
        return saved;
    }

    public void ClearSavedAuth(string remoteAddress)
    {
        if (string.IsNullOrEmpty(remoteAddress))
            return;

        // Putting null rather than removing the entry makes the next GetAuth miss the cache and go
        // to the now-cleared storage.
        cacheService.Put<AuthSettings>(remoteAddress, null);
        storageService.Clear(ToStorageKey(remoteAddress));
    }

    public string UnsecureSecureString(SecureString secureString)
    {
        if (secureString == null)
            return null;

        // The string is copied to unmanaged memory, and the finally block zeroes and frees it even
        // when the copy throws.
        var pointer = Marshal.SecureStringToGlobalAllocUnicode(secureString);
        try
        {
            return Marshal.PtrToStringUni(pointer);
        }
        finally
        {
            Marshal.ZeroFreeGlobalAllocUnicode(pointer);
        }
    }

    public SecureString CreateSecureString(string password)
    {
        var secureString = new SecureString();
        // A null password becomes an empty SecureString; MakeReadOnly stops any later edits.
        foreach (var c in password ?? string.Empty)
            secureString.AppendChar(c);
        secureString.MakeReadOnly();
        return secureString;
    }

    /// <summary>A registry key name per address: the address's characters that a key cannot hold become '_'.</summary>
    private static string ToStorageKey(string address)
    {
        var key = new StringBuilder(address.Length);
        foreach (var c in address.ToLowerInvariant())
            key.Append(char.IsLetterOrDigit(c) || c == '.' || c == '-' ? c : '_');
        return key.ToString();
    }
}
