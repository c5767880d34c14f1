/*
 * Parameter that also holds a WPF ICommand and the argument to pass to it, both fixed at
 * construction alongside the inherited name and value.
 */
using System.Windows.Input;
using IReuseItemParameter = Melnotro.DesignReuse.Contracts.Interfaces.Models.IReuseItemParameter;

namespace Melnotro.DesignReuse.Contracts.Models
{
    public class ReuseItemLinkParameter : ReuseItemParameter
    {
        public ReuseItemLinkParameter(string name, string value, ICommand linkCommand, object linkCommandParameter)
            : base(name, value)
        {
            LinkCommand = linkCommand;
            LinkCommandParameter = linkCommandParameter;
        }
        
        public ICommand LinkCommand { get; }
        
        public object LinkCommandParameter { get; }
    }
}
