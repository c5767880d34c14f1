namespace Melnotro.Infrastructure.Interactivity.Choice
{
    /// <summary>
    /// One answer of a <see cref="ChoiceScope"/>: the id the scope reports when it is picked, the
    /// text shown for it, and whether it can be picked at all.
    /// </summary>
    public class ChoiceOption
    {
        public ChoiceOption(object id, string description, object details = null)
        {
            Id = id;
            Description = description;
            Details = details;
        }

        public object Id { get; }
        public string Description { get; }
        public object Details { get; }
        public bool IsEnabled { get; set; } = true;
    }
}
