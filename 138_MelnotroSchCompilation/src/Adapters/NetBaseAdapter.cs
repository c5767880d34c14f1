/*
 * Builds a net adapter from the lines, net items, removed items, directive objects and removed
 * harness entries that callers add one at a time. After all Add calls, FinishInitialization sorts
 * these collections and sets ElectricalType from the first port, sheet entry or pin. Only after
 * that do Compare, the bounding-rectangle queries and the scope helpers see a stable order. Any
 * line, item or removed item that is not part of a reuse block clears the shared reuse flag. The
 * copy constructor lets a derived adapter reuse another adapter's collections and flag.
 */
using Melnotro.Dxp.Intermediate.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.Comparators;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using JetBrains.Annotations;
using RT_Basic;
using RT_Workspace;
using rt_basic;

namespace Melnotro.Sch.Compilation.Adapters;

public abstract class NetBaseAdapter : BaseAdapter
{
    /// <summary>
    /// Sorted by FinishInitialization; when it is not empty it alone decides DM_BoundingRectangle.
    /// </summary>
    protected List<LineAdapter> Lines { get; } = [];

    protected IDMObjectsList Items { get; } = new IDMObjectsList();

    protected IDMObjectsList RemovedItems { get; } = new IDMObjectsList();

    protected List<NetItemDirectiveAdapter> DirectiveObjects { get; } = [];

    protected List<NetItemHarnessEntryAdapter> RemovedHarnessEntries { get; } = [];

    /// <summary>
    /// Stays passive unless FinishInitialization finds a port, sheet entry or pin to take it from.
    /// </summary>
    protected TPinElectrical ElectricalType { get; private set; } = TPinElectrical.eElectricPassive;

    /// <summary>
    /// Starts true, so a net with nothing added counts as part of a reuse block; each AddLine,
    /// AddItem and AddRemovedItem can only turn it off.
    /// </summary>
    private bool isPartOfReuseBlock = true;

    [NotNull]
    private readonly ISignalOwnerDocumentProvider ownerDocumentProvider;

    public SignalInfo Signal { get; }

    [CanBeNull]
    protected DocumentBaseAdapter OwnerDocument => ownerDocumentProvider.GetOwnerDocument(Signal);

    /// <summary>
    /// Fresh adapter with empty collections, to be filled through the Add methods and then
    /// FinishInitialization.
    /// </summary>
    protected NetBaseAdapter([NotNull] Layer3Id id, [NotNull] SignalInfo signal,
        [NotNull] ISignalOwnerDocumentProvider ownerDocumentProvider) : base(id)
    {
        Signal = signal;
        this.ownerDocumentProvider = ownerDocumentProvider;
    }

    protected NetBaseAdapter([NotNull] Layer3Id id, [NotNull] NetBaseAdapter netBase) : base(id, netBase)
    {
        Signal = netBase.Signal;
        // The Lines, DirectiveObjects and RemovedHarnessEntries lists are taken by reference, so
        // both adapters see later additions made through either of them.
        Lines = netBase.Lines;
        Items = netBase.Items;
        RemovedItems = netBase.RemovedItems;
        DirectiveObjects = netBase.DirectiveObjects;
        RemovedHarnessEntries = netBase.RemovedHarnessEntries;
        ElectricalType = netBase.ElectricalType;
        isPartOfReuseBlock = netBase.isPartOfReuseBlock;
        ownerDocumentProvider = netBase.ownerDocumentProvider;
    }

    /// <summary>
    /// Ordering is a chain of tie-breaks: the base comparison, then item count, then removed item
    /// count, then the owner document and location of each net's first item. Nets with more items
    /// sort first: 3 items against 5 gives 5 - 3 = 2, so netBase1 goes after netBase2.
    /// </summary>
    public static int Compare(NetBaseAdapter netBase1, NetBaseAdapter netBase2)
    {
        int result = Compare((BaseAdapter)netBase1, netBase2);

        if (result != 0)
        {
            return result;
        }

        result = netBase2.Items.Count() - netBase1.Items.Count();

        if (result != 0)
        {
            return result;
        }

        result = netBase2.RemovedItems.Count() - netBase1.RemovedItems.Count();

        if (result != 0)
        {
            return result;
        }

        var firstTextItem1 = netBase1.FirstOrDefaultItem();
        var firstTextItem2 = netBase2.FirstOrDefaultItem();

        // When either net has no item at all, the nets compare as equal here.
        if (firstTextItem1 is not null && firstTextItem2 is not null)
        {
            result = CompareOwnerDocuments(firstTextItem1, firstTextItem2);

            if (result == 0)
            {
                return CompareLocations(firstTextItem1, firstTextItem2);
            }
            else
            {
                return result;
            }
        }

        return 0;
    }

    public IReadOnlyList<LineAdapter> GetLines()
    {
        return Lines;
    }

    public IReadOnlyList<NetItemDirectiveAdapter> GetDirectiveObjects()
    {
        return DirectiveObjects;
    }

    /// <summary>
    /// A line that is not part of a reuse block makes the whole net report false from
    /// DM_IsPartOfReuseBlock.
    /// </summary>
    public void AddLine([NotNull] LineAdapter line)
    {
        Lines.Add(line);
        isPartOfReuseBlock &= line.DM_IsPartOfReuseBlock();
    }

    public virtual void AddItem([NotNull] NetItemAdapter item)
    {
        Items.Add(item);
        isPartOfReuseBlock &= item.DM_IsPartOfReuseBlock();
    }

    public void AddRemovedItem([NotNull] NetItemAdapter removedItem)
    {
        RemovedItems.Add(removedItem);
        isPartOfReuseBlock &= removedItem.DM_IsPartOfReuseBlock();
    }

    /// <summary>
    /// Directive objects and harness entries do not affect the reuse-block flag.
    /// </summary>
    public void AddDirectiveObject([NotNull] NetItemDirectiveAdapter directiveObject)
    {
        DirectiveObjects.Add(directiveObject);
    }

    public void AddRemovedHarnessEntry([NotNull] NetItemHarnessEntryAdapter removedHarnessEntry)
    {
        RemovedHarnessEntries.Add(removedHarnessEntry);
    }

    /// <summary>
    /// Call after all Add calls; sorting later additions and updating ElectricalType happen only
    /// here.
    /// </summary>
    public void FinishInitialization()
    {
        Lines.Sort(Comparisons.LineAdapterComparison);
        SortItems();
        SortRemovedItems();
        DirectiveObjects.Sort(Comparisons.NetItemDirectiveAdapterComparison);
        RemovedHarnessEntries.Sort(Comparisons.NetItemHarnessEntryAdapterComparison);
        
        // Precedence is port, then sheet entry (each searched in Items, then RemovedItems), then a
        // pin taken from Items only.
        if (FirstOrDefaultItem(IDMObjectType.ePort) is NetItemPortAdapter netItemPortAdapter)
        {
            ElectricalType = netItemPortAdapter.InputOutputType;
        }
        else if (FirstOrDefaultItem(IDMObjectType.eSheetEntry) is NetItemSheetEntryAdapter netItemSheetEntryAdapter)
        {
            ElectricalType = netItemSheetEntryAdapter.InputOutputType;
        }
        else if (Items.FirstOrDefault(IDMObjectType.ePin) is NetItemPinAdapter netItemPinAdapter)
        {
            ElectricalType = netItemPinAdapter.ElectricalType;
        }
    }

    /// <summary>
    /// Each object type is sorted on its own within the list; pins use a pin-specific comparator.
    /// </summary>
    private void SortItems()
    {
        Items.Sort(IDMObjectType.ePin, NetItemPinAdaptersComparator.Instance);
        Items.Sort(IDMObjectType.eLabel, NetItemAdaptersComparator.Instance);
        Items.Sort(IDMObjectType.eCrossSheet, NetItemAdaptersComparator.Instance);
        Items.Sort(IDMObjectType.ePort, NetItemAdaptersComparator.Instance);
        Items.Sort(IDMObjectType.ePowerObject, NetItemAdaptersComparator.Instance);
        Items.Sort(IDMObjectType.eSheetEntry, NetItemAdaptersComparator.Instance);
    }

    private void SortRemovedItems()
    {
        RemovedItems.Sort(IDMObjectType.ePin, NetItemPinAdaptersComparator.Instance);
        RemovedItems.Sort(IDMObjectType.ePort, NetItemAdaptersComparator.Instance);
        RemovedItems.Sort(IDMObjectType.eSheetEntry, NetItemAdaptersComparator.Instance);
    }

    /// <summary>
    /// Falls back to removed items, so a net whose items were all removed still has a
    /// representative for Compare.
    /// </summary>
    protected BaseAdapter FirstOrDefaultItem()
    {
        return Items.FirstOrDefault() ?? RemovedItems.FirstOrDefault();
    }

    private BaseAdapter FirstOrDefaultItem(IDMObjectType objectType)
    {
        return Items.FirstOrDefault(objectType) ?? RemovedItems.FirstOrDefault(objectType);
    }

    /// <summary>
    /// A port makes the net global even if it was removed, but a power object counts only while it
    /// is still in Items.
    /// </summary>
    protected TNetScope GetScope()
    {
        if (Items.Any(IDMObjectType.ePort) || RemovedItems.Any(IDMObjectType.ePort))
        {
            return TNetScope.eScopeGlobal;
        }

        if (Items.Any(IDMObjectType.ePowerObject))
        {
            return TNetScope.eScopeGlobal;
        }

        return TNetScope.eScopeLocal;
    }

    /// <summary>
    /// The same test as GetScope, true exactly when GetScope returns eScopeLocal.
    /// </summary>
    protected bool IsLocal()
    {
        return !Items.Any(IDMObjectType.ePort)
            && !RemovedItems.Any(IDMObjectType.ePort)
            && !Items.Any(IDMObjectType.ePowerObject);
    }

    /// <summary>
    /// Grows rect to include the point; y grows upward here, so Bottom holds the smallest y and Top
    /// the largest.
    /// </summary>
    private void ProcessPoint(ref TRect rect, int x, int y)
    {
        if (rect.Left > x)
        {
            rect.Left = x;
        }

        if (rect.Right < x)
        {
            rect.Right = x;
        }

        if (rect.Bottom > y)
        {
            rect.Bottom = y;
        }

        if (rect.Top < y)
        {
            rect.Top = y;
        }
    }

    /// <summary>
    /// Returns the default rectangle when there are no items or none has a graphical source object.
    /// </summary>
    private TRect BoundingRectangleFromNetItems()
    {
        int itemCount = Items.Count();

        if (itemCount == 0)
        {
            return default;
        }

        var calculator = new BoundingRectangleCalculator();

        for (int i = 0; i < itemCount; i++)
        {
            if (Items.Get(i).GetSourceObject() is ISchDataGraphicalObject graphicalObject)
            {
                calculator.ProcessObject(graphicalObject);
            }
        }

        if (!calculator.IsEmpty())
        {
            return calculator.GetRect();
        }

        return default;
    }

    public override RT_Workspace.IDocument DM_OwnerDocument()
    {
        return OwnerDocument;
    }

    public override TRect DM_BoundingRectangle()
    {
        if (Lines.Count == 0)
        {
            return BoundingRectangleFromNetItems();
        }

        // Holds the largest line-width value, used below as an index into a width table.
        var maxWidthIndex = 0;

        BoundingRectangleCalculator.ClearRect(out TRect rect);

        foreach (var line in Lines)
        {
            ProcessPoint(ref rect, line.DM_LX(), line.DM_LY());
            ProcessPoint(ref rect, line.DM_HX(), line.DM_HY());
            // Example: lines with widths 0 and 2 leave index 2, so widthArray[2] pads the
            // rectangle.
            maxWidthIndex = Math.Max(maxWidthIndex, (int)line.Connection.SchData.GetLineWidth());
        }

        // Wide signals use the bus width table, all others the plain line table.
        var widthArray = Signal.Context is WideSignalContext
            ? RtSchematicExt.BusLineWidthArray
            : RtSchematicExt.LineWidthArray;

        var width = (int)widthArray[maxWidthIndex];

        BoundingRectangleCalculator.ExpandRectangle(ref rect, width);

        return rect;
    }

    /// <summary>
    /// Returns the same rectangle as DM_BoundingRectangle.
    /// </summary>
    public override TRect DM_BoundingRectangle_Full()
    {
        return DM_BoundingRectangle();
    }

    public override bool DM_IsPartOfReuseBlock()
    {
        return isPartOfReuseBlock;
    }
}
