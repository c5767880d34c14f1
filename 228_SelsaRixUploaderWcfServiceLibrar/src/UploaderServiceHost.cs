/*
 * Hosts UploaderService on a local named-pipe endpoint with a metadata-exchange endpoint beside
 * it. Its constructor also triggers the static start-up of both upload services.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace SelsaRix.UploaderWcfServiceLibrary
{
    /// <summary>
    /// Host of the file extractor service
    /// </summary>
	public class UploaderServiceHost : ServiceHost
    {
        /// <summary>
        /// Address of the file extractor service
        /// </summary>
        public const string ADDRESS = "net.pipe://localhost/SelsaRix/UploaderService";

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        public UploaderServiceHost()
            : base(typeof(UploaderService), new Uri(ADDRESS))
        {
            // Transport security is off, and message and buffer limits are raised to int.MaxValue
            // so large requests are not rejected for size.
            NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
            binding.MaxBufferSize = int.MaxValue;
            binding.MaxReceivedMessageSize = int.MaxValue;

            AddServiceEndpoint(typeof (IUploaderService), binding, string.Empty);

            ServiceMetadataBehavior newBehavior = this.Description.Behaviors.Find<ServiceMetadataBehavior>();

            if (newBehavior == null)
            {
                newBehavior = new ServiceMetadataBehavior();
            }

            newBehavior.MetadataExporter.PolicyVersion = PolicyVersion.Policy15;
            // Metadata is offered only over the mex named-pipe endpoint added next, at
            // ADDRESS/mex.
            newBehavior.HttpGetEnabled = false;
            this.Description.Behaviors.Add(newBehavior);

            AddServiceEndpoint("IMetadataExchange",
                MetadataExchangeBindings.CreateMexNamedPipeBinding(),
                "mex");

            // Calling the empty Init runs the static constructor now, so rows are restored and the
            // worker starts when the host is built, not on the first request.
            UploaderService.Init();
           
            RestApiUploaderService.Init();
        }

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Is invoked when the service is closed
        /// </summary>
        protected override void OnClosed()
        {
            base.OnClosed();
        }
    }
}
