/*
 * Anything that exposes a name, for code that handles parameters by name.
 */
namespace Melnotro.Edp.Search.Common.View.ViewModels.Parameters
{
    public interface INamedParameter
    {
        string Name { get; }
    }
}
