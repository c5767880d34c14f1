using System;
using System.Collections.Generic;
using AbstractContainerDefs;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.Direct;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Primitives
{
    /// <summary>
    /// The managed implementation of a group (net, component, polygon, dimension ...): a primitive
    /// that holds its member primitives in a spatial tree container. Its rectangle is the union of
    /// its members' rectangles, and it knows which layers its members use.
    /// </summary>
    public class GroupImplementation : PrimitiveImplementation
    {
        private readonly TSTreeContainer FPrimitives = new TSTreeContainer();
        private readonly HashSet<TV7_LayerWrapper> FLayersUsed = new HashSet<TV7_LayerWrapper>();
        private TCoordRectWrapper FSelectionRect;

        public GroupImplementation()
        {
        }

        public GroupImplementation(object managedWrapper) : base(managedWrapper)
        {
        }

        /// <summary>
        /// The group's members (its own managed container).
        /// </summary>
        public TContainer Primitives => FPrimitives;

        /// <summary>
        /// The members live in the managed container above; the group hands the host no container
        /// of its own.
        /// </summary>
        public Container Container => null;

        public T3DGroupData GroupData3D => (T3DGroupData)Data3D;

        public bool PrimitiveLock { get; set; }

        public int lx { get => RectOf().lx; set { var r = RectOf(); r.lx = value; SetState_BoundingRectangle(r); } }
        public int ly { get => RectOf().ly; set { var r = RectOf(); r.ly = value; SetState_BoundingRectangle(r); } }
        public int hx { get => RectOf().hx; set { var r = RectOf(); r.hx = value; SetState_BoundingRectangle(r); } }
        public int hy { get => RectOf().hy; set { var r = RectOf(); r.hy = value; SetState_BoundingRectangle(r); } }

        public int SelLowX { get => FSelectionRect.lx; set => FSelectionRect.lx = value; }
        public int SelLowY { get => FSelectionRect.ly; set => FSelectionRect.ly = value; }
        public int SelHighX { get => FSelectionRect.hx; set => FSelectionRect.hx = value; }
        public int SelHighY { get => FSelectionRect.hy; set => FSelectionRect.hy = value; }

        private TCoordRectWrapper RectOf()
        {
            var rect = new TCoordRectWrapper();
            GetState_BoundingRectangle(ref rect.lx, ref rect.ly, ref rect.hx, ref rect.hy);
            return rect;
        }

        /// <summary>
        /// Every member, in the container's order.
        /// </summary>
        private List<Primitive> Members()
        {
            var result = new List<Primitive>();
            var iterator = FPrimitives.CreateIterator();
            for (var item = iterator.First(); item != null; item = iterator.Next())
                result.Add((Primitive)item);
            return result;
        }

        private static bool InSet(Primitive p, TObjectSet aObjSet) => aObjSet.RawData == null || aObjSet.ContainsValue(p.ObjectID);

        public void RegisterWithGroupWarehouse(Primitive p)
        {
            if (p != null && !FPrimitives.Exists(p))
                FPrimitives.Insert(p);
        }

        public void CancelGroupWarehouseRegistration(Primitive p)
        {
            FPrimitives.Delete(p);
        }

        public void CancelPrimitivePrimaryWarehouseRegistrations(Primitive aPrimitive)
        {
            ImplementationOf<PrimitiveImplementation>(aPrimitive)?.On_CancelPrimaryWarehouseRegistration();
        }

        public void CancelAllPrimitivePrimaryWarehouseRegistrations()
        {
            foreach (var p in Members())
                CancelPrimitivePrimaryWarehouseRegistrations(p);
        }

        public void CancelAllPrimitiveRegistrations()
        {
            FPrimitives.DeleteAll();
        }

        /// <summary>
        /// Drops the members and disposes them.
        /// </summary>
        public void FreePrimitives()
        {
            var members = Members();
            FPrimitives.DeleteAll();
            foreach (var p in members)
                p.Dispose();
        }

        /// <summary>
        /// The i-th member (from 0) of a kind; null past the last.
        /// </summary>
        public Primitive GetPrimitiveAt(int i, TObjectId aObjectId)
        {
            foreach (var p in Members())
                if (p.ObjectID == aObjectId && i-- == 0)
                    return p;
            return null;
        }

        public int GetPrimitiveCount(TObjectSet aObjSet)
        {
            var count = 0;
            foreach (var p in Members())
                if (InSet(p, aObjSet))
                    count++;
            return count;
        }

        public void ProcessItems(ItemMethod aProc, TObjectSet aObjSet)
        {
            foreach (var p in Members())
                if (InSet(p, aObjSet))
                    aProc(p);
        }

        public void ProcessItems(Action<Primitive> aProc, TObjectSet aObjSet)
        {
            foreach (var p in Members())
                if (InSet(p, aObjSet))
                    aProc(p);
        }

        public bool Contains(Primitive aPrimitive) => aPrimitive != null && FPrimitives.Exists(aPrimitive);

        /// <summary>
        /// The group covers the union of its members' rectangles (its location when empty).
        /// </summary>
        public override bool SetState_XSizeYSize() => FastSetState_XSizeYSize();

        public bool FastSetState_XSizeYSize()
        {
            var members = Members();
            if (members.Count == 0)
                return base.SetState_XSizeYSize();
            var rect = new TCoordRectWrapper { lx = int.MaxValue, ly = int.MaxValue, hx = int.MinValue, hy = int.MinValue };
            foreach (var p in members)
            {
                int plx = 0, ply = 0, phx = 0, phy = 0;
                p.GetState_BoundingRectangle(ref plx, ref ply, ref phx, ref phy);
                rect.lx = Math.Min(rect.lx, plx);
                rect.ly = Math.Min(rect.ly, ply);
                rect.hx = Math.Max(rect.hx, phx);
                rect.hy = Math.Max(rect.hy, phy);
            }
            return SetState_BoundingRectangle(rect);
        }

        /// <summary>
        /// Puts the group and all its members on a layer.
        /// </summary>
        public void SetState_Layer(TV7_LayerWrapper aLayer)
        {
            Layer = aLayer;
            foreach (var p in Members())
                p.Layer = aLayer;
            SetState_LayersUsedArray();
        }

        public void SetState_LayersUsedArray()
        {
            ClearLayerUsed();
            foreach (var p in Members())
                SetLayerUsed(p.Layer, true);
        }

        /// <summary>
        /// Drops the connection lines the board inserted into the group (only the hidden ones
        /// when asked).
        /// </summary>
        public void RemoveAutoInsertedConnectionsFromGroup(bool aHiddenOnly)
        {
            foreach (var p in Members())
                if (p.ObjectID == TObjectId.eConnectionObject && (!aHiddenOnly || !p.EnableDraw()))
                    FPrimitives.Delete(p);
        }

        public void SetUnionIndexForAll()
        {
            foreach (var p in Members())
                p.UnionIndex = UnionIndex;
        }

        public bool GetLayerUsed(TV7_LayerWrapper l) => FLayersUsed.Contains(l);

        public void SetLayerUsed(TV7_LayerWrapper l, bool value)
        {
            if (value)
                FLayersUsed.Add(l);
            else
                FLayersUsed.Remove(l);
        }

        public void ClearLayerUsed() => FLayersUsed.Clear();

        /// <summary>
        /// The members stay in the spatial tree: the kind asked for is answered with the kind the
        /// group keeps.
        /// </summary>
        public ContainerKind ChangeContainerKind(ContainerKind aNewStructure) => ContainerKind.eSTree;
    }
}
