/*
 * Sends a component's part choices to a part catalog service as one batch in which every choice is
 * marked as added. Each releaser subclass maps ComponentPartChoice records onto its service's own
 * data contracts. It then calls a single upsert with the session ID given at construction. One
 * subclass uses a WCF channel over basic HTTP; the other uses a factory-provided client whose
 * asynchronous upsert is run synchronously.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using Melnotro.Dxp.Classes;
using Melnotro.Services.PartCatalog.Contracts.LegacyCompatible;

using LibraryMigrator.Engine.Services;

using PartCatalog.Contracts;
using PartCatalog.Contracts.Data;

using ServicePartChoiceChange = Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices.PartChoiceChange;
using ServicePartChoice = Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices.PartChoice;
using ServiceActionPartChoice = Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices.ActionPartChoice;

namespace LibraryMigrator.Engine.PartChoices
{
    /// <summary>
    /// Transport-neutral part choice record. The releasers copy most fields, but neither sends Guid
    /// or CreateDate.
    /// </summary>
    public sealed class ComponentPartChoice
    {
        public string Guid { get; set; }
        public string ComponentGuid { get; set; }
        public string ComponentRevisionGuid { get; set; }
        public DateTime CreateDate { get; set; }
        public string PartSourceGuid { get; set; }
        public string PartId { get; set; }
        public string Mpn { get; set; }
        public string ManufacturerName { get; set; }
        public string Description { get; set; }
        public int Type { get; set; }
        public int Rank { get; set; }
    }

    /// <summary>
    /// Base for releasers; the session ID is fixed at construction and passed with every upsert.
    /// </summary>
    public abstract class PartChoiceReleaser
    {
        public PartChoiceReleaser(string sessionId)
        {
            SessionId = sessionId;
        }

        public abstract void Release(List<ComponentPartChoice> partChoiceList);
        protected string SessionId { get; }
    }

    public sealed class PartChoiceReleaserPartCatalogClient : PartChoiceReleaser
    {
        private readonly IPartCatalogService client;

        public PartChoiceReleaserPartCatalogClient(string serviceUrl, string sessionId)
            : base(sessionId)
        {
            client = CreateClient(serviceUrl);
        }

        /// <summary>
        /// Builds one change per input with Action set to Added and sends them all in one
        /// UpsertPartChoices call. ComponentRevisionGuid is not part of this mapping. An empty
        /// input list still makes the call, with an empty change list.
        /// </summary>
        public override void Release(List<ComponentPartChoice> partChoiceList)
        {
            List<PartChoiceChange> partChoiceChangeList = new List<PartChoiceChange>();

            foreach (ComponentPartChoice componentPartChoice in partChoiceList)
            {
                PartChoice partChoice = new PartChoice
                {
                    ComponentGuid = componentPartChoice.ComponentGuid,
                    PartSourceGuid = componentPartChoice.PartSourceGuid,
                    PartId = componentPartChoice.PartId,
                    Mpn = componentPartChoice.Mpn,
                    ManufacturerName = componentPartChoice.ManufacturerName,
                    Description = componentPartChoice.Description,
                    Type = componentPartChoice.Type,
                    Rank = componentPartChoice.Rank,
                };

                PartChoiceChange partChoiceChange = new PartChoiceChange
                {
                    Action = ActionPartChoice.Added,
                    PartChoice = partChoice
                };

                partChoiceChangeList.Add(partChoiceChange);
            }

            client.UpsertPartChoices(SessionId, partChoiceChangeList);
        }

        /// <summary>
        /// Builds a basic HTTP binding with message, buffer and string limits raised to
        /// int.MaxValue and 20-minute open, send and receive timeouts, so large batches stay within
        /// limits. An https URL switches on transport security. A malformed address makes new Uri
        /// throw, which fails the constructor.
        /// </summary>
        private IPartCatalogService CreateClient(string serviceUrl)
        {
            BasicHttpBinding binding = new BasicHttpBinding
            {
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                MaxBufferPoolSize = int.MaxValue,
                OpenTimeout = TimeSpan.FromMinutes(20),
                SendTimeout = TimeSpan.FromMinutes(20),
                ReceiveTimeout = TimeSpan.FromMinutes(20),
                CloseTimeout = TimeSpan.FromMinutes(5)
            };

            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;

            Uri serviceUri = new Uri(serviceUrl);
            if (serviceUri.Scheme == Uri.UriSchemeHttps)
            {
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
            }

            PartCatalogService service = new PartCatalogService(serviceUrl, binding);
            return service.Channel;
        }
    }

    public sealed class PartChoiceReleaserPartChoicesClient : PartChoiceReleaser
    {
        private readonly Melnotro.Services.PartCatalog.Contracts.IPartCatalogPartChoicesClient client;

        public PartChoiceReleaserPartChoicesClient(string serviceUrl, string sessionId)
            : base(sessionId)
        {
            client = PartCatalogClientFactory.GetClient(serviceUrl);
        }

        /// <summary>
        /// Same mapping as the other releaser plus ComponentRevisionGuid. Type is cast directly, so
        /// its integer must match a value of the service's enum.
        /// </summary>
        public override void Release(List<ComponentPartChoice> partChoiceList)
        {
            List<ServicePartChoiceChange> partChoiceChangeList = new List<ServicePartChoiceChange>();
            foreach (ComponentPartChoice componentPartChoice in partChoiceList)
            {
                ServicePartChoice partChoice = new ServicePartChoice
                {
                    ComponentGuid = componentPartChoice.ComponentGuid,
                    ComponentRevisionGuid = componentPartChoice.ComponentRevisionGuid,
                    PartSourceGuid = componentPartChoice.PartSourceGuid,
                    PartId = componentPartChoice.PartId,
                    Mpn = componentPartChoice.Mpn,
                    ManufacturerName = componentPartChoice.ManufacturerName,
                    Description = componentPartChoice.Description,
                    Type = (Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices.PartChoiceType)componentPartChoice.Type,
                    Rank = componentPartChoice.Rank,
                };

                ServicePartChoiceChange partChoiceChange = new ServicePartChoiceChange
                {
                    Action = ServiceActionPartChoice.Added,
                    PartChoice = partChoice
                };

                partChoiceChangeList.Add(partChoiceChange);
            }

            // Release waits on the asynchronous upsert through AsyncHelper.RunSync rather than
            // returning a task.
            AsyncHelper.RunSync(() => client.UpsertPartChoicesAsync(SessionId, partChoiceChangeList));
        }
    }
}
