/*
 * Hands out the three service objects, creating each one on first access and caching it in a
 * static field for later calls.
 */
#region using

#endregion

namespace PDNA.Services
{
    public static class PDNAServiceProvider
    {
        /// <summary>
        /// Filled only by ADLogService, never by ADService.
        /// </summary>
        private static ILogService melnotroDesignerLogService;

        private static IADService melnotroDesignerService;

        private static IModelValidateService validateService;

        /// <summary>
        ///     Gets the interface to Melnotro Designer.
        /// </summary>
        /// <returns>The interface to Melnotro Designer, created on first use.</returns>
        public static IADService ADService
        {
            get
            {
                if (melnotroDesignerService == null)
                {
                    melnotroDesignerService = new ADService();
                }

                return melnotroDesignerService;
            }
        }

        public static IModelValidateService ValidateService
        {
            get
            {
                if (validateService == null)
                {
                    validateService = new ModelValidateService();
                }

                return validateService;
            }
        }

        public static ILogService ADLogService
        {
            get
            {
                if (melnotroDesignerLogService == null)
                {
                    // Creates an ADService object separate from the one cached for ADService, so
                    // the two properties return different instances. This assignment compiles
                    // because ADService implements ILogService as well as IADService.
                    melnotroDesignerLogService = new ADService();
                }

                return melnotroDesignerLogService;
            }
        }
    }
}
