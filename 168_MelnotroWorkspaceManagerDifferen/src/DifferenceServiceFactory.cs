/*
 * Lazily creates one shared difference service, wired to the change service resolved from the IoC
 * container, and returns that instance from a static property.
 */
using Melnotro.WorkspaceManager.Core;
using Differences.Interfaces;
using EDPI = Melnotro.Edp.Interfaces.V1;
using EDP = Melnotro.Edp.Classes.V1;
using Changes.Interfaces;
namespace Melnotro.WorkspaceManager.Differences
{
    public static class DifferenceServiceFactory
    {
        public static IDifferenceService DifferenceService
        {
            get { return differenceService ?? (differenceService = CreateDifferenceService()); }
        }

        private static DifferenceService CreateDifferenceService()
        {
            var outputService = new DifferenceService();
            // The change service is resolved on the first read of the property, so it must already
            // be registered by then.
            outputService.SetChangeService(IoCProvider.Resolve<IChangeService>());
            return outputService;
        }

        static DifferenceService differenceService;
    }
}
