namespace Melnotro.InternalOptions.Service.Model
{
    /// <summary>An option as read for the options page: name, description, stage, value and default.</summary>
    public class InternalOptionModel<T>
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public T Value { get; set; }

        public T DefaultValue { get; set; }

        public bool IsBetaFeature { get; set; }

        public bool IsDevFeature { get; set; }

        public bool IsOpenBetaFeature { get; set; }

        public bool IsReleasedFeature { get; set; }
    }
}
