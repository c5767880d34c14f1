/*
 * An Mba child referring to a managed project by GUID and revision GUID.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public interface IMbaPartPcb : IMbaObject
    {
        string Title { get; set; }
        string ManagedProjectGuid { get; set; }
        string ProjectRevisionGuid { get; set; }
    }
}
