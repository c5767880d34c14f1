/*
 * Variant of the manager proxy for BOM comparison, which exposes the manager's options through a
 * comparison-options proxy.
 */
namespace Melnotro.ActiveBOM.Proxy
{

    public class ProxyActiveBomCompareManager : ProxyActiveBomManager
    {
        private readonly IActiveBomManager manager;

        public ProxyActiveBomCompareManager(IActiveBomManager manager)
            : base(manager)
        {
            this.manager = manager;
        }

        protected override BOM.Proxy.ProxyBomManagerOptions CreateProxyBomManagerOptions()
        {
            // The as-cast gives null when the manager's options are not comparison options.
            return new BOM.Proxy.ProxyBomCompareManagerOptions(manager.Options as BOM.Options.IBomCompareManagerOptions);
        }
    }
}
