/*
 * Describes a managed BOM item and its revisions. The constructor sets every value once, and the
 * private setters keep them read-only from outside.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction
{
    public class ManagedBomItemInfoDto
    {
        public string Guid { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public DateTime LastModified { get; private set; }
        public DateTime CreatedAt { get; private set; }
        public string Url { get; private set; }
        public List<ManagedBomRevisionInfoDto> Revisions { get; private set; }

        public ManagedBomItemInfoDto(
            string guid,
            string name,
            string description,
            DateTime lastModified,
            DateTime createdAt,
            string url,
            List<ManagedBomRevisionInfoDto> revisions)
        {
            Guid = guid;
            Name = name;
            Description = description;
            LastModified = lastModified;
            CreatedAt = createdAt;
            Url = url;
            // A null revisions argument becomes an empty list, so Revisions is never null after
            // construction. A list that is passed in is stored by reference, so later changes to
            // it show through.
            Revisions = revisions ?? new List<ManagedBomRevisionInfoDto>();
        }
    }
}
