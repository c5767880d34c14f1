using System.ServiceModel;
using PartCatalog.Contracts;

namespace LibraryMigrator.Engine.Services
{
    /// <summary>
    /// The part catalog service's WCF client at an address with a binding; its channel is the service.
    /// </summary>
    public class PartCatalogService : ClientBase<IPartCatalogService>
    {
        public PartCatalogService(string serviceUrl, System.ServiceModel.Channels.Binding binding)
            : base(binding, new EndpointAddress(serviceUrl))
        {
        }

        public new IPartCatalogService Channel => base.Channel;
    }
}
