using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

namespace Melnotro.ActiveBOM.Server.Common
{
    /// <summary>
    /// A managed BOM of the project on the server, or one of its revisions, as the related BOMs
    /// list shows it: its key (a revision's foreign key is its BOM's), name, description, state
    /// and web address.
    /// </summary>
    public abstract class ManagedBomInfo
    {
        protected ManagedBomInfo(string primaryKey, string foreignKey, string name, string description, DateTime lastModified, string url)
        {
            PrimaryKey = primaryKey;
            ForeignKey = foreignKey;
            Name = name;
            Description = description;
            LastModified = lastModified;
            Url = url;
        }

        public string PrimaryKey { get; }
        public string ForeignKey { get; }
        public string GUID => PrimaryKey;
        public string Name { get; }
        public string Description { get; }
        public DateTime LastModified { get; }
        public string Url { get; }

        public override string ToString() => Name;
    }

    /// <summary>
    /// A managed BOM and its revisions.
    /// </summary>
    public sealed class ManagedBomItemInfo : ManagedBomInfo
    {
        public ManagedBomItemInfo(ManagedBomItemInfoDto dto)
            : base(dto.Guid, string.Empty, dto.Name, dto.Description, dto.LastModified, dto.Url)
        {
            CreatedAt = dto.CreatedAt;
            Revisions = dto.Revisions.Select(revision => new ManagedBomRevisionInfo(revision, dto.Guid)).ToList();
        }

        public DateTime CreatedAt { get; }

        public IReadOnlyList<ManagedBomRevisionInfo> Revisions { get; }
    }

    /// <summary>
    /// A revision of a managed BOM, with its life cycle state.
    /// </summary>
    public sealed class ManagedBomRevisionInfo : ManagedBomInfo
    {
        public ManagedBomRevisionInfo(ManagedBomRevisionInfoDto dto, string bomGuid)
            : base(dto.Guid, bomGuid, dto.Name, dto.Description, dto.LastModified, dto.Url)
        {
            LifecycleState = dto.LifecycleState;
            LifecycleStateColor = dto.LifecycleStateColor;
        }

        public string LifecycleState { get; }
        public string LifecycleStateColor { get; }
    }
}
