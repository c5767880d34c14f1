/*
 * Fills a display row for a BOM or item-revision tree from one of several sources. The constructor
 * reads an item revision node, when one is given, for vault, designators, revision fields and link
 * counts. The LoadData overloads instead fill the row from a parsed BOM item, a revision with its
 * vault, or a revision link's child GUIDs. LoadState afterwards looks up the lifecycle state's
 * name and colour from the revision's state GUID. IsManagedNode becomes true when a node is given
 * or a non-null revision is loaded.
 */
using DXP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.RevisionAspects.Properties;
using VaultExplorer.Common.RevisionAspects.Utils;
using VaultExplorer.Common.Utils;
using Helpers = VaultExplorer.Common.Utils.Helpers;

namespace VaultExplorer.Common.RevisionAspects
{
    public class ItemRevisionNodeWrapper : ItemRevisionNode
    {
        private readonly IULB_ItemRevisionNode node;
        /// <summary>
        /// Set by Initialize from the node or by the revision LoadData overload; LoadState does
        /// nothing while it is null.
        /// </summary>
        private IULB_ItemRevision revision;
        private string stateGUID;

        public ItemRevisionNodeWrapper(IULB_ItemRevisionNode node)
        {
            this.node = node;
            // Decided before Initialize, so a null node gives an unmanaged wrapper with all fields
            // left unset.
            IsManagedNode = node != null;
            Initialize();
        }

        public bool IsManagedNode { get; private set; }
        public string ItemRevisionVaultGUID { get; protected set; }
        public bool HasItemRevision { get { return revision != null; } }
        public IULB_ItemRevision Revision { get { return revision; } }

        public void LoadData(SystemBom.Parser.IBomItem bomItem)
        {
            ContractsHelper.RequiresNotNullArgument(bomItem, nameof(bomItem));

            RevisionId = bomItem.DesignItemId;
            // Unmanaged rows are named from the design item id; for example, id "R1" gives
            // "Unmanaged - R1".
            ItemRevision = bomItem.PrepareUnmanagedRevisionName();
            Comment = bomItem.Comment;
            Description = bomItem.Description;

            // Quantity is the parsed value; for example a Quantity of "3" stores 3,
            // and text that does not parse stores 1.
            Quantity = int.TryParse(bomItem.Quantity, out var qty) ? qty : 1;

            // Trailing commas and surrounding spaces are trimmed before merging. Example: an
            // existing Designator of "R1," and a new item's "R2, R3," give "R2, R3, R1", with the
            // newest designators first.
            var designator = bomItem.Designator?.Trim()?.TrimEnd(',');
            if (!string.IsNullOrEmpty(designator))
            {
                var all = Designator?.Trim()?.TrimEnd(',');
                Designator = string.IsNullOrEmpty(all) ? designator : designator + ", " + all;
            }
        }

        public void LoadData(IULB_ItemRevision revision, IEDMS_Vault vault = null, int quantity = 0)
        {
            // A null revision leaves every field, including IsManagedNode, unchanged.
            if (revision == null) { return; }

            this.revision = revision;
            IsManagedNode = true;

            // Without a vault the name falls back to the Unknown text, and ItemRevisionVaultGUID
            // becomes null.
            Vault = vault != null ? vault.GetHRID() : Properties.Resources.Text_Unknown;
            ItemRevisionVaultGUID = vault?.GetVaultGUID();
            ItemGUID = revision.GetItemGUID();

            RevisionId = revision.GetRevisionId();

            RevisionGUID = revision.GetGUID();
            ItemRevision = revision.GetHRID();
            Description = revision.GetDescription();
            Comment = revision.GetComment();

            Description = revision.GetDescription();
            RevisionId = revision.GetRevisionId();


            ContentTypeGUID = revision.GetContentTypeGUID();
            // The quantity argument replaces any earlier value, so the default 0 is stored when it
            // is omitted.
            Quantity = quantity;
            stateGUID = revision.GetLifeCycleStateGUID();
        }

        public void LoadData(IULB_ItemRevisionLink link)
        {
            // Only the child revision and vault GUIDs are taken; other fields keep their earlier
            // values.
            if (link == null) { return; }

            RevisionGUID = link.GetChildItemRevisionGUID();
            VaultGUID = link.GetChildVaultGUID();
        }

        public void LoadState(IEnumerable<IULB_LifeCycleState> lifeCycles)
        {
            // Skipped once a state is set, so later calls do nothing; lifeCycles is enumerated
            // only when a revision is present.
            if (revision != null && string.IsNullOrWhiteSpace(State))
            {
                string rlstGuid = revision.GetLifeCycleStateGUID();
                IULB_LifeCycleState lifeCycle = lifeCycles.FirstOrDefault(lc => lc.GetGUID() == rlstGuid);
                if (lifeCycle != null)
                {
                    State = lifeCycle.GetHRID();
                    // The state's text colour is converted to an HTML colour string for display.
                    StateHtmlColor = PaintHelper.GetRevisionStateTrueHtmlColor(lifeCycle.GetTextColor());
                }
            }
        }

        /// <summary>
        /// Joins the HRID of each revision link with ", ": two links give "C1, C2", and none gives
        /// an empty string.
        /// </summary>
        private static string GetDesignators(IULB_ItemRevisionNode node)
        {
            var sb = new StringBuilder();
            for (var i = 0; i < node.GetItemRevisionLinkCount(); i++)
            {
                if (sb.Length > 0) { sb.Append(", "); }
                sb.Append(
                    IULB_ItemRevisionNodeHelper
                    .GetItemRevisionLink(node, i)
                    .GetHRID()
                );
            }
            return sb.ToString();
        }

        private void Initialize()
        {
            if (node == null) { return; }

            ItemRevisionVaultGUID = node.GetItemRevisionVaultGUID();
            // Vault and Designator are filled before the revision check, so they are set even when
            // the node has no revision.
            var vault = Helpers.GetVault(ItemRevisionVaultGUID);
            Vault = vault != null ? vault.GetHRID() : Properties.Resources.Text_Unknown;
            Designator = GetDesignators(node);

            revision = IULB_ItemRevisionNodeHelper.GetItemRevision(node);
            if (revision == null)
            {
                // With no revision, the name shows the Unknown text and the remaining revision
                // fields stay unset.
                ItemRevision = Resources.Text_Unknown;
                return;
            }

            ItemGUID = revision.GetItemGUID();
            RevisionId = revision.GetRevisionId();

            RevisionGUID = revision.GetGUID();
            ItemRevision = revision.GetHRID();
            Description = revision.GetDescription();
            Comment = revision.GetComment();

            // Quantity and RevisionLinkCount both equal the node's link count, the same links
            // joined into Designator.
            Quantity = node.GetItemRevisionLinkCount();

            stateGUID = revision.GetLifeCycleStateGUID();

            ContentTypeGUID = revision.GetContentTypeGUID();

            RevisionLinkCount = node.GetItemRevisionLinkCount();
        }
    }
}
