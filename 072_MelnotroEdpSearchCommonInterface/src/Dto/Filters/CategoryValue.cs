/*
 * Describes one category node in a filter tree: its server, nesting level, child categories, a
 * result count and flags for library and model kinds. The constructors chain from the type-taking
 * one to the guid-less one to the full one. Only the type-taking constructor sets Type, the
 * library flags and ModelSourceKind; the others leave them at their defaults. Equality and hashing
 * add UniqueServerId on top of the base value comparison. UpdateCategoryDisplayValue changes the
 * shown value and ShowInFullPath after construction.
 */
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

public sealed class CategoryValue : ParameterFilterValue, IEquatable<CategoryValue>
{
    /// <summary>
    /// Builds the placeholder category for one server: the id and the shown value are both
    /// UncategorizedCategoryId, the level is 1, there are no subcategories, the result count is
    /// null and the default image is off.
    /// </summary>
    public static CategoryValue CreateUncategorizedForServer(string uniqueServerId)
    {
        return new CategoryValue(UncategorizedCategoryId, uniqueServerId, CategoryType.ServerCategory, 1, UncategorizedCategoryId, [], null, useDefaultImage: false);
    }

    public CategoryValue(object id, string uniqueServerId, string guid, int level, string value, IEnumerable<CategoryValue> subValues, long? resultCount, bool isSearchIgnoring = false, bool useDefaultImage = true)
        : base(id, value, resultCount)
    {
        Guid = guid;
        Level = level;
        SubValues = subValues;
        IsSearchIgnoring = isSearchIgnoring;
        UniqueServerId = uniqueServerId;
        UseDefaultImage = useDefaultImage;
    }

    /// <summary>
    /// Passes an empty string as Guid, so categories built this way or through the type-taking
    /// constructor have an empty Guid.
    /// </summary>
    public CategoryValue(object id, string uniqueServerId, int level, string value, IEnumerable<CategoryValue> subValues, long? resultCount, bool isSearchIgnoring = false,
        bool useDefaultImage = true)
        : this(id, uniqueServerId, string.Empty, level, value, subValues, resultCount, isSearchIgnoring, useDefaultImage)
    {
    }

    /// <summary>
    /// Sets Type and the library flags after the chained constructors have run.
    /// </summary>
    public CategoryValue(object id, string uniqueServerId, CategoryType type, int level, string value, IEnumerable<CategoryValue> subValues,
        long? resultCount, bool isSearchIgnoring = false, bool isProjectLibrary = false, bool isLocalSearchLibrary = false, bool isLocalSimulationLib = false,
        bool isLocalSimulationIntLib = false, ModelKind modelSourceKind = ModelKind.Undefined, bool useDefaultImage = true)
        : this(id, uniqueServerId, level, value, subValues, resultCount, isSearchIgnoring, useDefaultImage)
    {
        Type = type;
        IsProjectLibrary = isProjectLibrary;
        IsLocalSearchLibrary = isLocalSearchLibrary;
        IsLocalSimulationLib = isLocalSimulationLib;
        IsLocalSimulationIntLib = isLocalSimulationIntLib;
        ModelSourceKind = modelSourceKind;
    }

    public CategoryType Type { get; }

    public string Guid { get; }

    public ModelKind ModelSourceKind { get; } = ModelKind.Undefined;

    public IEnumerable<CategoryValue> SubValues { get; }

    public int Level { get; }

    /// <summary>
    /// Starts true and changes only through UpdateCategoryDisplayValue.
    /// </summary>
    public bool ShowInFullPath { get; private set; } = true;

    public bool IsSearchIgnoring { get; }

    public bool IsProjectLibrary { get; }

    public bool IsLocalSearchLibrary { get; }

    public bool IsLocalSimulationLib { get; }

    public bool IsLocalSimulationIntLib { get; }

    public bool UseDefaultImage { get; }

    public string UniqueServerId { get; }

    /// <summary>
    /// Id of the filter value.
    /// </summary>
    public const string UncategorizedCategoryId = "Uncategorized";

    public void UpdateCategoryDisplayValue(string displayValue, bool showInFullPath)
    {
        Value = displayValue;
        ShowInFullPath = showInFullPath;
    }

    /// <summary>
    /// The typed Equals agrees with Equals(object) and also compares UniqueServerId, so equal
    /// categories from different servers do not match.
    /// </summary>
    public bool Equals(CategoryValue other)
    {
        return Equals((object)other);
    }

    /// <summary>
    /// An object that is not a CategoryValue never matches. A CategoryValue with a different
    /// UniqueServerId never matches either, even when the base comparison would agree.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is not CategoryValue other)
        {
            return false;
        }

        return UniqueServerId == other.UniqueServerId && base.Equals(obj);
    }

    public override int GetHashCode()
    {
        // Multiplication binds tighter than XOR, so this is (base hash * 397) ^ server hash. A
        // null UniqueServerId contributes 0.
        return base.GetHashCode() * 397 ^ (UniqueServerId?.GetHashCode() ?? 0);
    }
}
