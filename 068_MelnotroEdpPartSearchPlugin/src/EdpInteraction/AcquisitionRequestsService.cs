/*
 * Stores manufacturer parts under new GUID string ids so that a caller can hand out an id now and
 * claim the part later. NewRequest stores a part, and GetAndRemoveRequestData returns it and
 * deletes it in the same call.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    public class AcquisitionRequestsService : IAcquisitionRequestsService
    {
        private readonly Dictionary<string, ManufacturerPart> requests = new Dictionary<string, ManufacturerPart>();

        public string NewRequest(ManufacturerPart part)
        {
            var id = Guid.NewGuid().ToString();
            requests[id] = part;
            return id;
        }

        public ManufacturerPart GetAndRemoveRequestData(string requestId)
        {
            // An unknown id, or one already claimed by an earlier call, yields null, so each
            // stored part is returned at most once.
            if (!requests.ContainsKey(requestId))
            {
                return null;
            }

            var data = requests[requestId];
            requests.Remove(requestId);
            return data;
        }
    }
}
