/*
 * Edit commands over a stored list of schematic data objects, which subclasses implement. Each
 * setter gathers graphical objects from some source: a single object, a clipboard container's
 * children, a selection or an interface list. It turns them into data objects through
 * IDataObjectOwner and passes the list to the virtual SetObjects. A single inTransaction flag
 * guards against overlapping transactions. BeginTransaction sets the flag, and StoreChanges or
 * RevertChanges clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Guides;
using Melnotro.Sch.Base.Utils;
using Basic;
using NLog;
using rt_basic;
using RT_CommonInterfaces;
using RT_Props_Types;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_SchMemProvider;
using RT_Storage;
using Rt_Comments.Interfaces;
using Rt_Schematic;
using SCHInterfaces;
using TLocation = rt_basic.TLocation;

namespace Melnotro.Sch.DataModel.Editor
{
    public abstract class BaseCommandManager : ISchCommandManagerExt
    {
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private IReadOnlyList<ISchDataObject> dataObjects;
        private bool inTransaction;

        public virtual void SetObjects(IReadOnlyList<ISchDataObject> dataObjects)
        {
            // ToList stores a new list, so later changes to the caller's list do not reach the
            // stored objects.
            this.dataObjects = dataObjects.ToList();
        }

        public void SetObject(IGraphicalObject obj)
        {
            if (obj is IClipBoardContainer iclipBoardContainer)
            {
                SetObjectsFromContainer(iclipBoardContainer);
            }
            else
            {
                // A null obj, or one that is not an IDataObjectOwner, becomes a one-element list
                // holding null, so overrides must tolerate null entries.
                SetObjects(new List<ISchDataObject> { (obj as IDataObjectOwner)?.GetDataObject() });    
            }
        }

        private void SetObjectsFromContainer(IGraphicalObject container)
        {
            // The initializer replaces the constructor's lookup depth, so the Depth property
            // decides which children are returned.
            SchIterator schIterator = new SchIterator(container, TLookupDepth.eLookupSheet)
            {
                Depth = TLookupDepth.eLookupFirstLevel
            };

            SetObjects(schIterator.GetObjects<IGraphicalObject>().Select(s => (s as IDataObjectOwner)?.GetDataObject())
                .ToList());
        }

        public void SetSelectedObjects(ISelectedObjects selectedObjects)
        {
            // Objects on a schematic block are dropped before conversion. The rest are read by
            // index through selectedObjects.At.
            SetObjects(selectedObjects.Count().GetObjects(selectedObjects.At)
                .Where(g => !g.IsOnSchematicBlock())
                .Select(s => (s as IDataObjectOwner)?.GetDataObject())
                .ToList());
        }

        public void SetObjectList(ISafeInterfaceList list)
        {
            SetObjects(Melnotro.Edp.Classes.Utils.SafeInterfaceList.GetItems<IGraphicalObject>(list).Select(s => (s as IDataObjectOwner)?.GetDataObject())
                .ToList());
        }

        public void SetObjects(IWideStrings argObjects)
        {
        }

        /// <summary>
        /// A second call while a transaction is open returns false and changes nothing. Calls are
        /// not counted, so a single StoreChanges or RevertChanges ends the transaction. The command
        /// type is not used here.
        /// </summary>
        public bool BeginTransaction(TSchCommandType argCommandType)
        {
            if (inTransaction)
                return false;

            inTransaction = true;
            return true;
        }

        /// <summary>
        /// Overrides must call the base method, or inTransaction stays set and every later
        /// BeginTransaction returns false.
        /// </summary>
        public virtual void StoreChanges()
        {
            inTransaction = false;
        }

        public virtual void RevertChanges()
        {
            inTransaction = false;
        }

        /// <summary>
        /// Returns null until SetObjects has run, and the list may contain null entries.
        /// </summary>
        protected IReadOnlyList<ISchDataObject> GetObjects() => dataObjects;

        public abstract void UpdatePinsAndReroute();
        public abstract void Move(int argDx, int argDy);
        public abstract void Rotate(TLocation argCenter, TRotationBy90 argRotation);
        public abstract void Mirror(TLocation argAxis);
        public abstract void AlignToGrid();

        public abstract void ForwardChanges(IGraphicalObject argObject);
        public abstract void UpdateSchData();
        public abstract void EnableRobots(bool argEnable);
    }
}
