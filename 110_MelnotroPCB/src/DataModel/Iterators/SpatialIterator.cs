/*
 * Wraps a data-model spatial iterator for a board. It forwards area, layer and object-type filters
 * to the data-model iterator, and turns each result into its managed Primitive wrapper. An
 * optional custom filter is reached through the data-model callback interface, which this class
 * implements. The filter constructors all chain to the owner constructor first, so the data-model
 * iterator exists before SetState_Filter sends its settings to it. Deleted items are handled by
 * cancelling their board registration rather than deleting them here.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using Basic;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.Iterators;
using RT_PCB;
using IPCBDM_SpatialIterator = PCBDataModel.Interfaces.Iterators.IPCBDM_SpatialIterator;

namespace Melnotro.Pcb.DataModel.Iterators;

public sealed class SpatialIterator : AbstractIterator, IPCBDM_IsCustomPrimitiveCallback
{
    private IPCB_LayerSet FSearchLayerSet;
    private readonly IPCBDM_SpatialIterator FDMSpatialIterator;
    private CustomPrimitiveFilterMethod FCustomPrimitiveFilterMethod;

    public SpatialIterator()
    {}

    public SpatialIterator(Primitive aOwner)
    {
        FCustomPrimitiveFilterMethod = null;
        // A non-null owner must be a Board, or the cast throws. With a null owner every forwarded
        // call becomes a no-op, and First and Next return null.
        if (aOwner != null) FDMSpatialIterator = ((Board)aOwner).DataModel.CreateSpatialIterator();
        AbstractIteratorConstructor(aOwner);
    }

    public SpatialIterator( Board aBoard, int aX1, int  aY1, int  aX2, int  ay2,  TLayerPartitionSet aSearchLayerSet, TObjectSet aPrimitiveIdSet): this(aBoard as Primitive)
    {
        SetState_Filter(aX1, aY1, aX2, ay2, aSearchLayerSet, aPrimitiveIdSet);
    }

    public SpatialIterator(Board aBoard, int aX1, int aY1, int aX2, int ay2, IPCB_LayerSet aSearchLayerSet, TObjectSet aPrimitiveIdSet) : this(aBoard as Primitive)
    {
        SetState_Filter(aX1, aY1, aX2, ay2, aSearchLayerSet, aPrimitiveIdSet);
    }

    public SpatialIterator(Board aBoard, int aX1, int aY1, int aX2, int ay2, TV7_Layer[] aSearchLayerSet, TObjectSet aPrimitiveIdSet) : this(aBoard as Primitive)
    {
        // The layer array is converted to a layer set so that the same filter overload handles it.
        SetState_Filter(aX1, aY1, aX2, ay2, Common.Utils.CreateLayerSet(aSearchLayerSet), aPrimitiveIdSet);
    }

    protected override void RemoveDeletedItems()
    {
        if (DeletedItems == null || DeletedItems.Count == 0) return;

        // Owner is cast to Board, so this requires the iterator to have been built with a board.
        var laBoard = (Board)Owner;
        foreach (Primitive db in DeletedItems)
        {
            laBoard.CancelPrimaryWarehouseRegistration(db);
        }

        DeletedItems.Clear();
    }

    protected override void OnChangeSearchLayerSet(IPCB_LayerSet aSearchLayerSet)
    {
        FDMSpatialIterator?.FilterLayers(aSearchLayerSet);

        // The set is cached even when no data-model iterator exists.
        FSearchLayerSet = aSearchLayerSet;
    }

    protected override void OnChangePrimitiveIdSet()
    {
        FDMSpatialIterator?.FilterObject(PrimitiveIdSet);
    }

    protected override void OnChangeFilterArea()
    {
        FDMSpatialIterator?.FilterArea(AreaX1, AreaY1, AreaX2, AreaY2);
    }
    bool IPCBDM_IsCustomPrimitiveCallback.IsPrimitiveAcceptable(IPCBDM_ClientMapper aPrim)
    {
        return IsPrimitiveAcceptable(aPrim);
    }
    /// <summary>
    /// A null mapper or handle gives a null primitive, which is still passed to the filter. With no
    /// filter set, every primitive is accepted.
    /// </summary>
    private bool IsPrimitiveAcceptable(IPCBDM_ClientMapper aPrim)
    {
        var laPrimitive = aPrim?.GetClientDataHandle()?.GetOrCreateManagedWrapper() as Primitive;
        return FCustomPrimitiveFilterMethod?.Invoke(laPrimitive) ?? true;
    }

    public override Primitive Next()
    {
       // Each result is mapped to its managed wrapper, and null at the end of iteration propagates
       // through.
       return FDMSpatialIterator?.Next()?.GetOrCreateManagedWrapper() as Primitive;
    }

    public override Primitive First()
    {
        return FDMSpatialIterator?.First()?.GetOrCreateManagedWrapper() as Primitive;
    }

    public void SetState_ProcessGroups(bool value)
    {
        FDMSpatialIterator?.SetProcessGroups(value);
    }

    public void SetState_CustomPrimitiveFilter(CustomPrimitiveFilterMethod aCustomPrimitiveFilterMethod)
    {
        // The filter is kept and this object registered as callback only when a data-model
        // iterator exists; otherwise any filter is dropped.
        if (FDMSpatialIterator != null)
        {
            FCustomPrimitiveFilterMethod = aCustomPrimitiveFilterMethod;
            FDMSpatialIterator.SetCustomPrimitiveCallback(this);
        }
        else
        {
            FCustomPrimitiveFilterMethod = null;
        }

    }

    public override void AssignTo(AbstractIterator iterator)
    {
        // The target must be a SpatialIterator, or the cast throws. Only the data-model iterator
        // state is copied, not the cached layer set or the custom filter.
        FDMSpatialIterator?.AssignTo(((SpatialIterator)iterator).FDMSpatialIterator);
    }
}
