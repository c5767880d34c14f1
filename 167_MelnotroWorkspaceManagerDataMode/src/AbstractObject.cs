/*
 * Base class for workspace data objects. It holds the owner document and object kind, returns
 * empty-string defaults for the descriptor and cross-probe strings, and links each instance to at
 * most one adapter through the shared Adapters.WSM dictionary, which Adapters.Lock guards.
 * Subclasses choose their adapter by overriding DoCreateAdapter and keep their own type across
 * Clone by overriding CreateThis. Disposing an object that has a stored adapter does three things
 * in order: it notifies the workspace, removes the dictionary entry and releases the adapter.
 */
using System;
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core;
using Rt_TreeListAdapter;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    class AbstractObject : Melnotro.Dxp.Classes.Disposable
    {
        public AbstractObject(Connective aDocument)
        {
            OwnerDocument = aDocument;
            ObjectKind = TWorkspaceObjectId.eIdAbstractObject;
        }

        /// <summary>
        /// Only an adapter stored through GetOrCreateAdapter or the Adapter setter is found and
        /// released here. An adapter from CreateOwnedAdapter is never put in the dictionary, so
        /// this path does not touch it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // GetAdapter takes and releases the read lock itself, so the write lock below is
            // entered while no read lock is held.
            IAdapter adapter = GetAdapter();
            if (null != adapter)
            {
                var ws = BasicUtils.TheWorkspace;
                if (ws != null)
                {
                    // The workspace is notified before the dictionary entry is removed, so
                    // GetAdapter still finds the adapter for this object during the notification.
                    ws.SourceObjectDestroyed(this);
                }
                Adapters.Lock.EnterWriteLock();
                try
                {
                    Adapters.WSM.Remove(this);
                }
                finally
                {
                    Adapters.Lock.ExitWriteLock();
                }

                // The adapter is released only after its entry is gone, so GetAdapter no longer
                // returns it by this point.
                adapter.ReleaseObject();
                
            }

            base.Dispose(disposing);
        }

        public Connective OwnerDocument { get; set; }

        public TWorkspaceObjectId ObjectKind { get; set; }

        public virtual string GetState_TreeDescriptorString() { return string.Empty; }

        public virtual string GetState_ShortDescriptorString() { return string.Empty; }
        /// <summary>
        /// Defaults to the current short descriptor, so a subclass that overrides only
        /// GetState_ShortDescriptorString gets the same value here.
        /// </summary>
        public virtual string GetState_OrginalShortDescriptorString() { return GetState_ShortDescriptorString(); }

        public virtual String GetState_ObjectKindString() { return string.Empty; }

        public virtual String GetState_ObjectKindStringForCrossProbe() { return string.Empty; }

        public virtual String GetState_PrimaryCrossProbeString() { return string.Empty; }

        public virtual String GetState_SecondaryCrossProbeString() { return string.Empty; }

        public virtual String GetState_OwnerDocumentName() { return string.Empty; }

        public virtual String GetState_OwnerDocumentFullPath() { return string.Empty; }   

        public virtual int ImageIndex() { return 4; }

        /// <summary>
        /// Null and self are ignored. The base copies only ObjectKind, so a subclass carries its
        /// other state by overriding this or by passing it through CreateThis, as ClearancesMatrix
        /// does.
        /// </summary>
        public virtual void Assign(AbstractObject aObject)
        {
            if ( aObject == null ) return;
            if ( aObject == this ) return;
            ObjectKind = aObject.ObjectKind;
        }

        /// <summary>
        /// A null aDocument makes the copy keep this object's owner document. CreateThis builds an
        /// object of the overriding type and Assign copies state onto it. The copy starts with no
        /// adapter, because adapters are keyed by instance.
        /// </summary>
        public AbstractObject Clone( Connective aDocument )
        {
            Connective lDocument = aDocument;
            if ( aDocument == null ) lDocument = OwnerDocument;

            AbstractObject lObject = CreateThis( lDocument );
            lObject.Assign( this );
            return lObject;
        }

        protected virtual AbstractObject CreateThis(Connective aDocument)
        {
            return new AbstractObject(aDocument);
        }

        public virtual void DoCrossProbe()
        {
        }

        public virtual bool DoEditProperties()
        {
            return false;
        }

        public virtual void Export_ToListView(ITree listView)
        {
        }

        public virtual ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode)
        {
            return null;
        }

        #region Adapters
        /// <summary>
        /// Reading never creates an adapter. Writing replaces any earlier entry under the write
        /// lock without calling ReleaseObject on it.
        /// </summary>
        public IAdapter Adapter
        {
            get { return GetAdapter(); }
            set { SetAdapter(value); }
        }
        /// <summary>
        /// Finds an adapter for this object. Returns null if there is not any.
        /// </summary>
        IAdapter GetAdapter()
        {
            Adapters.Lock.EnterReadLock();
            try
            {
                if (Adapters.WSM.TryGetValue(this, out IAdapter adapter))
                {
                    return adapter;
                }
            }
            finally
            {
                Adapters.Lock.ExitReadLock();
            }
            return null;
        }
        /// <summary>
        /// Stores the adapter for this object in the Dictionary, replacing any previous entry.
        /// </summary>
        void SetAdapter(IAdapter adapter)
        {
            Adapters.Lock.EnterWriteLock();
            try
            {
                Adapters.WSM[this] = adapter;
            }
            finally
            {
                Adapters.Lock.ExitWriteLock();
            }
        }
        /// <summary>
        /// This method must be overrited when a specific adapter is nessesery
        /// </summary>
        protected virtual IAdapter DoCreateAdapter()
        {
            return new BaseAdapter(this);
        }

        /// <summary>
        /// Allocates a new adapter and, if owned is set, marks it as owning the object. The adapter is not stored.
        /// </summary>
        IAdapter CreateAdapter(bool owned = false)
        {
            IAdapter adapter = DoCreateAdapter();
            if (owned) adapter.SetObjectOwned(true);
            return adapter;
        }

        /// <summary>
        /// Find an adapter for this object. If there is not any, creates one and add to the Dictionary.
        /// </summary>
        public IAdapter GetOrCreateAdapter()
        {
            // The lookup and the store each take the lock separately. A null from DoCreateAdapter
            // is returned without being stored.
            var adapter = GetAdapter();
            if (adapter == null)
            {
                adapter = CreateAdapter();
                if (adapter != null)
                {
                    SetAdapter(adapter);
                }
            }
            return adapter;
        }
        /// <summary>
        /// Allocates a new owned adapter. The adapter is not stored.
        /// </summary>
        public IAdapter CreateOwnedAdapter()
        {
            return CreateAdapter(true);
        }
        #endregion Adapters
    }
}
