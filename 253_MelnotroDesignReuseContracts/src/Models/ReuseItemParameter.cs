/*
 * Immutable name and value pair; it is the base for link parameters, which add a command.
 */
using IReuseItemParameter = Melnotro.DesignReuse.Contracts.Interfaces.Models.IReuseItemParameter;

namespace Melnotro.DesignReuse.Contracts.Models
{
    public class ReuseItemParameter : IReuseItemParameter
    {
        public ReuseItemParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }
        
        public string Name { get; }
        
        public string Value { get; }
    }
}
