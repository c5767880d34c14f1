using System.Drawing;

namespace VaultExplorer.Common.Interfaces.UI
{
    /// <summary>
    /// A plug-in that aggregates a view of its own into the explorer: a node of the folder tree
    /// (its id, name and images) and, for some, a main tab.
    /// </summary>
    public interface IAggregatorPlugin
    {
        string ID { get; }

        string DisplayNameTreeNode { get; }

        Bitmap ImageTreeNode { get; }

        Bitmap ImageVirtualFolder { get; }

        bool DisplayFirst { get; }
    }

    /// <summary>An aggregator that brings a main tab: its name and the tab's model for an id.</summary>
    public interface IAggregatorPluginEx : IAggregatorPlugin
    {
        string DisplayNameTab { get; }

        object GetAggregatedPlugin(string id);
    }

    /// <summary>A main tab brought by an aggregator plug-in.</summary>
    public interface IAggregatedPlugin
    {
        IAggregatorPlugin Aggregator { get; }
    }
}
