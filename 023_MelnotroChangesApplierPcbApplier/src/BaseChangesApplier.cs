/*
 * Applies comparison differences to a destination PCB board through a shared base class for
 * derived appliers. ApplyChanges filters each difference by object kind through
 * IsSupportedObjectKind, binds the target board through InitIfNeeded, and routes added, removed
 * and updated differences to overridable Handle* methods. Derived appliers then use the protected
 * setters to turn a property value's metadata text (or, for some types, its display value) into
 * board units, layers, nets or enums. The setters hand the parsed value to a caller-supplied
 * delegate. Any parse failure is reported through LogWithCallback, which notifies the optional
 * Callback and the optional Logger. DestinationBoard and HasModifications are shared state that
 * lasts across calls for the same board.
 */
using Melnotro.ChangesApplier.Pcb.Helpers;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using Basic;
using Newtonsoft.Json;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ChangesApplier.Pcb.Appliers;

public abstract partial class BaseChangesApplier
{
    /// <summary>
    /// Optional receiver of per-change results; when null, LogWithCallback only writes to the
    /// logger.
    /// </summary>
    public ICMP_ChangesApplierCallback Callback { get; set; }

    public IClient Client { get; }
    public ILogger Logger { get; }

    /// <summary>
    /// Board currently being modified; set by InitIfNeeded and read by helpers such as
    /// SetUnionIndex.
    /// </summary>
    protected IPCB_Board DestinationBoard { get; set; }
    /// <summary>
    /// Set back to false whenever a new board is bound and on Flush.
    /// </summary>
    protected bool HasModifications { get; set; }

    /// <summary>
    /// Nets keyed by their handle string; while it is null, AddNewNet does nothing.
    /// </summary>
    private Dictionary<string, IPCB_Net> netsDict;

    /// <summary>
    /// Try-parse style delegate, needed because Func cannot declare an out parameter; SetLayerValue
    /// uses it for per-layer parsing such as TryParseCoordValue or TryParseThermalReliefString.
    /// </summary>
    protected delegate bool FuncWithOutParam<T1, T2>(T1 a, out T2 b);

    /// <summary>
    /// A client is required and its absence throws; the logger may be null because every logging
    /// helper here uses null-conditional calls.
    /// </summary>
    public BaseChangesApplier(IClient client, ILogger logger = null)
    {
        if (client == null)
            throw new NullReferenceException("Client cannot be null");
        Client = client;
        Logger = logger;
    }

    /// <summary>
    /// Returns true only when a different board is passed, for example on the first call. Passing
    /// the same board again leaves HasModifications untouched and returns false.
    /// </summary>
    public virtual bool InitIfNeeded(IPCB_Board destBoard)
    {
        if (DestinationBoard == destBoard)
            return false;

        HasModifications = false;
        DestinationBoard = destBoard;

        return true;
    }

    /// <summary>
    /// Appliers dispatcher - notice that derived class specific functionality need to go into Handle*() handlers.
    /// To determine whether a header needs to be applied (i.e. whether there are any changes of that kind within the 
    /// changeset), the comparison contract IsSupportedObjectKind() needs to be implemented.
    /// Additionally, the Flush() method can be used for initializing/finalizing work on the local destination board.
    /// </summary>
    /// <param name="destBoard">destination board</param>
    /// <param name="changes">changes for supported object kind</param>
    public virtual void ApplyChanges(IPCB_Board destBoard, ICMP_ObjectDifference changes, object parentObject = null)
    {
        // Differences of unsupported kinds are dropped before the board is bound. Because the base
        // IsSupportedObjectKind returns false, a derived class must override it or nothing is ever
        // applied.
        if (!IsSupportedObjectKind(changes.GetObjectKind()))
            return;

        // The return value is ignored here; derived classes that override InitIfNeeded can use it
        // to reset per-board state.
        InitIfNeeded(destBoard);

        // Change kinds other than Added, Removed and Updated fall through the switch and are
        // ignored without any log entry.
        switch (changes.GetChangesKind())
        {
            case TCMP_ChangesKind.Added:
                HandleAddObject(changes, parentObject);
                break;
            case TCMP_ChangesKind.Removed:
                HandleRemoveObject(changes, parentObject);
                break;
            case TCMP_ChangesKind.Updated:
                HandleUpdateObject(changes, parentObject);
                break;
        }
    }

    /// <summary>
    /// The base implementation does nothing; only overrides in derived appliers perform the actual
    /// addition.
    /// </summary>
    protected virtual void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        // implement the derived appliers here, whether the coremost object kind is supported can be determined 
        // by the comparison contract IsSupportedObjectKind()
    }

    protected virtual void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        // implement the derived appliers here, whether the coremost object kind is supported can be determined 
        // by the comparison contract IsSupportedObjectKind()
    }

    protected virtual void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
    {
        // implement the derived appliers here, whether the coremost object kind is supported can be determined 
        // by the comparison contract IsSupportedObjectKind()
    }

    /// <summary>
    /// Resets HasModifications; overrides should call the base method so that the flag is still
    /// cleared.
    /// </summary>
    public virtual void Flush()
    {
        // to be overriden (if needed) for deferred initialization before and/or finalization after appliers
        HasModifications = false;
    }

    /// <summary>
    /// Default rejects every kind, so ApplyChanges is a no-op until a derived class overrides this.
    /// </summary>
    public virtual bool IsSupportedObjectKind(string objectKind)
    {
        return false;
    }

    public void LogInfo(string message)
    {
        Logger?.Info(message);
    }

    public void LogWarning(string message)
    {
        Logger?.Warn(message);
    }

    public void LogError(string message)
    {
        Logger?.Error(message);
    }

    /// <summary>
    /// The callback is notified first, then the message is logged as a warning on failure or as
    /// info on success. resultCode strings used in this class are "InvalidArgument",
    /// "TargetNotFound" and "NotImplemented".
    /// </summary>
    public void LogWithCallback(ICMP_ObjectDifference change, bool success, string resultCode, string message)
    {
        if (Callback != null)
            Callback.ApplyCallback(change, success, resultCode, message);
        if (!success)
            Logger?.Warn(message);
        else
            Logger?.Info(message);
    }

    /// <summary>
    /// Sorts the list in place. Keys are tried in this order: object-kind priority ascending,
    /// object kind name, apply priority descending, change-kind priority ascending, then the
    /// optional tiebreaker. Example: two changes with equal kind priority and the same kind name
    /// but apply priorities 5 and 2 put the priority-5 change first.
    /// </summary>
    protected void SortChanges(List<ICMP_ObjectDifference> changes, Func<ICMP_ObjectDifference, int> sortOrderWhenEqualFunc = null)
    {
        changes.Sort((ICMP_ObjectDifference c1, ICMP_ObjectDifference c2) =>
        {
            int cmp = CommonHelper.GetObjectKindPriority(c1).CompareTo(CommonHelper.GetObjectKindPriority(c2));

            // When c1 has a null object kind the null-conditional yields null and the comparison
            // counts as equal, so the later keys decide.
            if (cmp == 0)
                cmp = (c1.GetObjectKind()?.CompareTo(c2.GetObjectKind())) ?? 0;

            if (cmp == 0)
            {
                // compare apply priorities (reversed - higher priority first in list)
                cmp = c2.GetApplyPriority().CompareTo(c1.GetApplyPriority());
            }

            if (cmp == 0)
            {
                // compare change kinds
                cmp = CommonHelper.GetChangeKindPriority(c1).CompareTo(CommonHelper.GetChangeKindPriority(c2));
            }

            // The tiebreaker is only consulted when every built-in key compares equal; passing
            // null keeps the order produced by the earlier keys.
            if (cmp == 0 && sortOrderWhenEqualFunc != null)
            {
                // compare by optional sorter
                cmp = sortOrderWhenEqualFunc(c1).CompareTo(sortOrderWhenEqualFunc(c2));
            }

            return cmp;
        });
    }

    /// <summary>
    /// Registers a newly created net so that later handle lookups can find it. A net whose handle
    /// is already present replaces the earlier entry.
    /// </summary>
    protected void AddNewNet(IPCB_Net pcbNet)
    {
        if (netsDict == null)
            return;

        var handle = PcbHandles.GetHandle((IPCB_Primitive)pcbNet, false);
        netsDict[handle] = pcbNet;
    }

    /// <summary>
    /// Layer metadata must be an unsigned integer layer ID. For example, "1" builds a TV7_Layer
    /// with ID 1, while "abc" or a negative number is reported as InvalidArgument and the setter is
    /// not called.
    /// </summary>
    protected bool ChangeLayer(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<TV7_Layer> setCallback = null)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (!uint.TryParse(propValue.GetMetadata(), out uint layerId))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot change layer \"{propValue.GetValue()}\" for \"{changes.GetDisplayText()}\" because the layer ID \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }

        var layer = new TV7_Layer() { ID = layerId };
        setCallback(layer);
        return true;
    }

    /// <summary>
    /// Convenience overload that writes the parsed layer straight onto the primitive.
    /// </summary>
    protected bool ChangeLayer(ICMP_ObjectDifference changes, IPCB_Primitive prim, ICMP_PropertyValue propValue)
    {
        return ChangeLayer(changes, propValue, layerV7 =>
        {
            prim.SetState_V7Layer(layerV7);
        });
    }

    /// <summary>
    /// Empty or null metadata means "no net" and calls the setter with null, returning true.
    /// Otherwise the metadata is treated as a net handle, and an unknown handle is reported as
    /// TargetNotFound.
    /// </summary>
    protected bool ChangeNet(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<IPCB_Net> setCallback)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (string.IsNullOrEmpty(propValue.GetMetadata()))
        { // clear net
            setCallback(null);
            return true;
        }

        var net = FindNetByHandle(propValue.GetMetadata());
        if (net == null)
        {
            LogWithCallback(changes, false, "TargetNotFound", $"Cannot change net \"{propValue.GetValue()}\" for \"{changes.GetDisplayText()}\" because the net was not found");
            return false;
        }

        setCallback(net);
        return true;
    }

    /// <summary>
    /// Detaches the primitive from its current net before assigning the new one, then adds it as a
    /// child of the new net if needed. Skipping the removal could leave the primitive still
    /// registered under the old net.
    /// </summary>
    protected bool ChangeNet(ICMP_ObjectDifference changes, IPCB_Primitive prim, ICMP_PropertyValue propValue)
    {
        return ChangeNet(changes, propValue, net =>
        {
            prim.GetState_Net()?.RemovePCBObject(prim);
            prim.SetState_Net(net);
            if (net != null)
                 CommonHelper.AddChildIfNeeded(net, prim);
        });
    }

    protected bool ChangeUniqueId(ICMP_ObjectDifference changes, IPCB_Primitive prim, ICMP_PropertyValue propValue)
    {
        // An empty value is rejected silently, without a callback. SetBaseProperties ignores the
        // result either way, so a UniqueId change never counts as a modification.
        if (string.IsNullOrEmpty(propValue.GetValue()))
            return false;
        prim.SetState_UniqueID(propValue.GetValue());
        return true;
    }

    /// <summary>
    /// The index is parsed from metadata or, as a fallback, from the display value. A negative
    /// index returns false without any log or callback entry, while a parse failure is logged by
    /// SetIntValue.
    /// </summary>
    protected bool SetUnionIndex(ICMP_ObjectDifference changes, IPCB_Primitive prim, ICMP_PropertyValue propValue)
    {
        int newIndex = 0;
        if (!SetIntValue(changes, propValue, value => newIndex = value) || newIndex < 0)
            return false;

        // Uses DestinationBoard, so ApplyChanges or InitIfNeeded must have bound a board before
        // this runs.
        EdpHelper.GetUnionManager(DestinationBoard).DirectAddPrimitiveToUnion(newIndex, prim);
        return true;
    }

    /// <summary>
    /// Setting solder mask expansion is done via a variety of interfaces because the 
    /// internal implementation is in a state of flux.  For example, SetState_SolderMaskExpansion() 
    /// for pads will not invalidate/refresh rendering until the next spatial query. 
    /// </summary>
    protected void SetSolderMaskExpansion(IPCB_Primitive prim, int value)
    {
        (prim as IPCB_Primitive2).SetState_SolderMaskExpansion(value);
        // Stack objects also keep the expansion in a cached copy. The cache is read, updated,
        // written back and invalidated so that rendering picks up the new value.
        if (prim is IPCB_StackObject stack)
        {
            var cache = stack.GetState_Cache();
            cache.SolderMaskExpansion = value;
            stack.SetState_Cache(cache);
            stack.InvalidateCache();
        }
    }

    private void SetPasteMaskExpansion(IPCB_Primitive prim, int value)
    {
        (prim as IPCB_Primitive2).SetState_PasteMaskExpansion(value);
        // Only a positive expansion forces the paste mask on; zero or a negative value leaves the
        // enabled flag as it was.
        if (value > 0)
            (prim as IPCB_Primitive2).SetState_PasteMaskEnabled(true);

        if (prim is IPCB_StackObject stack)
        {
            var cache = stack.GetState_Cache();
            cache.PasteMaskExpansion = value;
            stack.SetState_Cache(cache);
            stack.InvalidateCache();
        }
    }

    /// <summary>
    /// Metadata holds a location in mils, which is parsed by CommonHelper.ParseLocationString and
    /// converted to board coordinates with MathHelper.MilToCoord before the setter gets the integer
    /// x and y.
    /// </summary>
    protected bool SetLocation(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<int, int> setCallback)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (!CommonHelper.ParseLocationString(propValue.GetMetadata(), out double xMil, out double yMil))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot change location of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }

        int x = MathHelper.MilToCoord(xMil);
        int y = MathHelper.MilToCoord(yMil);

        setCallback(x, y);
        return true;
    }

    /// <summary>
    /// Metadata holds an angle in radians. It is converted to degrees and rounded to 5 decimals, so
    /// π/2 (about 1.5707963) becomes 90. Only the metadata is parsed, never the display value.
    /// </summary>
    protected bool SetRotation(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<double> setCallback)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (!MathHelper.TryConvertToDouble(propValue.GetMetadata(), out double rad))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot change rotation of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }

        double rotation = Math.Round(MathHelper.ToDegrees(rad), 5);
        setCallback(rotation);
        return true;
    }

    /// <summary>
    /// Parameters are looked up by paramName, then by paramDefaultName when that is given and the
    /// first lookup fails. If both lookups fail, a new parameter named paramName is created and
    /// flagged with an "IsImported" attribute.
    /// </summary>
    protected bool ChangeParameter(ICMP_ObjectDifference changes, IPCB_Component comp, string paramName, string paramValue, string paramDefaultName = null)
    {
        // Components that do not expose IPCB_Component3 or component info are reported as
        // NotImplemented and left unchanged.
        var compInfo = (comp as IPCB_Component3)?.GetPCBComponentInfo();
        if (compInfo == null)
        {
            LogWithCallback(changes, false, "NotImplemented", $"Cannot change parameter \"{paramName}\" of \"{changes.GetDisplayText()}\", operation not supported");
            return false;
        }

        var iPl = compInfo.GetUserParameters();
        var iP = iPl.FindByName(paramName);
        if (iP == null && !string.IsNullOrEmpty(paramDefaultName))
            iP = iPl.FindByName(paramDefaultName);

        if (iP == null)
        {
            // add the parameter
            iP = EdpHelper.GetParametersFactory(Client).CreateParameter(paramName, null, true);
            iP.GetAttributes().SetAttribute("IsImported", "True");
            iPl.Add(iP);
        }

        iP.SetValue(paramValue);
        // The edited parameter list is written back to the component info; updating the parameter
        // object alone is not treated as enough here.
        compInfo.SetUserParameters(iPl);
        return true;
    }

    /// <summary>
    /// Returns false without logging when no parameter of that name exists; the list is only
    /// written back after a successful removal.
    /// </summary>
    protected bool RemoveParameter(ICMP_ObjectDifference changes, IPCB_Component comp, string paramName)
    {
        var compInfo = (comp as IPCB_Component3)?.GetPCBComponentInfo();
        if (compInfo == null)
        {
            LogWithCallback(changes, false, "NotImplemented", $"Cannot change parameter \"{paramName}\" of \"{changes.GetDisplayText()}\", operation not supported");
            return false;
        }

        var iPl = compInfo.GetUserParameters();
        if (iPl.TryRemoveByName(paramName))
        {
            compInfo.SetUserParameters(iPl);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Applies generic primitive properties by name and returns true if at least one of them was
    /// counted as changed. An empty sequence returns false at once, and unrecognised names are
    /// skipped.
    /// </summary>
    protected bool SetBaseProperties(ICMP_ObjectDifference changes, IPCB_Primitive prim, IEnumerable<ICMP_PropertyValue> propertyValues)
    {
        if (!propertyValues.Any())
            return false;

        // The listed names are moved behind all other properties. As a result, the solder and
        // paste expansion values are set before their Mode properties, and the general IsKeepOut
        // flag before the per-object keepout flags.
        var orderedPropVal = CommonHelper.PutPropertiesAtEnd(propertyValues,
                            "Expansion.SolderMask.Mode",
                            "Expansion.PasteMask.Mode",
                            "IsKeepOutForTrack",
                            "IsKeepOutForCopper",
                            "IsKeepOutForVia",
                            "IsKeepOutForSMDPad",
                            "IsKeepOutForTHPad");

        int numChanged = 0;

        foreach (var propValue in orderedPropVal)
        {
            var name = propValue.GetName();
            switch (name)
            {
                case "Net":
                    {
                        if (ChangeNet(changes, prim, propValue))
                            numChanged++;
                    }
                    break;
                case "Layer":
                    {
                        if (ChangeLayer(changes, prim, propValue))
                            numChanged++;
                    }
                    break;
                case "UniqueId":
                    {
                        // The result is not counted toward numChanged, so a UniqueId-only change
                        // makes this method return false.
                        ChangeUniqueId(changes, prim, propValue);
                    }
                    break;
                case "UnionIndex":
                    {
                        if (SetUnionIndex(changes, prim, propValue))
                            numChanged++;
                    }
                    break;
                case "Expansion.SolderMask.Mode":
                    {
                        if (SetEnumValue<TMaskExpansionMode>(changes, propValue, 
                            value => { (prim as IPCB_Primitive2).SetState_SolderMaskExpansionMode(value); }))
                            numChanged++;
                    }
                    break;
                case "Expansion.SolderMask":
                    {
                        if (SetCoordValue(changes, propValue, value => { SetSolderMaskExpansion(prim, value); }))
                            numChanged++;
                    }
                    break;
                case "Expansion.PasteMask.Mode":
                    {
                        if (SetEnumValue<TMaskExpansionMode>(changes, propValue,
                            value => { (prim as IPCB_Primitive2).SetState_PasteMaskExpansionMode(value); }))
                            numChanged++;
                    }
                    break;
                case "Expansion.PasteMask":
                    {
                        if (SetCoordValue(changes, propValue, value => { SetPasteMaskExpansion(prim, value); }))
                            numChanged++;
                    }
                    break;
                // Each keepout flag is handled on its own; a failure in one is logged and the loop
                // carries on with the remaining properties.
                case "IsKeepOut":
                    {
                        if (SetBoolValue(changes, propValue, value => { prim.SetState_IsKeepout(value); }))
                            numChanged++;
                    }
                    break;
                case "IsKeepOutForTrack":
                    {
                        if (SetBoolValue(changes, propValue, value => { (prim as IPCB_KeepoutRestrictions).SetState_IsKeepoutForTrack(value); }))
                            numChanged++;
                    }
                    break;
                case "IsKeepOutForCopper":
                    {
                        if (SetBoolValue(changes, propValue, value => { (prim as IPCB_KeepoutRestrictions).SetState_IsKeepoutForCopper(value); }))
                            numChanged++;
                    }
                    break;
                case "IsKeepOutForVia":
                    {
                        if (SetBoolValue(changes, propValue, value => { (prim as IPCB_KeepoutRestrictions).SetState_IsKeepoutForVia(value); }))
                            numChanged++;
                    }
                    break;
                case "IsKeepOutForSMDPad":
                    {
                        if (SetBoolValue(changes, propValue, value => { (prim as IPCB_KeepoutRestrictions).SetState_IsKeepoutForSMDPad(value); }))
                            numChanged++;
                    }
                    break;
                case "IsKeepOutForTHPad":
                    {
                        if (SetBoolValue(changes, propValue, value => { (prim as IPCB_KeepoutRestrictions).SetState_IsKeepoutForTHPad(value); }))
                            numChanged++;
                    }
                    break;
                case "IsTearDrop":
                    {
                        if (SetBoolValue(changes, propValue, value => { prim.SetState_TearDrop(value); }))
                            numChanged++;
                    }
                    break;
                default:
                    break;
            }
        }

        return numChanged > 0;
    }

    /// <summary>
    /// Metadata is tried first and the display value is the fallback. For example, metadata "" with
    /// value "True" still yields true, and only when both fail is the change reported.
    /// </summary>
    protected bool SetBoolValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<bool> setCallback)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (!bool.TryParse(propValue.GetMetadata(), out bool value) && !bool.TryParse(propValue.GetValue(), out value))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetValue()}\" is invalid");
            return false;
        }

        setCallback(value);
        return true;
    }

    /// <summary>
    /// Same two-step parse as SetBoolValue, but for int; a value such as "3.5" fails both parses.
    /// </summary>
    protected bool SetIntValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<int> setCallback)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (!int.TryParse(propValue.GetMetadata(), out int value) && !int.TryParse(propValue.GetValue(), out value))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }

        setCallback(value);
        return true;
    }

    /// <summary>
    /// Unsigned variant: negative text such as "-1" fails both parses and is reported as
    /// InvalidArgument.
    /// </summary>
    protected bool SetUIntValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<uint> setCallback)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (!uint.TryParse(propValue.GetMetadata(), out uint value) && !uint.TryParse(propValue.GetValue(), out value))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }

        setCallback(value);
        return true;
    }

    /// <summary>
    /// Parsing goes through MathHelper.TryConvertToDouble for both the metadata and the fallback
    /// display value.
    /// </summary>
    protected bool SetDoubleValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<double> setCallback)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (!MathHelper.TryConvertToDouble(propValue.GetMetadata(), out double value) && !MathHelper.TryConvertToDouble(propValue.GetValue(), out value))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }

        setCallback(value);
        return true;
    }

    /// <summary>
    /// Parses a mil value and converts it to integer board coordinates. On failure the out value is
    /// 0 and the result is false.
    /// </summary>
    public bool TryParseCoordValue(string s, out int value)
    {
        if (!MathHelper.TryConvertToDouble(s, out double milValue))
        {
            value = 0;
            return false;
        }

        value = MathHelper.MilToCoord(milValue);
        return true;
    }

    /// <summary>
    /// Unlike the int and bool setters, only the metadata is parsed here, with no fallback to the
    /// display value.
    /// </summary>
    protected bool SetCoordValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<int> setCallback)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (!TryParseCoordValue(propValue.GetMetadata(), out int value))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }

        setCallback(value);
        return true;
    }

    protected bool SetGuidValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<Guid> setCallback)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (!Guid.TryParse(propValue.GetMetadata(), out Guid value) && !Guid.TryParse(propValue.GetValue(), out value))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetValue()}\" is invalid");
            return false;
        }

        setCallback(value);
        return true;
    }

    /// <summary>
    /// Anything that is not at least 4 characters long and starting with "[{" is treated as a
    /// single value for layer ID 0. For example, "12.5" becomes one entry (0, "12.5"), and null
    /// becomes one entry with a null value. Text starting with "[{" must deserialize as a JSON list
    /// of layer/value pairs or the method fails.
    /// </summary>
    private bool SplitLayerValues(string s, out List<LayerAndValue> layerValueList)
    {
        if (!(s?.Length >= 4) || s[0] != '[' || s[1] != '{')
        {
            layerValueList = new List<LayerAndValue>();
            layerValueList.Add(new LayerAndValue(0, s));
            return true;
        }
        else
        {
            return TeldeZa.Helpers.CommonHelper.TryParseJson(s, out layerValueList);
        }
    }

    /// <summary>
    /// Parses every layer entry before applying it and stops at the first bad value. Entries that
    /// came earlier in the list have already been passed to the setter by then, so a failure can
    /// leave a partial update.
    /// </summary>
    protected bool SetLayerValue<T>(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, FuncWithOutParam<string, T> tryParseValueFunc, Action<TV7_Layer, T> setCallback)
    {
        if (tryParseValueFunc == null || setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (!SplitLayerValues(propValue.GetMetadata(), out List<LayerAndValue> layerValueList))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }

        foreach (var layerValue in layerValueList)
        {
            if (!tryParseValueFunc(layerValue.Value, out T value))
            {
                LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{layerValue.Value}\" is invalid");
                return false;
            }
            // The layer is identified only by its ID; ID 0 comes from plain non-JSON metadata and,
            // in SetThermalRelief, means the whole stack.
            var layer = new TV7_Layer() { ID = layerValue.LayerId };
            setCallback(layer, value);
        }

        return true;
    }

    protected bool SetLayerCoordValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<TV7_Layer, int> setCallback)
    {
        return SetLayerValue<int>(changes, propValue, TryParseCoordValue, setCallback);
    }

    protected bool SetLayerIntValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<TV7_Layer, int> setCallback)
    {
        return SetLayerValue<int>(changes, propValue, (string s, out int value) => { return int.TryParse(s, out value); }, setCallback);
    }

    protected bool SetLayerEnumValue<TEnum>(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<TV7_Layer, TEnum> setCallback)
        where TEnum : struct
    {
        // Enum names are parsed case-sensitively by Enum.TryParse; numeric strings are also
        // accepted by that method.
        return SetLayerValue<TEnum>(changes, propValue, (string s, out TEnum value) => { return Enum.TryParse(s, out value); }, setCallback);
    }

    /// <summary>
    /// Empty metadata means "no tolerance" and sets int.MaxValue; otherwise the value is a mil
    /// figure converted to coordinates.
    /// </summary>
    protected bool SetToleranceValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<int> setCallback)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");
        if (string.IsNullOrEmpty(propValue.GetMetadata()))
        {
            setCallback(int.MaxValue);
            return true;
        }

        if (!TryParseCoordValue(propValue.GetMetadata(), out int value))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }

        setCallback(value);
        return true;
    }

    /// <summary>
    /// Same radians-to-degrees conversion as SetRotation, rounded to 5 decimals, but the failure
    /// message names the property instead.
    /// </summary>
    protected bool SetAngleValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<double> setCallback)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (!MathHelper.TryConvertToDouble(propValue.GetMetadata(), out double radians))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }

        double rotation = Math.Round(MathHelper.ToDegrees(radians), 5);
        setCallback(rotation);
        return true;
    }

    /// <summary>
    /// The input is an area in square mils. The side length (its square root) is converted with
    /// MilToCoord and then squared, so the linear conversion is applied twice. For example, 100
    /// gives a 10-mil side, and the result is the square of MilToCoord(10). A negative input gives
    /// NaN from Math.Sqrt before the conversion.
    /// </summary>
    private bool TryParseAreaValue(string s, out double value)
    {
        if (!MathHelper.TryConvertToDouble(s, out double dbl))
        {
            value = 0;
            return false;
        }

        double s2 = MathHelper.MilToCoord(Math.Sqrt(dbl));
        value = s2 * s2;
        return true;
    }

    protected bool SetAreaValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<double> setCallback)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (!TryParseAreaValue(propValue.GetMetadata(), out double value))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }

        setCallback(value);
        return true;
    }

    /// <summary>
    /// Metadata holds two corners in mils; each of the four coordinates is converted separately
    /// with MilToCoord.
    /// </summary>
    protected bool SetRectValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<TCoordRect> setCallback)
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        if (!CommonHelper.ParseRectString(propValue.GetMetadata(), out double x1, out double y1, out double x2, out double y2))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }
        var value = new TCoordRect()
        {
            x1 = MathHelper.MilToCoord(x1),
            y1 = MathHelper.MilToCoord(y1),
            x2 = MathHelper.MilToCoord(x2),
            y2 = MathHelper.MilToCoord(y2)
        };
        setCallback(value);
        return true;
    }

    protected bool SetEnumValue<TEnum>(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<TEnum> setCallback)
        where TEnum : struct
    {
        if (setCallback == null)
            throw new ArgumentNullException("Callback not assigned");

        // Only the metadata is parsed; an empty or unknown name is reported as InvalidArgument.
        if (!Enum.TryParse<TEnum>(propValue.GetMetadata(), out TEnum value))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }

        setCallback(value);
        return true;
    }

    /// <summary>
    /// Quiet variant for callers that handle failure themselves: nothing is logged and the default
    /// enum value is returned on failure.
    /// </summary>
    protected bool GetEnumValue<TEnum>(ICMP_PropertyValue propValue, out TEnum enumValue)
        where TEnum : struct
    {
        if (Enum.TryParse<TEnum>(propValue.GetMetadata(), out enumValue))
            return true;
        enumValue = default;
        return false;
    }

    /// <summary>
    /// Empty text means the thermal relief is inherited from the pad properties. Otherwise the JSON
    /// is read as PcbThermalReliefData and converted with ToPcb, and malformed JSON makes the whole
    /// layer entry fail.
    /// </summary>
    private bool TryParseThermalReliefString(string s, out TPadViaThermalReliefData value)
    {
        value = new TPadViaThermalReliefData();
        if (string.IsNullOrEmpty(s))
        {
            value.DefinedType = TThermalReliefDefinedType.InheritedFromPadProperties;
            return true;
        }

        if (!TeldeZa.Helpers.CommonHelper.TryParseJson(s, out PcbThermalReliefData data))
            return false;
        value = data.ToPcb();
        return true;
    }

    protected bool SetLayerThermalReliefValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<TV7_Layer, TPadViaThermalReliefData> setCallback)
    {
        return SetLayerValue<TPadViaThermalReliefData>(changes, propValue, TryParseThermalReliefString, setCallback);
    }

    /// <summary>
    /// Layer ID 0 stands for the full stack, and the method chooses the layers to write from the
    /// via's mode.
    /// </summary>
    protected void SetThermalRelief(IPCB_Via via, TV7_Layer layerV7, TPadViaThermalReliefData thermalReliefData)
    {
        var viaTr = via as IPCB_PolygonThermalRelief;
        if (layerV7.ID == 0)
        {
            // full stack
            if (via.GetState_Mode() == TPadMode.ePadMode_LocalStack)
            {
                // In local-stack mode only the top, first mid and bottom layers are written, each
                // with the same data.
                viaTr.SetProperty_ThermalReliefData(EdpHelper.ToV7_Layer(TV6_Layer.eV6_TopLayer), thermalReliefData);
                viaTr.SetProperty_ThermalReliefData(EdpHelper.ToV7_Layer(TV6_Layer.eV6_MidLayer1), thermalReliefData);
                viaTr.SetProperty_ThermalReliefData(EdpHelper.ToV7_Layer(TV6_Layer.eV6_BottomLayer), thermalReliefData);
            }
            else
            {
                // For other modes every signal layer visited by EdpHelper.IterateSignalLayers
                // receives the same data.
                EdpHelper.IterateSignalLayers((layer) =>
                {
                    viaTr.SetProperty_ThermalReliefData(layer, thermalReliefData);
                });
            }
        }
        else
        {
            // A specific layer ID writes the relief data for that one layer only.
            viaTr.SetProperty_ThermalReliefData(layerV7, thermalReliefData);
        }
    }
}
