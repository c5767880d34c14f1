/*
 * Keeps user-created virtual search sources in a concurrent map keyed by UniqueId, and re-links
 * wrapper sources to the current real sources each time the list is requested.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
	internal sealed class VirtualSearchSourceProvider : IVirtualSearchSourceProvider
	{
		#region API Members

		public IEnumerable<ISearchSource> GetSearchSources(List<ISearchSource> realSources)
		{
			var virtualSources = sourcesById.Values;

			var recreatedSources = new List<ISearchSource>();
			// ToDictionary throws if two distinct sources share a UniqueId, because Union drops
			// only sources that are equal by default equality.
			var sourceById = realSources.Union(virtualSources).ToDictionary(x => x.UniqueId);
			foreach (var virtualSource in virtualSources)
			{
				if (virtualSource is ISearchSourceWrapper wrapper)
				{
					// A wrapper is rebuilt only when its origin is found under a different id;
					// otherwise the wrapper is dropped from the stored set.
					if (sourceById.TryGetValue(wrapper.OriginSourceUniqueId, out var originSource) 
					&& originSource.UniqueId != virtualSource.UniqueId)
					{
						recreatedSources.Add((ISearchSource) wrapper.Recreate(originSource));
					}
				}
				else
				{
					recreatedSources.Add(virtualSource);
				}
			}

			// The stored map is replaced wholesale by the recreated list, and where ids repeat,
			// TryAdd keeps the first source.
			sourcesById.Clear();
			foreach (var source in recreatedSources)
			{
				sourcesById.TryAdd(source.UniqueId, source);
			}

			return sourcesById.Values;
		}

		public void AddOrReplaceSource(ISearchSource source)
		{
			sourcesById.AddOrUpdate(
				source.UniqueId,
				key => source,
				// ReSharper disable once UnusedParameter.Local
				(key, old) => source);
		}

		public void Remove(string uniqueId)
		{
			sourcesById.TryRemove(uniqueId, out _);
		}

		/// <summary>
		/// Only sources that implement ICacheableSearchSource are cleared.
		/// </summary>
		public void ClearMemoryCache(bool refreshData)
		{
			foreach (var source in sourcesById.Values)
			{
				if (source is SearchSource.ICacheableSearchSource cacheableSearchSource)
				{
					cacheableSearchSource.ClearCache();
				}
			}
		}

		#endregion

		#region Fields

		private readonly ConcurrentDictionary<string, ISearchSource> sourcesById;

		#endregion

		#region Constructors

		public VirtualSearchSourceProvider()
		{
			sourcesById = new ConcurrentDictionary<string, ISearchSource>();
		}

		#endregion
	}
}
