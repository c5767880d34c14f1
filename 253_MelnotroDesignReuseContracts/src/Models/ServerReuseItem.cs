/*
 * Reuse item describing a server revision. It combines tree metadata with the vault, item and
 * revision identifiers, release notes, life-cycle state and updatability required by
 * IServerObject. Every value is fixed at construction except the two lists, which stay mutable.
 */
using System;
using System.Collections.Generic;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Interfaces;
using IReuseItemParameter = Melnotro.DesignReuse.Contracts.Interfaces.Models.IReuseItemParameter;
using IReuseItem = Melnotro.DesignReuse.Contracts.Interfaces.Models.IReuseItem;
using ISnippet = Melnotro.DesignReuse.Contracts.Interfaces.Models.ISnippet;
using ILifeCycleState = Melnotro.DesignReuse.Contracts.Interfaces.Models.ILifeCycleState;

namespace Melnotro.DesignReuse.Contracts.Models
{
    public class ServerReuseItem : DesignReuseTreeItem, IReuseItem, IServerObject
    {
        /// <summary>
        /// Returned unchanged by ItemType, so unlike a local item, this kind does not depend on
        /// ModelList.
        /// </summary>
        private readonly TreeItemType itemType;
        
        public ServerReuseItem(
            string name,
            string description,
            TreeItemType itemType,
            string vaultGuid,
            string itemGuid,
            string revisionGuid,
            string revisionHrid, 
            string revisionId, 
            string releaseNotes, 
            ILifeCycleState lifeCycleState,
            string createdByName,
            DateTime createdDate,
            string modifiedByName,
            DateTime modifiedDate,
            bool canBeUpdated, 
            List<IReuseItemParameter> parameterList) 
            : base(name, description, createdByName, createdDate, modifiedByName, modifiedDate)
        {
            this.itemType = itemType;
            VaultGuid = vaultGuid;
            ItemGuid = itemGuid;
            RevisionGuid = revisionGuid;
            RevisionHrid = revisionHrid;
            RevisionId = revisionId;
            ReleaseNotes = releaseNotes;
            LifeCycleState = lifeCycleState;
            CanBeUpdated = canBeUpdated;

            // A null list leaves ParameterList empty. Otherwise the entries are copied into this
            // item's own list, so later changes to the caller's list do not affect it.
            if (parameterList != null)
            {
                ParameterList.AddRange(parameterList);
            }
        }

        public List<IReuseItemParameter> ParameterList { get; } = new List<IReuseItemParameter>();

        /// <summary>
        /// Starts empty and is not filled by the constructor; callers add the snippet models.
        /// </summary>
        public List<ISnippet> ModelList { get; } = new List<ISnippet>();
        
        public override TreeItemType ItemType => itemType;
        
        public string VaultGuid { get; }
        
        public string ItemGuid { get; }
        
        public string RevisionGuid { get; }
        
        public string RevisionHrid { get; }
        
        public string RevisionId { get; }
        
        public string ReleaseNotes { get; }
        
        public ILifeCycleState LifeCycleState { get; }
        
        public bool CanBeUpdated { get; }
    }
}
