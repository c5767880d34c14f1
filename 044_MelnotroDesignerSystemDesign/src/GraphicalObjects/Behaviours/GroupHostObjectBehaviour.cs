/*
 * Keeps, for one page, a record of which group identifiers exist under each group name among items
 * carrying a GroupObjectBehaviour, and announces changes to it. OnSceneChanged regroups the
 * current items by name and then by identifier. It adds new identifiers with the item type of
 * their first member, removes identifiers that disappeared, and sends a GroupHostObjectMessage for
 * each addition (true) or removal (false). The isInvalid flag suppresses those messages during the
 * first pass and the pass after a document load, so rebuilding the record does not announce every
 * group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Messages;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Infrastructure.Commands.Messages;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;

public class GroupHostObjectBehaviour
{
    /// <summary>
    /// Maps a group name to its identifiers, each with the item type recorded when that identifier
    /// first appeared.
    /// </summary>
    private readonly Dictionary<string, Dictionary<string, DrawingDocumentItemType>> groupHosts = new();
    private bool isInvalid;

    public GroupHostObjectBehaviour(DrawingDocumentPage page)
    {
        this.isInvalid = true;
        this.Page = page;
    }

    public DrawingDocumentPage Page { get; }

    private IEnumerable<GroupObjectBehaviour> Behaviours =>
        from b in this.Page.Items.OfType<DrawingDocumentItem>()
        select b.GetBehaviour<GroupObjectBehaviour>() into b
        where b != null
        select b;

    public void OnSceneChanged()
    {
        IGrouping<string, GroupObjectBehaviour>[] groupPositionResult
            = this.Behaviours.GroupBy(b => b.GroupName).ToArray();

        foreach (IGrouping<string, GroupObjectBehaviour> item in groupPositionResult)
        {
            if (!groupHosts.ContainsKey(item.Key))
                groupHosts[item.Key] = new();

            IGrouping<string, GroupObjectBehaviour>[]
                groups = item.GroupBy(group => group.GroupIdentifier()).ToArray();
            Dictionary<string, DrawingDocumentItemType>
                groupHost = this.groupHosts[item.Key];
            // Example: if name A records identifiers x and y and the page now has y and z, z is
            // added here and x is removed below.
            IGrouping<string, GroupObjectBehaviour>[]
                itemsToProcess = groups.Where(g => !groupHost.Keys.Contains(g.Key)).ToArray();

            foreach (IGrouping<string, GroupObjectBehaviour> group in itemsToProcess)
            {
                // Only the first member's item type is stored, and it is not updated while the
                // identifier stays present.
                groupHost.Add(group.Key, group.First().ItemType);
                if (!this.isInvalid)
                    this.Page.Document.Context.SendMessage(new GroupHostObjectMessage(this, this.Page.Document,
                        this.Page, true, group.Key, item.Key, group.First().ItemType));
            }

            string[] itemsToRemove = groupHost.Keys
                .Where(g => groups.All(group => g != group.Key) || !groups.Any())
                .ToArray();

            foreach (string itemToRemove in itemsToRemove)
            {
                DrawingDocumentItemType itemType = groupHost[itemToRemove];
                groupHost.Remove(itemToRemove);
                if (!this.isInvalid)
                    this.Page.Document.Context.SendMessage(new GroupHostObjectMessage(this, this.Page.Document,
                        this.Page, false, itemToRemove, item.Key, itemType));
            }
        }

        // Group names with no grouped objects left on the page are never visited by the loop above,
        // so their tracked entries are removed here.
        if (this.groupHosts.Keys.Any(k => groupPositionResult.All(g => g.Key != k)))
        {
            foreach ((string key, Dictionary<string, DrawingDocumentItemType> value) in this.groupHosts
                .Where(h => groupPositionResult.All(g => g.Key != h.Key)))
            {
                // Copying to a list allows removing entries from the dictionary being iterated;
                // the emptied inner dictionary stays under its group name.
                foreach ((string group, DrawingDocumentItemType itemType) in value.ToList())
                {
                    value.Remove(group);
                    if (!this.isInvalid)
                        this.Page.Document.Context.SendMessage(new GroupHostObjectMessage(this, this.Page.Document,
                            this.Page, false, group, key, itemType));
                }
            }
        }

        this.isInvalid = false;
    }

    /// <summary>
    /// Re-arms suppression so the pass triggered by a document load rebuilds the record without
    /// sending messages.
    /// </summary>
    private void DocumentLoaded(DocumentLoadedMessage message)
    {
        this.isInvalid = true;
        this.OnSceneChanged();
    }

    private void OnCommandTransactionCompleted(ICommandTransactionMessage message)
    {
        // The start of a transaction is ignored; the record is refreshed when the transaction
        // reports any other info.
        if (message.Info is Melnotro.Infrastructure.Commands.Messages.Infos.BeginTransactionInfo)
            return;
        this.OnSceneChanged();
    }
}
