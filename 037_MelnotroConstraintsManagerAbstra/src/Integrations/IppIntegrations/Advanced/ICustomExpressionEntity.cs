/*
 * Read-only custom expression entry: group name, expression name and expression text.
 */
namespace Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Advanced
{
    public interface ICustomExpressionEntity
    {
        string Group { get; }

        string Name { get;}
        string Expression { get;}
    }
}
