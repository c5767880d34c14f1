/*
 * Passes one clear and one size query on to the two caches it is given: the screenshot service and
 * the user manager service.
 */
using Melnotro.Comments.Contracts.Services;

namespace Melnotro.Comments.ServerModule.Services
{
    /// <summary>The comments plug-in's caches, as the host's cache manager clears and measures them: screenshots and users.</summary>
    internal class CacheManager
    {
        private readonly IDesignScreenshotService designScreenshotService;
        private readonly IUserManagerService userManagerService;

        public CacheManager(IDesignScreenshotService designScreenshotService, IUserManagerService userManagerService)
        {
            this.designScreenshotService = designScreenshotService;
            this.userManagerService = userManagerService;
        }

        public void ClearCache()
        {
            designScreenshotService.ClearCache();
            userManagerService.ClearCache();
        }

        /// <summary>
        /// The size counts the screenshot cache alone; the user cache is cleared but not measured.
        /// </summary>
        public long GetCacheSize() => designScreenshotService.GetCacheSize();
    }
}
