/*
 * Implements IComponentSource with a name and a group name, both taken from the constructor and
 * writable afterward.
 */
namespace Melnotro.ConstraintsManager.UI.Models.ComponentSources
{
    public class BaseComponentSource : IComponentSource
    {
        public BaseComponentSource(string name, string groupName)
        {
            Name = name;
            GroupName = groupName;
        }

        public string Name { get ; set ; }
        public string GroupName { get; set ; }
    }
}
