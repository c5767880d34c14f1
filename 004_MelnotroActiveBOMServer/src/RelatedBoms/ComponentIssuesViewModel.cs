namespace Melnotro.ActiveBOM.Server.Common
{
    /// <summary>
    /// A health category of a managed BOM: its name, web page, colour and number of components.
    /// </summary>
    public sealed class ComponentIssuesViewModel
    {
        public ComponentIssuesViewModel(string name, string url, string color, int counter)
        {
            Name = name;
            Url = url;
            Color = color;
            Counter = counter;
        }

        public string Name { get; }
        public string Url { get; }
        public string Color { get; }
        public int Counter { get; }
    }
}
