/*
 * Tracks the credentials the client currently uses and caches one authentication CookieContainer
 * per user name in a MemoryCache. GetCredentials loads provider credentials on first use and
 * reloads them after expiredTime. Credentials set through ChangeCredentials are never refreshed;
 * they stay active until RestoreToDefaultCredential or ClearInvalidCredentials. Writes to the two
 * credential fields happen under synch, and cache keys come from the active user name, so reading
 * or storing a container can itself trigger the first provider load.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Caching;
using Melnotro.Alnevio.Dto;

namespace Melnotro.Alnevio
{
    public class CredentialsHolder
    {
        /// <summary>
        /// Default refresh interval, and also the fixed lifetime of every cached cookie container,
        /// whatever expiredTime is.
        /// </summary>
        private const int AuthExpiredInHours = 10;
        private DateTime timeOfSetCredentials = DateTime.MinValue;
        private readonly TimeSpan expiredTime;
        private readonly ICredentialsProvider credentialsProvider;
        private readonly MemoryCache cache;
        private object synch = new object();

        /// <summary>
        /// currentCredentials is what requests use; providerCredentials is the last provider value,
        /// and the two are equal unless runtime credentials were set.
        /// </summary>
        private Credentials currentCredentials;
        private Credentials providerCredentials;

        public CredentialsHolder(MemoryCache cache, ICredentialsProvider credentialsProvider) :
            this(cache, credentialsProvider, TimeSpan.FromHours(AuthExpiredInHours))
        {
        }

        public CredentialsHolder(MemoryCache cache, ICredentialsProvider credentialsProvider, TimeSpan expiredTime)
        {
            this.cache = cache;
            this.credentialsProvider = credentialsProvider;
            this.expiredTime = expiredTime;
        }

        private string GetAuthCacheKey(Credentials credentials)
        {
            return GetAuthCacheKey(credentials.UserName);
        }

        private string GetAuthCacheKey(string userName)
        {
            return $"AlnevioAPICookieContainer_{userName}";
        }

        private string GetAuthCacheKey()
        {
            return GetAuthCacheKey(GetCredentialsUserName());
        }

        public CookieContainer GetAuthContainerFromCache()
        {
            var key = GetAuthCacheKey();

            return cache.Get(key) as CookieContainer;
        }

        public void SetAuthContainerToCache(CookieContainer cookieContainer)
        {
            var key = GetAuthCacheKey();
            // MemoryCache.Add keeps an existing entry under the same key and returns false, so an
            // unexpired container is not replaced.
            cache.Add(key, cookieContainer, DateTime.Now.AddHours(AuthExpiredInHours));
        }

        private bool IsRequireUpdate()
        {
            // A reload happens when nothing is loaded yet, or when provider credentials are active
            // and expiredTime has passed; with 10 hours and a load at 08:00, a call at 18:01
            // reloads.
            if(currentCredentials == null) return true;
            if (providerCredentials == null ||
                !providerCredentials.Equals(currentCredentials)) return false; // runtime credentials are used, nothing to update here

            return DateTime.Now - timeOfSetCredentials > expiredTime;
        }

        public string GetCredentialsUserName()
        {
            if (currentCredentials != null)
            {
                return currentCredentials.UserName;
            }

            return GetCredentials().UserName;
        }

        public Credentials GetCredentials()
        {
            if(IsRequireUpdate())
            {
                lock (synch)
                {
                    // Rechecked inside the lock so that concurrent callers who all saw true cause
                    // only one provider call.
                    if (IsRequireUpdate())
                    {
                        currentCredentials = providerCredentials = credentialsProvider.Get();
                        timeOfSetCredentials = DateTime.Now;
                    }
                }
            }

            return currentCredentials;
        }

        public bool ChangeCredentials(Credentials newCredentials, bool clearCache = false)
        {
            lock (synch)
            {
                if (currentCredentials != null && currentCredentials.Equals(newCredentials)) return false;

                if (clearCache)
                {
                    if (currentCredentials != null)
                    {
                        if (providerCredentials == null ||
                            (!providerCredentials.Equals(currentCredentials))) // do not clean if it is original credentials
                        {
                            var key = GetAuthCacheKey(currentCredentials);
                            cache.Remove(key);
                        }
                    }

                    // Drops any container cached under the new user name, so the next request logs
                    // in fresh.
                    var newKey = GetAuthCacheKey(newCredentials);
                    cache.Remove(newKey);
                }

                // providerCredentials is kept, so RestoreToDefaultCredential can switch back
                // later.
                currentCredentials = newCredentials;

                return true;
            }
        }

        public bool RestoreToDefaultCredential()
        {
            lock (synch)
            {
                if (currentCredentials == null) return false;
                if (providerCredentials == null)
                {
                    // No provider value yet: clearing makes the next GetCredentials load from the
                    // provider.
                    currentCredentials = null;
                    return true;
                }
                if (currentCredentials.Equals(providerCredentials)) return false; // target credentials alerady active

                // Discards the runtime user's container; the provider user's container stays
                // cached.
                var key = GetAuthCacheKey(currentCredentials);
                cache.Remove(key);

                currentCredentials = providerCredentials;
                return true;
            }
        }

        public void ClearInvalidCredentials()
        {
            lock (synch)
            {
                if (currentCredentials != null)
                {
                    var key = GetAuthCacheKey(currentCredentials);
                    cache.Remove(key);

                    if (providerCredentials != null &&  currentCredentials.Equals(providerCredentials)) // clear provider credentials only
                    {
                        credentialsProvider.ClearInvalidCredentials(providerCredentials);
                    }

                    // With currentCredentials null, the next GetCredentials asks the provider
                    // again.
                    currentCredentials = null;
                }
            }
        }
    }
}
