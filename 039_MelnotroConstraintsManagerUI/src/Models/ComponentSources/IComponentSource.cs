/*
 * Contract for a source exposing two read-only strings, a name and a group name.
 */
namespace Melnotro.ConstraintsManager.UI.Models.ComponentSources
{
    public interface IComponentSource
    {
        string Name { get; }

        string GroupName { get; }
    }
}
