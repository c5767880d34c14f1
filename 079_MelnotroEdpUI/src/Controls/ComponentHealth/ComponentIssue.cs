namespace Melnotro.Edp.UI.Controls.ComponentHealth
{
    /// <summary>
    /// One finding of a component health check. Types lists the kinds of its details, comma
    /// separated; the service's numeric level is read as a ComponentIssueLevel.
    /// </summary>
    public class ComponentIssue
    {
        public ComponentIssue(string name, string title, string description, string types, int level)
        {
            Name = name;
            Title = title;
            Description = description;
            Types = types;
            Level = (ComponentIssueLevel)level;
        }

        public string Name { get; }

        public string Title { get; }

        public string Description { get; }

        public string Types { get; }

        public ComponentIssueLevel Level { get; }
    }
}
