/*
 * Keeps a process-wide in-memory set of revoked token ids (jti), each held until the token's own
 * expiry.
 */
using Melnotro.Sdk.Ids.Contracts.Models.Dto.Events;

namespace Melnotro.Sdk.Ids.Jwt
{
	public static class TokenBlacklistManager
	{
		private static readonly MemoryCacheAdaptor<object> InvalidTokensCache = new MemoryCacheAdaptor<object>();
		

		/// <summary>
		/// Returns true only for the call whose object was actually stored. An existing entry, or a
		/// concurrent caller whose object won, yields false.
		/// </summary>
		public static bool TryBlackList(TokenReference reference)
		{
			
			if (InvalidTokensCache.Contains(reference.Jti))
			{
				return false;
			}

			var itemToCache = new object();
			var cachedItem = InvalidTokensCache.GetOrCreate(reference.Jti,
				entry =>
				{
					// Expiry is read as Unix seconds. After that point the jti leaves the cache,
					// and lifetime validation already rejects the token by then.
					entry.AbsoluteExpiration = System.DateTimeOffset.FromUnixTimeSeconds(reference.Expiry).UtcDateTime;
					return itemToCache;
				});
			
			return ReferenceEquals(itemToCache,cachedItem);
		}

		public static bool IsJtiBlackList(string tokenIdentifier)
		{
			return InvalidTokensCache.Contains(tokenIdentifier);
		}

	}
}
