/*
 * Chooses the icon for a search source, using the input text as a source id looked up through
 * ISearchSourcesProvider. A server-models source maps to FootprintServerModels or
 * Model3DServerModesl according to its Kind. Any other source found uses its own Type, and text
 * that matches no source is treated as LocalSearch. That type is then redirected through
 * sourceTypesSameIconsMapping and turned into a resource key. The key is looked up in the resource
 * dictionary, with the uncategorized image as the fallback.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.Search.Common.View.Converters;

namespace Melnotro.Edp.ComponentSearch.View.Converters
{
    internal sealed class ComponentSearchTextToIconConverter : TextToIconConverterBase
    {
        private readonly ISearchSourcesProvider searchSources;

        private const string UndefinedSourceTypeResourceDictionaryId = "ImageUncategorizedSource";
        private const string ManagedComponentSubcategoryImageSourceKey = "ManagedComponentSubcategoryImageSourceKey";
        private const string LocalSearchComponentSubcategoryImageSourceKey = "LocalSearchComponentSubcategoryImageSourceKey";
        private const string ImageUncategorizedSource = "ImageUncategorizedSource";

        /// <summary>
        /// Each listed type borrows the value type's icon. The swap happens in one step before the
        /// key is built, so a mapped value is not remapped again.
        /// </summary>
        private static readonly Dictionary<SearchSourceType, SearchSourceType> sourceTypesSameIconsMapping =
            new Dictionary<SearchSourceType, SearchSourceType>
                {
                    { SearchSourceType.ManagedComponentsCategories, SearchSourceType.Workspace },
                    { SearchSourceType.Model3DServerModesl, SearchSourceType.Workspace },
                };

        public ComponentSearchTextToIconConverter(ISearchSourcesProvider searchSources)
        {
            this.searchSources = searchSources;
        }

        /// <summary>
        /// Returns the same uncategorized image used as the fallback for unknown source types.
        /// </summary>
        public static ImageSource GetGeneralManagedCategoryIcon()
        {
            return GetResourceDictionaryImage(ImageUncategorizedSource);
        }

        private static string GetSearchSourceTypeDictionaryKey(SearchSourceType searchSourceType)
        {
            // All this is to just put the correct icon in the Supplier Search Category dropdown in the Component Search
            // panel, that was the only instance where one dictionary key was not enough to distingush the difference.
            if (searchSourceType == SearchSourceType.ManagedComponents)
                return ManagedComponentSubcategoryImageSourceKey;

            if (searchSourceType == SearchSourceType.LocalSearch)
                return LocalSearchComponentSubcategoryImageSourceKey;

            // Example: Workspace gives "SearchSourceTypeWorkspaceImageSourceKey".
            return $"{nameof(SearchSourceType)}{searchSourceType}ImageSourceKey";
        }

        /// <summary>
        /// Example: ManagedComponentsCategories becomes Workspace and uses Workspace's key. If that
        /// key is missing from the dictionary, the uncategorized image is returned.
        /// </summary>
        private static ImageSource GetImageSourceBySourceType(SearchSourceType searchSourceType)
        {
            if (sourceTypesSameIconsMapping.ContainsKey(searchSourceType))
                searchSourceType = sourceTypesSameIconsMapping[searchSourceType];

            var searchSourceDictionaryKey = GetSearchSourceTypeDictionaryKey(searchSourceType);

            if (ExistsInResourceDictionary(searchSourceDictionaryKey))
                return GetResourceDictionaryImage(searchSourceDictionaryKey);

            return GetResourceDictionaryImage(ImageUncategorizedSource);
        }

        private bool TryGetSourceTypeImage(string text, out ImageSource imageSource)
        {
            // The bool result is ignored. Only whether source comes back non-null decides the
            // branch.
            searchSources.TryGetSource(text, out var source);

            var searchSourceType = SearchSourceType.LocalSearch;

            if (source is not null)
            {
                // The server-models check comes before Type, so these sources are told apart by
                // Kind: Footprint gets FootprintServerModels, and any other kind gets
                // Model3DServerModesl, which maps to Workspace.
                if (source is IServerModelsSearchSource searchSource)
                {
                    searchSourceType = searchSource.Kind == ModelKind.Footprint 
                        ? SearchSourceType.FootprintServerModels 
                        : SearchSourceType.Model3DServerModesl;

                }
                else
                {
                    searchSourceType = source.Type;
                }

            }

            imageSource = GetImageSourceBySourceType(searchSourceType);

            // Success depends only on the resolved image being non-null.
            return imageSource is not null;
        }

        protected override ImageSource? GetDefinedImage(string text)
        {
            return !TryGetSourceTypeImage(text, out var imageSource) ? null : imageSource;
        }
    }
}
