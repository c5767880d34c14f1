namespace Melnotro.Edp.Interfaces
{
    /// <summary>
    /// Supplies the design side's services (named by the component search's local library
    /// helper; no file of the tree calls a member on it).
    /// </summary>
    public interface IServiceSupplier
    {
    }
}
