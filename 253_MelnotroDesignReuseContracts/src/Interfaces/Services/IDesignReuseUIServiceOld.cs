namespace Melnotro.DesignReuse.Contracts.Interfaces.Services
{
    /// <summary>
    /// The UI service of the older design reuse panel (part 048); the server module resolves it
    /// beside the newer one.
    /// </summary>
    public interface IDesignReuseUIServiceOld : IDesignReuseUIService
    {
    }
}
