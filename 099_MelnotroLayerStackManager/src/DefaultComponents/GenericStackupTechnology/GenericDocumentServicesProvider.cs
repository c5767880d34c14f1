/*
 * Supplies per-document services for the generic stackup technology. SetupContainer registers
 * default importer and info-service implementations in the container, and Initialize resolves them
 * once and caches them in fields that the two overridden properties return. Initialize depends on
 * those registrations being in the container, so it must run after SetupContainer.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.LayerStackManager.Implementation;
using Melnotro.LayerStackManager.Implementation.DocumentServices;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.DefaultComponents.GenericStackupTechnology
{
    internal class GenericDocumentServicesProvider : DocumentServicesProviderBase<GenericStackupTechnologyComponent>
    {
        private IStackupImporter stackupImporter;
        private IStackupInfoService stackupInfoService;

        public GenericDocumentServicesProvider(GenericStackupTechnologyComponent technologyComponent, IStackupDocumentInternal document)
            : base(technologyComponent, document)
        {
            // Called here so both cached services are set as soon as construction finishes.
            Initialize();
        }

        protected override void SetupContainer()
        {
            base.SetupContainer();

            Container.Configure(config =>
            {
                config.RegisterType<IStackupImporter, DefaultStackupImporter>();
                config.RegisterType<IStackupInfoService, DefaultStackupInfoService>();
            });
        }

        protected override void Initialize()
        {
            base.Initialize();

            stackupImporter = Container.Resolve<IStackupImporter>();
            stackupInfoService = Container.Resolve<IStackupInfoService>();
        }

        protected override IStackupImporter StackupImporter => stackupImporter;

        protected override IStackupInfoService StackupInfoService => stackupInfoService;

    }
}
