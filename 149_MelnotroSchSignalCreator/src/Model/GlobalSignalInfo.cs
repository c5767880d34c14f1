/*
 * A signal with global range that collects the local signals it joins. For the electronics system
 * design interface it exposes its pins, its objects, the distinct file paths of the schematics
 * those local signals live on, and the interface and signal names it was created with.
 */
using System.Collections.Generic; 
using System.Diagnostics; 
using System.Linq; 
using Melnotro.Sch.Base.Utils; 
using Melnotro.Sch.Data.Engine;

namespace Melnotro.Sch.SignalCreator.Model;

[DebuggerDisplay("{FullNameInfo.FullName}")]
public sealed class GlobalSignalInfo : SignalInfo, IElectronicsSystemDesignSignalImplementation
{
    public IReadOnlyList<LocalSignalInfo> LocalSignals => localSignals;

    public string EsdInterfaceName { get; }

    public string EsdSignalName { get; }

    public IEnumerable<PinInfo> Pins => GetAllPins().AsReadOnlyList();

    IEnumerable<ObjectInfo> IElectronicsSystemDesignSignalImplementation.Objects => Objects.AsReadOnlyList();

    /// <summary>
    /// Yields one path per schematic, however many local signals that schematic holds.
    /// </summary>
    public IEnumerable<string> SchematicsFilePaths => LocalSignals.Select(localSignal => localSignal.SchematicData.GetFilePath()).Distinct();

    private readonly List<LocalSignalInfo> localSignals = new();

    /// <summary>
    /// Uses a plain SignalContext and empty interface and signal names.
    /// </summary>
    public GlobalSignalInfo(Layer3Id id, SignalFullNameInfo fullNameInfo)
        : this(id, fullNameInfo, new SignalContext(), string.Empty, string.Empty)
    { }

    public GlobalSignalInfo(Layer3Id id, SignalFullNameInfo fullNameInfo, SignalContext context, string esdInterfaceName, string esdSignalName)
        : base(id, fullNameInfo, context)
    {
        EsdInterfaceName = esdInterfaceName;
        EsdSignalName = esdSignalName;
    }

    public override SignalRange GetRange()
    {
        return SignalRange.eGlobal;
    }

    public void AddLocalSignal(LocalSignalInfo newLocalSignal)
    {
        localSignals.Add(newLocalSignal);
    }

    /// <summary>
    /// Appends local signals without any duplicate check.
    /// </summary>
    public void AddLocalSignals(IEnumerable<LocalSignalInfo> newLocalSignals)
    {
        localSignals.AddRange(newLocalSignals);
    }
}
