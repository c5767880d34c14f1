namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// The data of a custom routing topology (RoutingTopologyType.Custom): the components of the
/// topology (by designator: their index and the indexes of their two pins), the classes each
/// component index is in, and the pin pairs selected.
/// </summary>
public sealed class RoutingTopologyCustomData
{
    public RoutingTopologyCustomData()
    {
    }

    public RoutingTopologyCustomData(RoutingTopologyCustomData source)
    {
        CopyFrom(source);
    }

    public Dictionary<string, (int, int, int)> Components { get; } = new();

    public Dictionary<int, List<string>> IncludedInClasses { get; } = new();

    public List<int> SelectedPinPairs { get; } = new();

    public bool IsEmpty => Components.Count == 0 && IncludedInClasses.Count == 0 && SelectedPinPairs.Count == 0;

    /// <summary>
    /// Replaces this data with a copy of another's (nothing when it is null).
    /// </summary>
    public void CopyFrom(RoutingTopologyCustomData source)
    {
        Components.Clear();
        IncludedInClasses.Clear();
        SelectedPinPairs.Clear();
        if (source == null)
        {
            return;
        }

        foreach (var component in source.Components)
        {
            Components.Add(component.Key, component.Value);
        }

        foreach (var entry in source.IncludedInClasses)
        {
            IncludedInClasses.Add(entry.Key, new List<string>(entry.Value));
        }

        SelectedPinPairs.AddRange(source.SelectedPinPairs);
    }
}
