namespace ConstraintsManager.Module.Parsers
{
    /// <summary>
    /// The logical operators between the parts of a scope expression.
    /// </summary>
    public enum OperationType
    {
        And,
        Or
    }
}
