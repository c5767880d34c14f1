namespace Melnotro.Infrastructure.Validation
{
    /// <summary>
    /// One finding of a validation: the object and property it is about (either may be null for a
    /// finding about the whole), the text, and how severe it is (an error unless told otherwise).
    /// </summary>
    public class ValidationAnnotation
    {
        public ValidationAnnotation(object target, string propertyName, string content, ValidationSeverity severity = ValidationSeverity.Error)
        {
            Target = target;
            PropertyName = propertyName;
            Content = content;
            Severity = severity;
        }

        public object Target { get; }
        public string PropertyName { get; }
        public string Content { get; }
        public ValidationSeverity Severity { get; }

        public bool IsError => Severity == ValidationSeverity.Error;

        public override string ToString() => Content;
    }
}
