/*
 * Turns each models search source into a ModelsFolder category with no child categories. The
 * category carries the source's Guid, UniqueId, Name and Kind and uses the default image. Because
 * the method uses yield, the sources are read only as the result is enumerated, and again on every
 * enumeration.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// Интерпретирует входящие контейнеры под модели в отображаемые категории
    /// </summary>
    internal class ModelCategoryFactory
    {
        public static IEnumerable<CategoryValue> Create(IEnumerable<IServerModelsSearchSource> modelsSources)
        {
            foreach (var modelsSource in modelsSources)
            {
                yield return new CategoryValue(modelsSource.Guid, modelsSource.UniqueId,
                    CategoryType.ModelsFolder, 1, modelsSource.Name, Enumerable.Empty<CategoryValue>(),
                    null, isSearchIgnoring: false,
                    isLocalSimulationLib: false, isLocalSimulationIntLib: false, modelSourceKind: modelsSource.Kind, useDefaultImage: true);
            }
        }
    }
}
