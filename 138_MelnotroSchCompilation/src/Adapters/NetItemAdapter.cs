/*
 * Base adapter for one net item, such as a pin, port, label or cross-sheet connector, within a
 * schematic hierarchy path. Its identifier comes lazily from an id provider and is cached in
 * TextId. Its owner document is looked up on each access from the schematic id and hierarchy path.
 * Nets register themselves through SetOwnerNet, which fills a logical slot or a physical slot. The
 * bus queries, rule scope and net number read from those slots. Most part, pin and sheet queries
 * return neutral defaults here, for derived item adapters to override.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.DataModel.Attributes;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Utils;
using JetBrains.Annotations;
using RT_Workspace;
using Rt_Util;

namespace Melnotro.Sch.Compilation.Adapters;

public abstract class NetItemAdapter : BaseAdapter, IDDMNetItem
{
    /// <summary>
    /// Cache for DM_Id; a value set here is returned as the id without asking the id provider.
    /// </summary>
    public string? TextId { get; set; }

    public HierarchyPath HierarchyPath { get; }

    public BaseObjectInfo Info { get; }

    protected NetAdapter? OwnerNetLogical { get; private set; }

    protected NetAdapter? OwnerNetPhysical { get; private set; }

    public DocumentAdapter? OwnerDocument => ownerDocumentProvider(Info.Value.GetSchematicId(), HierarchyPath);

    [NotNull]
    private readonly Func<Layer2Id, HierarchyPath, DocumentAdapter> ownerDocumentProvider;

    private readonly INetItemIdProvider? idProvider;

    /// <summary>
    /// Null until DM_IsInferredObject first runs, then holds its cached answer.
    /// </summary>
    private bool? isInferred;

    /// <summary>
    /// Set through SetNetIndexProvider; while null, DM_NetIndex_SubNet uses the base result.
    /// </summary>
    private INetIndexProvider? netIndexProvider;

    protected NetItemAdapter(Layer3Id id, HierarchyPath hierarchyPath, BaseObjectInfo info, [NotNull] Func<Layer2Id, HierarchyPath, DocumentAdapter> ownerDocumentProvider, INetItemIdProvider idProvider)
        : base(id)
    {
        HierarchyPath = hierarchyPath;
        Info = info;

        this.ownerDocumentProvider = ownerDocumentProvider;
        this.idProvider = idProvider;
    }

    /// <summary>
    /// Copies the cached id, inference flag, owner nets and providers, so the copy answers queries
    /// the same way as netItem.
    /// </summary>
    protected NetItemAdapter([NotNull] Layer3Id id, [NotNull] NetItemAdapter netItem) : base(id, netItem)
    {
        TextId = netItem.TextId;
        HierarchyPath = netItem.HierarchyPath;
        Info = netItem.Info;
        OwnerNetLogical = netItem.OwnerNetLogical;
        OwnerNetPhysical = netItem.OwnerNetPhysical;
        ownerDocumentProvider = netItem.ownerDocumentProvider;
        idProvider = netItem.idProvider;
        isInferred = netItem.isInferred;
        netIndexProvider = netItem.netIndexProvider;
    }

    /// <summary>
    /// Tie-break chain: base comparison, then alphanumeric id, owner document, location and finally
    /// the schematic handle.
    /// </summary>
    public static int Compare(NetItemAdapter netItem1, NetItemAdapter netItem2)
    {
        int result = Compare((BaseAdapter)netItem1, netItem2);

        if (result != 0)
        {
            return result;
        }

        result = AlphaNumericComparatorFast.CompareStr(netItem1.DM_Id(), netItem2.DM_Id());

        if (result != 0)
        {
            return result;
        }

        result = CompareOwnerDocuments(netItem1, netItem2);

        if (result != 0)
        {
            return result;
        }

        result = CompareLocations(netItem1, netItem2);

        if (result != 0)
        {
            return result;
        }

        return AlphaNumericComparatorFast.CompareStr(netItem1.DM_SchHandle(), netItem2.DM_SchHandle());
    }

    protected Func<Layer2Id, HierarchyPath, DocumentAdapter> GetOwnerDocumentProvider()
    {
        return ownerDocumentProvider;
    }

    /// <summary>
    /// A net whose owner document is a DocumentAdapter fills the logical slot, and any other net
    /// fills the physical slot. Each slot keeps the net with the alphanumerically smallest full
    /// name, so call order does not matter: adding "NetB" then "NetA" leaves "NetA".
    /// </summary>
    public void SetOwnerNet([NotNull] NetAdapter ownerNet)
    {
        if (ownerNet.DM_OwnerDocument() is DocumentAdapter)
        {
            if (OwnerNetLogical is null || AlphaNumericComparatorFast.CompareStr(ownerNet.DM_FullNetName(), OwnerNetLogical.DM_FullNetName()) < 0)
            {
                OwnerNetLogical = ownerNet;
            }
        }
        else if (OwnerNetPhysical is null || AlphaNumericComparatorFast.CompareStr(ownerNet.DM_FullNetName(), OwnerNetPhysical.DM_FullNetName()) < 0)
        {
            OwnerNetPhysical = ownerNet;
        }
    }

    /// <summary>
    /// Id passed to the net index provider; the base returns Layer2Id.Empty, and derived items such
    /// as cross-sheet connectors supply a real id.
    /// </summary>
    public virtual Layer2Id GetObjectIdForNetIndex()
    {
        return Layer2Id.Empty;
    }

    public void SetNetIndexProvider(INetIndexProvider provider)
    {
        netIndexProvider = provider;
    }

    /// <summary>
    /// Text after the first colon in the id wins: an id of "A: X " yields "X". Without a colon, the
    /// logical owner net's signal type is used when it is not empty; otherwise the result is empty.
    /// </summary>
    public string GetSignalType()
    {
        var idString = DM_Id() ?? string.Empty;
        var index = idString.IndexOf(':');

        if (index != -1)
        {
            return idString.Substring(index + 1).Trim();
        }

        if (OwnerNetLogical is not null && OwnerNetLogical.SignalType.Length > 0)
        {
            return OwnerNetLogical.SignalType;
        }

        return string.Empty;
    }

    public override bool DM_IsInferredObject()
    {
        // False whenever Info is not an ObjectInfo.
        isInferred ??= Info is ObjectInfo objectInfo && UDMUtils.IsInferredObject(objectInfo);
        return isInferred.Value;
    }

    public override string DM_LongDescriptorString()
    {
        return ObjectsDescriptorsUtils.GetNetItemDescriptor(DM_Id(), DM_IsInferredObject(), DM_ObjectKindString());
    }

    public override string DM_ShortDescriptorString()
    {
        return DM_Id();
    }

    public override string DM_PrimaryCrossProbeString()
    {
        return DM_Id();
    }

    public override IDocument DM_OwnerDocument()
    {
        return OwnerDocument;
    }

    /// <summary>
    /// Always 0 here; the sheet index comes from the logical owner net instead.
    /// </summary>
    public override int DM_NetIndex_Flat()
    {
        return 0;
    }

    public override int DM_NetIndex_Sheet()
    {
        return OwnerNetLogical?.DM_NetIndex_Sheet() ?? 0;
    }

    public override int DM_NetIndex_SubNet()
    {
        if (netIndexProvider is not null)
        {
            return netIndexProvider.GetIndexFor(GetObjectIdForNetIndex());
        }
        return base.DM_NetIndex_SubNet();
    }

    /// <summary>
    /// Takes the physical owner net's scope when there is one.
    /// </summary>
    public override string GetRuleScope()
    {
        if (OwnerNetPhysical is not null)
        {
            return OwnerNetPhysical.GetRuleScope();
        }

        return base.GetRuleScope();
    }

    public INet? DM_OwnerNetLogical()
    {
        return OwnerNetLogical;
    }

    public virtual INet? DM_OwnerNetPhysical()
    {
        return OwnerNetPhysical;
    }

    /// <summary>
    /// Always null at this level.
    /// </summary>
    public INet? DM_OwnerHarnessNetLogical()
    {
        return null;
    }

    public INet? DM_OwnerHarnessNetPhysical()
    {
        return null;
    }

    /// <summary>
    /// Expects an owner document to be found for this item's schematic and path.
    /// </summary>
    public virtual string DM_ParentID()
    {
        return OwnerDocument!.Schematic.GetFileName();
    }

    public virtual TPinElectrical DM_Electric()
    {
        return TPinElectrical.eElectricPassive;
    }

    /// <summary>
    /// The first call asks the id provider and stores the result, so later calls return the same
    /// string.
    /// </summary>
    public virtual string DM_Id()
    {
        return TextId ??= idProvider!.GetId(Info);
    }

    public virtual string DM_NetName()
    {
        return Info.LocalSignal.FullNameInfo.Name;
    }

    /// <summary>
    /// Null when the global signal's type is Unknown, otherwise the global full name.
    /// </summary>
    public virtual string? DM_FlattenedNetName()
    {
        var signalType = Info.GlobalSignal.GetSignalType();

        if (signalType is SignalType.Unknown)
        {
            return null;
        }

        return Info.GlobalSignal.FullNameInfo.FullName;
    }

    public virtual string DM_PrintableNetName(out bool shouldBeUsed)
    {
        shouldBeUsed = false;
        return string.Empty;
    }

    /// <summary>
    /// Yields a name only for an ObjectInfo under physical compilation. A harness entries path
    /// takes precedence and gives the global name only when it is empty. A bus signal index comes
    /// next and gives it only for a creation index. Otherwise a name is always used: the id built
    /// without the repeat value when a repeat value exists, else the global full name.
    /// </summary>
    protected string DefinePrintableNetName(out bool shouldBeUsed)
    {
        shouldBeUsed = false;
        var result = string.Empty;

        if (Info is not ObjectInfo info || GetCompilationType() is not CompilationType.ePhysical)
        {
            return result;
        }

        var harnessEntriesPath = info.HarnessEntriesPath;
        var wideOrBusSignalNameIndex = info.BusSignalIndex;
        var repeatValue = info.RepeatValue;

        if (harnessEntriesPath is not null)
        {
            if (harnessEntriesPath.IsEmpty())
            {
                shouldBeUsed = true;
                result = info.GlobalSignal.FullNameInfo.FullName;
            }
        }
        else if (wideOrBusSignalNameIndex is not null)
        {
            if (ConnectionSignalUtils.IsWideOrBusSignalCreationIndex(wideOrBusSignalNameIndex.Value))
            {
                shouldBeUsed = true;
                result = info.GlobalSignal.FullNameInfo.FullName;
            }
        }
        else
        {
            shouldBeUsed = true;

            result = repeatValue.HasValue
                ? idProvider!.GetId(CreateObjectInfoWithoutRepeatValue())
                : info.GlobalSignal.FullNameInfo.FullName;
        }

        return result;
    }

    /// <summary>
    /// The rebuilt info carries only id, type, value and hierarchy path, so the id provider makes
    /// an id without the repeat value.
    /// </summary>
    protected virtual ObjectInfo CreateObjectInfoWithoutRepeatValue()
    {
        return new ObjectInfo(Info.Id, Info.Type, Info.Value, Info.HierarchyPath);
    }

    /// <summary>
    /// Shows "?" when no logical owner net is set.
    /// </summary>
    public string DM_NetNumber()
    {
        return OwnerNetLogical?.Index.ToString() ?? '?'.ToString();
    }

    public virtual TPinElectrical DM_Electrical()
    {
        return TPinElectrical.eElectricPassive;
    }

    public virtual string DM_ElectricalString()
    {
        return Consts.cElectricalStrings[TPinElectrical.eElectricPassive];
    }

    public string DM_SignalType()
    {
        return UDMUtils.GetValueToReturn(GetSignalType());
    }

    /// <summary>
    /// Bus queries delegate to the physical owner net; without one they give null, -1, a width of
    /// 1, an undefined kind or false.
    /// </summary>
    public string? DM_BusRange1()
    {
        return OwnerNetPhysical?.DM_BusRange1();
    }

    public string? DM_BusRange2()
    {
        return OwnerNetPhysical?.DM_BusRange2();
    }

    public int DM_BusRangeValue1()
    {
        return OwnerNetPhysical?.DM_BusRangeValue1() ?? -1;
    }

    public int DM_BusRangeValue2()
    {
        return OwnerNetPhysical?.DM_BusRangeValue2() ?? -1;
    }

    public TBusKind DM_BusKind()
    {
        return OwnerNetPhysical?.DM_BusKind() ?? TBusKind.eBusKindUndefined;
    }

    public int DM_BusIndex()
    {
        return OwnerNetPhysical?.DM_BusIndex() ?? -1;
    }

    public int DM_BusWidth()
    {
        return OwnerNetPhysical?.DM_BusWidth() ?? 1;
    }

    public virtual string? DM_BusPrefix()
    {
        return null;
    }

    public bool DM_IsAutoGenerated()
    {
        return false;
    }

    public bool DM_IsBusMember()
    {
        return OwnerNetPhysical?.DM_IsBusMember() ?? false;
    }

    public bool DM_IsBusElement()
    {
        return OwnerNetPhysical?.DM_IsBusElement() ?? false;
    }

    public bool DM_IsBusSection()
    {
        return OwnerNetPhysical?.DM_IsBusSection() ?? false;
    }

    public bool DM_RangeDefinedByValue()
    {
        return OwnerNetPhysical?.DM_RangeDefinedByValue() ?? false;
    }

    public virtual IPart? DM_Part()
    {
        return null;
    }

    public virtual int DM_PartID()
    {
        return 0;
    }

    public virtual byte DM_DisplayMode()
    {
        return 0;
    }

    public virtual string? DM_PinName()
    {
        return null;
    }

    public virtual string? DM_PinNumber()
    {
        return null;
    }

    public virtual string? DM_FullPinName()
    {
        return null;
    }

    public virtual bool DM_IsHidden()
    {
        return false;
    }

    public virtual string? DM_LogicalPartDesignator()
    {
        return null;
    }

    public virtual string? DM_FullLogicalPartDesignator()
    {
        return null;
    }

    public virtual string? DM_PhysicalPartDesignator()
    {
        return null;
    }

    public virtual string? DM_FullPhysicalPartDesignator()
    {
        return null;
    }

    public virtual string? DM_PartUniqueId()
    {
        return null;
    }

    public virtual string? DM_ComponentUniqueId()
    {
        return null;
    }

    public virtual string? DM_PartType()
    {
        return null;
    }

    public virtual string? DM_Footprint()
    {
        return null;
    }

    public virtual string? DM_PinNameNoPartId()
    {
        return null;
    }

    /// <summary>
    /// With the base's null part unique id, the null concatenates as empty text, so the result is
    /// "-" followed by the id.
    /// </summary>
    public string? DM_FullUniqueId()
    {
        return DM_PartUniqueId() + '-' + DM_Id();
    }

    public virtual string? DM_PartSwapId()
    {
        return null;
    }

    public virtual string? DM_PinSwapId()
    {
        return null;
    }

    public virtual ISheetSymbol? DM_SheetSymbol()
    {
        return null;
    }

    public virtual string? DM_ParentSheetSymbolSheetName()
    {
        return null;
    }

    public virtual string? DM_ParentSheetSymbolName()
    {
        return null;
    }

    public virtual INetItem? DM_LinkObject()
    {
        return null;
    }

    public virtual bool DM_IsInferredFromHarness()
    {
        return false;
    }

    public virtual string? DM_PairSwapId()
    {
        return null;
    }

    public virtual string? DM_PartPinSwapId()
    {
        return null;
    }

    public virtual int DM_OwnerPartID()
    {
        return -1;
    }

    public virtual string? DM_PortName()
    {
        return null;
    }

    public virtual string? DM_NetLabelText()
    {
        return null;
    }

    public virtual string? DM_SheetName()
    {
        return null;
    }

    public string? DM_PowerText()
    {
        return null;
    }

    public virtual string? DM_CrossSheetText()
    {
        return null;
    }

    public virtual int DM_PinPackageLength()
    {
        return 0;
    }

    /// <summary>

    /// The schematic object behind the item, when it is a graphical one.

    /// </summary>

    public SCHInterfaces.IGraphicalObject DM_SchObject() => GetSourceObject() as SCHInterfaces.IGraphicalObject;


    /// <summary>
    /// Null when there is no source object.
    /// </summary>
    public string? DM_UniqueIdName()
    {
        return GetSourceObject()?.GetUniqueId();
    }

    public virtual double DM_PinPropagationDelay()
    {
        return 0;
    }

    public virtual bool DM_MatchesPadName(string? padName)
    {
        return false;
    }

    public string DM_DefaultSearchID()
    {
        return "";
    }
}
