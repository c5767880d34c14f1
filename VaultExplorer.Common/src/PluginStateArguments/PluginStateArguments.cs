namespace VaultExplorer.Common.PluginStateArguments
{
    /// <summary>The state an aggregator plug-in is handed: a navigation path typed or followed (empty: the plug-in's own).</summary>
    public class NavigationPathArg
    {
        public string Path { get; set; }
    }

    /// <summary>The state an aggregator plug-in is handed: the content types the explorer shows (its filter).</summary>
    public class ContentTypeFilterArg
    {
        public ContentTypeFilterArg(string contentTypeFilter)
        {
            ContentTypeFilter = contentTypeFilter;
        }

        public string ContentTypeFilter { get; }
    }
}
