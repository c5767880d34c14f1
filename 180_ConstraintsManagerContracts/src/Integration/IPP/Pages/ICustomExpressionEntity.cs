/*
 * A custom expression entry: its group, name and expression text.
 */
namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface ICustomExpressionEntity
{
    string Group { get; }
    string Name { get; }
    string Expression { get; }
}
