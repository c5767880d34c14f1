/*
 * Works out which property names to hide on a properties view model and reports them as invisible.
 * Each HidePropertyGroupDescription pairs a primitive key with property names. The behavior
 * gathers the names listed under the view model's Title and under the empty key, then drops any
 * excluded for that Title. The result is built once, on first use, and shared by visibility
 * queries and SetInitialState.
 */
using Melnotro.Designer.InteractiveProperties.Views;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.OptionsPages.Service.Behaviors;

public class HidePropertyGroupDescription
{
    /// <summary>
    /// With no primitive given, the primitive is string.Empty, and GetPropertiesToHide applies that
    /// key to every view model, whatever its Title.
    /// </summary>
    public HidePropertyGroupDescription(params string[] propertyNames) : this(string.Empty, propertyNames)
    { }

    public HidePropertyGroupDescription(string primitive, params string[] propertyNames)
    {
        PropertyNames = propertyNames;
        Primitive = primitive;
    }

    public string[] PropertyNames { get; }

    public string Primitive { get; }
}

public class BaseHidePropertyGroupBehavior : BaseBehavior<BaseViewModel>
{
    private HidePropertyGroupDescription[] hidePropertyGroupDescriptions;
    private HidePropertyGroupDescription[] excludeHidePropertyGroupDescriptions;

    /// <summary>
    /// Lazy, so the set is built on first read, after the constructor has stored both description
    /// arrays. GetPropertyVisible and SetInitialState then read the same set.
    /// </summary>
    private System.Lazy<HashSet<string>> PropertiesToHide { get; }

    public BaseHidePropertyGroupBehavior(BaseViewModel viewModel, params HidePropertyGroupDescription[] hideProperties) : this(viewModel, hideProperties, [])
    { }

    public BaseHidePropertyGroupBehavior(BaseViewModel viewModel, HidePropertyGroupDescription[] hideProperties, HidePropertyGroupDescription[] excludes)
        : base(viewModel)
    {
        hidePropertyGroupDescriptions = hideProperties;
        excludeHidePropertyGroupDescriptions = excludes;
        PropertiesToHide = new(() => new HashSet<string>(GetPropertiesToHide()));
    }

    private IEnumerable<string> GetPropertiesToHide()
    {
        // ToDictionary throws if two descriptions in one array share a Primitive, so each key may
        // appear at most once per array.
        var propertyPrimitiveIncludes = hidePropertyGroupDescriptions.ToDictionary(p => p.Primitive, p => new HashSet<string>(p.PropertyNames));
        var propertyPrimitivesExcludes = excludeHidePropertyGroupDescriptions.ToDictionary(p => p.Primitive, p => new HashSet<string>(p.PropertyNames));

        // Visits the Title key first, then the empty key. Example: includes {"": [A, B], "Wire":
        // [C]}, excludes {"Wire": [B]}, Title "Wire" yields C, then A; B is dropped. The HashSet
        // in the constructor removes repeats, such as when Title is itself empty.
        foreach (var key in new [] { ViewModel.Title, string.Empty })
        {
            if (propertyPrimitiveIncludes.ContainsKey(key))
            {
                foreach (var property in propertyPrimitiveIncludes[key])
                {
                    // Exclusions are looked up only under the Title. An excludes entry under the
                    // empty key does not filter anything here.
                    if (!propertyPrimitivesExcludes.ContainsKey(ViewModel.Title) || !propertyPrimitivesExcludes[ViewModel.Title].Contains(property))
                        yield return property;
                }
            }
        }
    }

    public override bool GetPropertyVisible(string propertyName)
    {
        return !PropertiesToHide.Value.Contains(propertyName);
    }

    public override void SetInitialState()
    {
        // Only hidden names are refreshed; every other property keeps its visibility.
        foreach (var propertyName in PropertiesToHide.Value)
            UpdatePropertyVisible(propertyName);
    }
}
