using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.GenericComponents.Contracts.Filters;

namespace Melnotro.GenericComponents.Contracts
{
    /// <summary>
    /// Shared parameter names used when filtering parts and building their comments.
    /// </summary>
    public static class Constants
    {
        public const string ComponentTypeParameterName = "Component Type";

        public const string CommentParameterName = "Comment";

        /// <summary>
        /// Facet name used to look up footprints; the trailing digit is part of the name.
        /// </summary>
        public const string FootprintNameFacetName = "FootprintName1";

        /// <summary>
        /// Matching ignores case, so a key such as "comment" or "component type" is also kept out
        /// of the comment.
        /// </summary>
        public static HashSet<string> ParametersDoNotIncludeToComment { get; } = new(StringComparer.OrdinalIgnoreCase)
        {
            ComponentTypeParameterName,
            CommentParameterName
        };
    }
    
    public enum FilterType
    {
        Unknown,
        Text,
        Numeric,
        Range,
        ParameterValue
    }
    
    /// <summary>
    /// Contract for the generic-parts service, covering online state, filter loading and errors.
    /// </summary>
    public interface IGenericComponentsService
    {
        /// <summary>
        /// Indicates that generic component works in online mode. 
        /// </summary>
        bool IsAvailable { get; }
        
        /// <summary>
        /// Indicates that the system is currently retrieving filter information.
        /// </summary>
        bool IsFiltersLoading { get; }

        /// <summary>
        /// Represents the task that loads filter descriptions.
        /// This property provides access to the currently executing task so that callers
        /// can determine whether the operation has completed and optionally access its result.
        /// </summary>
        Task FiltersLoadingTask { get; }
        
        string ErrorMessage { get; }
        
        /// <summary>
        /// Returns the filters available for the given part type.
        /// </summary>
        IReadOnlyCollection<IGenericTypedFilter> GetFilters(string componentType);
    }
}
