using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DXP;
using Rt_EDMS;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Classes
{
    /// <summary>A state a revision was put in: the state, when, and the note given with the change.</summary>
    public class RevisionState
    {
        public RevisionState(LifecycleState state, double date, string note)
        {
            State = state;
            Date = date;
            Note = note;
        }

        public LifecycleState State { get; }

        public double Date { get; }

        public string Note { get; }
    }

    /// <summary>A revision of the item with the states it has been in, oldest first.</summary>
    public class ReleasedRevision
    {
        public string GUID { get; set; }

        public string HRID { get; set; }

        /// <summary>The revision's id (e.g. "1.A").</summary>
        public string Name { get; set; }

        public List<RevisionState> States { get; } = new List<RevisionState>();

        public RevisionState LatestRevisionState => States.LastOrDefault();
    }

    /// <summary>The revisions of the item that share the first level of their revision id.</summary>
    public class RevisionGroup
    {
        public RevisionGroup(ReleasedItem releasedItem, string name)
        {
            ReleasedItem = releasedItem;
            Name = name;
        }

        public ReleasedItem ReleasedItem { get; }

        public string Name { get; }

        public List<ReleasedRevision> Revisions { get; } = new List<ReleasedRevision>();
    }

    /// <summary>
    /// An item's lifecycle as the lifecycle view shows it: its revisions, each with the states it went
    /// through (from the item's state changes; a revision with none is in its current state), grouped by
    /// the first level of their ids. Kept for the life of the view model: cleared and filled again.
    /// </summary>
    public class ReleasedItem
    {
        public ReleasedItem(bool isDimmed)
        {
            IsDimmed = isDimmed;
        }

        /// <summary>Whether the states are shown dimmed.</summary>
        public bool IsDimmed { get; }

        public IEDMS_Vault Vault { get; private set; }

        public string GUID { get; private set; }

        public string HRID { get; private set; }

        public RevisionScheme RevisionScheme { get; private set; }

        public LifecycleDefinition LifecycleDefinition { get; private set; }

        public ObservableCollection<RevisionGroup> RevisionGroups { get; } = new ObservableCollection<RevisionGroup>();

        private readonly List<ReleasedRevision> revisions = new List<ReleasedRevision>();

        public int RevisionCount => revisions.Count;

        public ReleasedRevision FindRevisionByGuid(string guid) =>
            revisions.Find(r => string.Equals(r.GUID, guid, StringComparison.OrdinalIgnoreCase));

        public void Clear()
        {
            revisions.Clear();
            RevisionGroups.Clear();
            Vault = null;
            GUID = null;
            HRID = null;
        }

        /// <summary>False (and nothing kept) without the item or its revisions.</summary>
        public bool SetStateItem(IEDMS_Vault vault, RevisionScheme scheme, LifecycleDefinition definition, IULB_Item item,
            rt_basic.IInterfaceList itemRevisions, rt_basic.IInterfaceList stateChanges)
        {
            Clear();
            if (item == null || itemRevisions == null)
                return false;
            Vault = vault;
            RevisionScheme = scheme;
            LifecycleDefinition = definition;
            GUID = item.GetGUID();
            HRID = item.GetHRID();

            var changes = new List<IULB_LifeCycleStateChange>();
            for (int i = 0, count = stateChanges?.GetCount() ?? 0; i < count; i++)
            {
                if (stateChanges.Get(i) is IULB_LifeCycleStateChange change)
                    changes.Add(change);
            }

            for (int i = 0, count = itemRevisions.GetCount(); i < count; i++)
            {
                if (!(itemRevisions.Get(i) is IULB_ItemRevision revision))
                    continue;
                var released = new ReleasedRevision { GUID = revision.GetGUID(), HRID = revision.GetHRID(), Name = revision.GetRevisionId() };
                foreach (var change in changes
                             .Where(c => string.Equals(c.GetItemRevisionGUID(), released.GUID, StringComparison.OrdinalIgnoreCase))
                             .OrderBy(c => c.GetLastModifiedDate()))
                {
                    var state = definition.FindState(change.GetStateAfterGUID());
                    if (state != null)
                        released.States.Add(new RevisionState(state, change.GetLastModifiedDate(), change.GetNote()));
                }
                if (released.States.Count == 0)
                {
                    var current = definition.FindState(revision.GetLifeCycleStateGUID());
                    if (current != null)
                        released.States.Add(new RevisionState(current, revision.GetCreatedDate(), null));
                }
                revisions.Add(released);

                var groupName = revision.GetRevisionIdLevelCount() > 0 ? revision.GetRevisionIdLevel(0) : released.Name;
                var group = RevisionGroups.FirstOrDefault(g => g.Name == groupName);
                if (group == null)
                {
                    group = new RevisionGroup(this, groupName);
                    RevisionGroups.Add(group);
                }
                group.Revisions.Add(released);
            }
            return true;
        }
    }
}
