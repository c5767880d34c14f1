/*
 * Extends key removal with attempts to add and to look up.
 */
namespace Melnotro.Sdk.Ids.Services.Repositories
{
	public interface IKeyValueRepository<in TKey, TValue> : ICollectionCleaner<TKey>
	{
		bool TryAdd(TKey key, TValue value);
		bool TryGet(TKey key, out TValue value);
	}
}
