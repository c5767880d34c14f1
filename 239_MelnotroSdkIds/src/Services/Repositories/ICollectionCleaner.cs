/*
 * Contract for removing an entry by key and reporting success.
 */
namespace Melnotro.Sdk.Ids.Services.Repositories
{
	public interface ICollectionCleaner<in TKey>
	{
		bool TryRemove(TKey key);
	}
}
