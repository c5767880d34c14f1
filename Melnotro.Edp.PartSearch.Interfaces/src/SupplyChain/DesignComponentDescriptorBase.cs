namespace Melnotro.Edp.PartSearch.Interfaces.SupplyChain
{
    /// <summary>
    /// The design component whose supply chain is shown: a managed one (a vault revision) or an
    /// unmanaged one (known by its parameters).
    /// </summary>
    public abstract class DesignComponentDescriptorBase
    {
    }
}
