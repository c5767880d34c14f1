using RT_CommonInterfaces;

namespace Melnotro.Edp.Classes.Subcircuit
{
    /// <summary>
    /// A subcircuit from a local snippet: its name, description and the snippet's address.
    /// </summary>
    public class LocalSubcircuitInfo : ILocalSubcircuitInfo
    {
        public LocalSubcircuitInfo(string name, string description, string snippetAddress)
        {
            Name = name;
            Description = description;
            SnippetAddress = snippetAddress ?? string.Empty;
        }

        public string Name { get; }
        public string Description { get; }
        public string SnippetAddress { get; }

        /// <summary>
        /// A copy of the info (the snippet's address kept when the info has one).
        /// </summary>
        public static LocalSubcircuitInfo Create(ILocalSubcircuitInfo info)
            => new LocalSubcircuitInfo(info.GetName(), info.GetDescription(), (info as LocalSubcircuitInfo)?.SnippetAddress);

        public string GetName() => Name;

        public string GetDescription() => Description;

        public string GetSnippetAddress() => SnippetAddress;
    }
}
