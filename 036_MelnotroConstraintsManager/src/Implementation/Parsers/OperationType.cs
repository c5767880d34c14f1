/*
 * Two logical operations: And is 0 and Or is 1.
 */
namespace Melnotro.ConstraintsManager.Implementation.Parsers
{
    public enum OperationType
    {
        And,
        Or
    }
}
