namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services;

/// <summary>
/// A category of the server's category facet: the facet's values are category paths, each level
/// ended by '\' ("Resistors\Chip\"), with their counts. A category without a value of its own
/// counts the results of its subcategories.
/// </summary>
internal class HierarchyNode
{
    private readonly List<HierarchyNode> children = new();
    private long? count;

    private HierarchyNode(string path, string name)
    {
        Path = path;
        Name = name;
    }

    public string Path { get; }

    public string Name { get; }

    public IEnumerable<HierarchyNode> Children => children;

    public long? Count => count ?? (children.Count == 0 ? null : children.Sum(c => c.Count ?? 0));

    /// <summary>The top categories of the values' paths.</summary>
    public static IEnumerable<HierarchyNode> Parse(IEnumerable<ParameterValue> values)
    {
        var roots = new List<HierarchyNode>();
        var nodes = new Dictionary<string, HierarchyNode>(StringComparer.OrdinalIgnoreCase);
        foreach (var value in values.Where(v => !string.IsNullOrEmpty(v.Value)))
        {
            var path = string.Empty;
            HierarchyNode parent = null;
            foreach (var name in value.Value.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                path += name + '\\';
                if (!nodes.TryGetValue(path, out var node))
                {
                    nodes[path] = node = new HierarchyNode(path, name);
                    (parent?.children ?? roots).Add(node);
                }

                parent = node;
            }

            if (parent != null)
                parent.count = (parent.count ?? 0) + (value.Count ?? 0);
        }

        return roots;
    }
}
