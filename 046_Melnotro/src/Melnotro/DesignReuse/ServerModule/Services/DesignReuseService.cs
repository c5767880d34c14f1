/*
 * Facade served as the module's reuse service. Snippet creation and reuse item lookup go only to
 * the older UI service. Initialization and listener registration go to both UI services, newer one
 * first.
 */
using Melnotro.DesignReuse.ServerModule.Services;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;
using Rt_DesignReuse.Interfaces;
using RT_SafeInterfaceList;

namespace Melnotro.DesignReuse.ServerModule.Services
{
    public class DesignReuseService : IDesignReuseService
    {
        private readonly IDesignReuseUIService uiService;
        private readonly IDesignReuseUIServiceOld uiServiceOld;

        public DesignReuseService(IDesignReuseUIService uiService, IDesignReuseUIServiceOld uiServiceOld)
        {
            this.uiService = uiService;
            this.uiServiceOld = uiServiceOld;
        }

        public void CreateSnippet()
        {
            uiServiceOld.ShowCreateSnippetDialog();
        }

        public ISafeInterfaceList GetReuseItems()
        {
            return uiServiceOld.GetReuseItems();
        }

        /// <summary>
        /// The newer service is initialized before the older one; reordering changes which one is
        /// ready first.
        /// </summary>
        public void Initialize()
        {
            uiService.Initialize();
            uiServiceOld.Initialize();
        }

        public void RegisterListener(IDesignReuseListener listener)
        {
            // The same listener goes to both UI services, so it receives whatever either one
            // reports.
            uiService.RegisterListener(listener);
            uiServiceOld.RegisterListener(listener);
        }
    }
}
