/*
 * Defines an extra parameter: its id, name, provider, paid level, and whether it is paid.
 */
namespace Melnotro.BOM.PartExtraData
{
    public interface IPartExtraParameterDefinition
    {
        string Id { get; }

        string Name { get; }

        IPartExtraDataProvider Provider { get; }
        
        PartExtraParameterPaidLevel PaidLevel { get; }
        
        bool IsPaid { get;  }
    }
}
