/*
 * Holds the result of compiling a schematic project: parts grouped by physical designator, pin
 * occurrences, signals by id and by full name, wide, bus and harness signals, and lazily generated
 * cross-nets (xnets). Compiler code fills it through AddPart, AddSignal, AddOrUpdateSignal and the
 * Add*Signal methods; AddPart and AddSignal serialize through syncObj. Every added signal is also
 * passed to the occurrence collector; AddSignal additionally feeds the pin-occurrence and
 * differential-pair collectors. Post-processing steps then sort, analyze differential pairs, swap
 * ESD signal mappings for xnets and assign stable ids. For electronics system design (ESD)
 * implementation compilations it also indexes parts by key component id and signals by ESD
 * interface and signal name.
 */
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Compiler;
using Melnotro.Sch.Compilation.Compiler.Settings;
using Melnotro.Sch.Compilation.Model.ElectronicsSystemDesign;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.ModelUtils;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Compilation.Model
{
    public class CompiledData : ICompiledData
    {
        /// <summary>
        /// Keyed case-insensitively by physical designator; each list holds plain PartInfo entries
        /// or MultiPartInfo entries that group the occurrences sharing one slot.
        /// </summary>
        private readonly Dictionary<string, List<IPartInfo>> parts = new Dictionary<string, List<IPartInfo>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Built once, on first access, from parts, so it only reflects parts added before
        /// GetPartIdToOccurrences is first called.
        /// </summary>
        private readonly Lazy<Dictionary<Layer2Id, List<IPartInfo>>> partIdToOccurrences;
        /// <summary>
        /// Every pin occurrence of every added part, grouped by the pin's Layer2 id, so one
        /// schematic pin placed in several hierarchy paths yields several entries.
        /// </summary>
        private readonly Dictionary<Layer2Id, List<PinInfo>> pinIdToOccurrences = new Dictionary<Layer2Id, List<PinInfo>>();
        /// <summary>
        /// Signals grouped by full name, case-insensitively; one name may hold several SignalInfo
        /// objects, while signals indexes the same objects by their unique id.
        /// </summary>
        private readonly Dictionary<string, List<SignalInfo>> signalsMap = new Dictionary<string, List<SignalInfo>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<Layer3Id, SignalInfo> signals = new Dictionary<Layer3Id, SignalInfo>();
        private readonly List<SignalInfo> wideSignals = new List<SignalInfo>();
        private readonly List<SignalInfo> busSignals = new List<SignalInfo>();
        private readonly List<SignalInfo> harnessSignals = new List<SignalInfo>();
        private readonly Dictionary<Layer3Id, XNetInfo> xNets = new Dictionary<Layer3Id, XNetInfo>();
        /// <summary>
        /// Cache from signal id to its xnet; a null value marks a global signal for which
        /// generation already failed.
        /// </summary>
        private readonly Dictionary<Layer3Id, XNetInfo> signalIdToXNet = new Dictionary<Layer3Id, XNetInfo>();
        /// <summary>
        /// Outer key is the ESD interface name, inner multimap key the ESD signal name; values
        /// start as GlobalSignalInfo and may later be replaced by XNetInfo.
        /// </summary>
        private readonly Dictionary<string, MultiMapFast<string, IElectronicsSystemDesignSignalImplementation>> esdInterfaceAndSignalNamesToImplementations
            = new Dictionary<string, MultiMapFast<string, IElectronicsSystemDesignSignalImplementation>>(StringComparer.OrdinalIgnoreCase);
        private readonly MultiMapFast<string, IPartInfo> esdKeyComponentIdToImplementations
            = new MultiMapFast<string, IPartInfo>(StringComparer.OrdinalIgnoreCase);
        private readonly ObjectsOccurrencesCollector objectsOccurrencesCollector;
        private readonly PinsOccurrencesCollector pinsOccurrencesCollector;
        private readonly DifferentialPairInfosCollector differentialPairInfosCollector;
        /// <summary>
        /// Guards the collections mutated by AddPart and AddSignal.
        /// </summary>
        private readonly object syncObj = new object();

        public int Version { get; set; }

        public Core.Design.ProjectData Project { get; }
        public ProjectStructure ProjectStructure { get; }
        public ProjectHierarchies Hierarchies { get; }
        public ProjectOptions ProjectOptions { get; }
        public IReadOnlyList<Core.Design.ProjectVariant> ProjectVariants { get; }
        public Annotations Annotations { get; }
        public IConstraintsData ConstraintsData { get; }
        public ProjectStructuresDifferences ProjectStructuresDiffs { get; }
        public IOriginalProjectProvider OrigProjectProvider { get; }
        public IConstraintsDataEditor ConstraintsDataEditor { get; }
        public ICompilationSettings CompilationSettings { get; }
        public DifferentialPairNameResolver DifferentialPairNameResolver { get; }
        public ElectronicsSystemDesignCompiledData EsdCompiledData { get; }
        public CompilationType CompilationType { get; }
        public RT_Workspace.TFlattenMode HierarchyMode { get; }

        /// <summary>
        /// ProjectStructuresDiffs is the only argument allowed to be null; all other null arguments
        /// throw ArgumentNullException before any derived object is built.
        /// </summary>
        public CompiledData(
            Core.Design.ProjectData project, ProjectStructure projectStructure, ProjectHierarchies hierarchies, ProjectOptions projectOptions, IReadOnlyList<Core.Design.ProjectVariant> projectVariants,
            Annotations annotations, IConstraintsData constraintsData, ProjectStructuresDifferences projectStructuresDiffs,
            IOriginalProjectProvider origProjectProvider, IConstraintsDataEditor constraintsDataEditor,
            ICompilationSettings compilationSettings)
        {
            Project = project ?? throw new ArgumentNullException(nameof(project));
            ProjectStructure = projectStructure ?? throw new ArgumentNullException(nameof(projectStructure));
            Hierarchies = hierarchies ?? throw new ArgumentNullException(nameof(hierarchies));
            ProjectOptions = projectOptions ?? throw new ArgumentNullException(nameof(projectOptions));
            ProjectVariants = projectVariants ?? throw new ArgumentNullException(nameof(projectVariants));
            Annotations = annotations ?? throw new ArgumentNullException(nameof(annotations));
            ConstraintsData = constraintsData ?? throw new ArgumentNullException(nameof(constraintsData));
            ProjectStructuresDiffs = projectStructuresDiffs;
            OrigProjectProvider = origProjectProvider ?? throw new ArgumentNullException(nameof(origProjectProvider));
            ConstraintsDataEditor = constraintsDataEditor ?? throw new ArgumentNullException(nameof(constraintsDataEditor));
            CompilationSettings = compilationSettings ?? throw new ArgumentNullException(nameof(compilationSettings));
            // The same resolver instance is shared with differentialPairInfosCollector below, so
            // name resolution is consistent between both.
            DifferentialPairNameResolver = new DifferentialPairNameResolver(projectOptions.DiffPairSuffixes);
            EsdCompiledData = new ElectronicsSystemDesignCompiledData(project.ElectronicsSystemDesignDocument);
            // Passing the method rather than its result defers grouping until all parts have been
            // added.
            partIdToOccurrences = new Lazy<Dictionary<Layer2Id, List<IPartInfo>>>(CollectPartIdToOccurrences);
            objectsOccurrencesCollector = new ObjectsOccurrencesCollector(project.Schematics);
            pinsOccurrencesCollector = new PinsOccurrencesCollector();
            differentialPairInfosCollector = new DifferentialPairInfosCollector(DifferentialPairNameResolver);
            CompilationType = CompilationTypeUtils.GetCompilationType(project);
            HierarchyMode = projectStructure.HierarchyMode;
        }

        /// <summary>
        /// Regroups every entry of parts by the underlying Part.Id; for example two occurrences of
        /// one part under different hierarchy paths end up in one list. A MultiPartInfo entry is
        /// grouped by its own Part.
        /// </summary>
        private Dictionary<Layer2Id, List<IPartInfo>> CollectPartIdToOccurrences()
        {
            var result = new Dictionary<Layer2Id, List<IPartInfo>>();
            foreach (var part in parts.Values)
            {
                foreach (var partInfo in part)
                {
                    if (!result.TryGetValue(partInfo.Part.Id, out var list))
                        result.Add(partInfo.Part.Id, list = new List<IPartInfo>());
                    list.Add(partInfo);
                }
            }
            return result;
        }

        public IReadOnlyDictionary<string, List<IPartInfo>> GetParts()
        {
            return parts;
        }

        public IReadOnlyDictionary<Layer2Id, List<IPartInfo>> GetPartIdToOccurrences()
        {
            return partIdToOccurrences.Value;
        }

        public IReadOnlyDictionary<Layer2Id, List<PinInfo>> GetPinIdToOccurrences()
        {
            return pinIdToOccurrences;
        }

        public ObjectsOccurrencesCollector GetObjectsOccurrencesCollector()
        {
            return objectsOccurrencesCollector;
        }

        public DifferentialPairInfosCollector GetDifferentialPairInfosCollector()
        {
            return differentialPairInfosCollector;
        }

        /// <summary>
        /// Returns null when the id is unknown instead of throwing.
        /// </summary>
        public SignalInfo GetSignal(Layer3Id signalId)
        {
            signals.TryGetValue(signalId, out var signal);
            return signal;
        }

        /// <summary>
        /// Returns the live value collection, so it reflects signals added afterwards and must not
        /// be enumerated while AddSignal runs.
        /// </summary>
        public Dictionary<Layer3Id, SignalInfo>.ValueCollection GetSignals()
        {
            return signals.Values;
        }

        public IReadOnlyList<SignalInfo> GetWideSignals()
        {
            return wideSignals;
        }

        public IReadOnlyList<SignalInfo> GetBusSignals()
        {
            return busSignals;
        }

        public IReadOnlyList<SignalInfo> GetHarnessSignals()
        {
            return harnessSignals;
        }

        /// <summary>
        /// Returns a snapshot copy of the names; later additions do not appear in it.
        /// </summary>
        public List<string> GetSignalsFullNames()
        {
            return signalsMap.Keys.ToList();
        }

        public IReadOnlyDictionary<string, List<SignalInfo>> GetSignalsMap()
        {
            return signalsMap;
        }

        /// <summary>
        /// Produces one read-only pin list per signal sharing the full name; an unknown name gives
        /// an empty list rather than null.
        /// </summary>
        public List<IReadOnlyList<PinInfo>> GetSignalPins(string fullName)
        {
            List<IReadOnlyList<PinInfo>> pinsList = new List<IReadOnlyList<PinInfo>>();
            if (signalsMap.TryGetValue(fullName, out List<SignalInfo> signals))
            {
                foreach (var signal in signals)
                {
                    pinsList.Add(signal.GetAllPins().AsReadOnlyList());
                }
            }

            return pinsList;
        }

        /// <summary>
        /// Dispatches to the collector matching the occurrence's runtime type, testing ObjectInfo
        /// first; any other type yields null.
        /// </summary>
        public BaseObjectInfo GetCollectedOccurrenceThatMatches(BaseObjectInfo occurrence)
        {
            if (occurrence is ObjectInfo objectInfo)
                return objectsOccurrencesCollector.GetCollectedObjectOccurrenceThatMatches(objectInfo);
            if (occurrence is PinInfo pinInfo)
                return pinsOccurrencesCollector.GetCollectedPinOccurrenceThatMatches(pinInfo);
            return null;
        }

        public XNetInfo GetXNet(Layer3Id xNetId)
        {
            xNets.TryGetValue(xNetId, out var xNet);
            return xNet;
        }

        public Dictionary<Layer3Id, XNetInfo>.ValueCollection GetXNets()
        {
            return xNets.Values;
        }

        /// <summary>
        /// Returns false for ids not in signals, for signals that are not GlobalSignalInfo (not
        /// cached) and for global signals whose generation failed (cached as null). On success the
        /// new xnet is registered under every member signal, so later calls for any of them hit the
        /// cache without regenerating.
        /// </summary>
        public bool TryGetOrCreateXNetBySignalId(Layer3Id signalId, out XNetInfo xNet)
        {
            if (!signalIdToXNet.TryGetValue(signalId, out xNet) && signals.TryGetValue(signalId, out var signal))
            {
                if (signal is GlobalSignalInfo globalSignal)
                {
                    if (XNetsGenerator.TryGenerate(globalSignal, ProjectOptions.XNetsGenOptions, out xNet))
                    {
                        xNets[xNet.Id] = xNet;
                        // The explicit GlobalSignalInfo cast throws InvalidCastException if an
                        // xnet ever contains another signal type.
                        foreach (GlobalSignalInfo s in xNet.Signals)
                        {
                            signalIdToXNet[s.Id] = xNet;
                        }
                    }
                    else
                    {
                        signalIdToXNet[signalId] = null; // null is cached here to avoid trying to create xnets for bad signals again and again.
                    }
                }
            }
            return xNet != null;
        }

        /// <summary>
        /// Both lookups are case-insensitive; a missing interface or signal name yields an empty
        /// sequence, never null.
        /// </summary>
        public IEnumerable<IElectronicsSystemDesignSignalImplementation> GetImplementationsByEsdInterfaceAndSignalNames(string esdInterfaceName, string esdSignalName)
        {
            if (esdInterfaceAndSignalNamesToImplementations.TryGetValue(esdInterfaceName, out MultiMapFast<string, IElectronicsSystemDesignSignalImplementation> map) && map.TryGetValue(esdSignalName, out IEnumerable<IElectronicsSystemDesignSignalImplementation> implementations))
            {
                return implementations;
            }
            return Enumerable.Empty<IElectronicsSystemDesignSignalImplementation>();
        }

        public IEnumerable<IPartInfo> GetImplementationsByEsdKeyComponentId(string esdKeyComponentId)
        {
            if (esdKeyComponentIdToImplementations.TryGetValue(esdKeyComponentId, out var implementations))
            {
                return implementations;
            }
            return Enumerable.Empty<IPartInfo>();
        }

        /// <summary>
        /// Registers the part under its physical designator, records each of its pins, then places
        /// it either directly or as a sub-part of a MultiPartInfo, and finally indexes it for ESD
        /// when applicable.
        /// </summary>
        public void AddPart(PartInfo newPartInfo, MultiPartNaming multiPartNaming)
        {
            lock (syncObj)
            {
                string phyDesignator = newPartInfo.FullDesignatorInfo.ComponentPhysicalDesignator;

                if (!parts.TryGetValue(phyDesignator, out var currentPartInfos))
                    parts.Add(phyDesignator, currentPartInfos = new List<IPartInfo>());

                foreach (var pin in newPartInfo.GetPins())
                {
                    if (!pinIdToOccurrences.TryGetValue(pin.Value.Id, out var pins))
                        pinIdToOccurrences.Add(pin.Value.Id, pins = new List<PinInfo>());
                    pins.Add(pin);
                }

                // A multi-part occurrence joins an existing slot only when it is annotated and a
                // compatible MultiPartInfo accepts it; otherwise it starts a new MultiPartInfo.
                if (newPartInfo.Part.IsMultiPart())
                {
                    if (!newPartInfo.IsAnnotated() || !TryAttachToFreeSlot(newPartInfo, currentPartInfos))
                    {
                        // Sub-designator and slot id use index 1 only when more than one sub-part
                        // is implemented; a part with a single implemented sub-part gets empty
                        // strings for both.
                        bool ispartSplit = newPartInfo.Part.ImplementedSubPartsCount > 1;
                        string subDesignator = ispartSplit ? SchematicUtils.GetIndexInAlphanumericForm(/*partIndex*/1) : string.Empty;
                        string aSlotId = ispartSplit ? PartUtils.GetSlotId(/*partIndex*/1, multiPartNaming) : string.Empty;
                        PartFullDesignatorInfo designatorInfo = new PartFullDesignatorInfo(newPartInfo.FullDesignatorInfo, subDesignator, aSlotId);
                        // Each new MultiPartInfo gets a fresh Layer3Id and is given its first
                        // sub-part immediately, so it is never empty once stored.
                        MultiPartInfo multiPartInfo = new MultiPartInfo(Layer3Id.Create(), designatorInfo);
                        multiPartInfo.AddSubPart(newPartInfo);
                        newPartInfo.SetOwnerPart(multiPartInfo);
                        currentPartInfos.Add(multiPartInfo);
                    }
                }
                else
                    currentPartInfos.Add(newPartInfo);

                // Only EsdImplementation compilations index parts, and only parts with a non-empty
                // key component id.
                if (CompilationType == CompilationType.EsdImplementation && newPartInfo.EsdKeyComponentId.Length > 0)
                {
                    // For multi-parts the owner, not the sub-part, is indexed; it is added once
                    // even though every sub-part of that owner passes through here, and only when
                    // the sub-part's id matches the owner's case-insensitively.
                    if (newPartInfo.Part.IsMultiPart())
                    {
                        IPartInfo ownerPart = newPartInfo.GetOwnerPart();
                        if (newPartInfo.EsdKeyComponentId.EqualsIgnoreCase(ownerPart.EsdKeyComponentId)
                            && !esdKeyComponentIdToImplementations.ContainsValue(ownerPart.EsdKeyComponentId, ownerPart))
                        {
                            esdKeyComponentIdToImplementations.Add(ownerPart.EsdKeyComponentId, ownerPart);
                        }
                    }
                    else
                    {
                        esdKeyComponentIdToImplementations.Add(newPartInfo.EsdKeyComponentId, newPartInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the first MultiPartInfo under the same designator that accepts the new part,
        /// subject to the variant rule below; returns false when none qualifies, leaving the caller
        /// to create a new one.
        /// </summary>
        private bool TryAttachToFreeSlot(PartInfo newPartInfo, List<IPartInfo> partInfos)
        {
            foreach (var partInfo in partInfos)
            {
                if (partInfo is MultiPartInfo freePartInfo && freePartInfo.CanBeAddedAsSubPart(newPartInfo))
                {
                    // The first sub-part decides what may join: a slot started by an alternate
                    // accepts only alternates of the same variant, and a slot started by a regular
                    // part accepts no alternates.
                    var firstSubPart = freePartInfo.GetSubParts().First();
                    if (firstSubPart is AlternatePartInfo alternateSubPart)
                    {
                        if (!(newPartInfo is AlternatePartInfo alternatePartInfo
                            && alternateSubPart.ProjectVariant.Id == alternatePartInfo.ProjectVariant.Id))
                        {
                            continue; // Occurrences of the alternates from various variants shouldn't go in the same slot of the same MultiPartInfo.
                        }
                    }
                    else if (newPartInfo is AlternatePartInfo)
                        continue;

                    freePartInfo.AddSubPart(newPartInfo);
                    newPartInfo.SetOwnerPart(freePartInfo);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Indexes the signal by full name and by id and runs the occurrence, pin and
        /// differential-pair collectors before storing it; Dictionary.Add throws if a signal with
        /// the same id was already added.
        /// </summary>
        public void AddSignal(SignalInfo newSignal)
        {
            lock (syncObj)
            {
                if (!signalsMap.TryGetValue(newSignal.FullNameInfo.FullName, out var currentSignals))
                    signalsMap.Add(newSignal.FullNameInfo.FullName, currentSignals = new List<SignalInfo>());

                objectsOccurrencesCollector.CollectObjectsOccurrences(newSignal);
                pinsOccurrencesCollector.CollectPinsOccurrences(newSignal);
                differentialPairInfosCollector.AssignToDifferentialPairInfo(newSignal);

                currentSignals.Add(newSignal);
                signals.Add(newSignal.Id, newSignal);

                // ESD indexing applies only to global signals in EsdImplementation compilations
                // that carry both a non-empty interface name and a non-empty signal name.
                if (CompilationType == CompilationType.EsdImplementation &&
                    newSignal is GlobalSignalInfo signalInfo &&
                    signalInfo.EsdInterfaceName.Length > 0 &&
                    signalInfo.EsdSignalName.Length > 0)
                {
                    if (!esdInterfaceAndSignalNamesToImplementations.TryGetValue(signalInfo.EsdInterfaceName, 
                        out var implementationsBySignalNamesMap))
                    {
                        esdInterfaceAndSignalNamesToImplementations.Add(signalInfo.EsdInterfaceName, 
                            implementationsBySignalNamesMap = new MultiMapFast<string, IElectronicsSystemDesignSignalImplementation>(comparer: StringComparer.OrdinalIgnoreCase));
                    }
                    implementationsBySignalNamesMap.Add(signalInfo.EsdSignalName, signalInfo);
                }
            }
        }

        /// <summary>
        /// Builds implicit global signals pin by pin: the first pin under a full name creates a
        /// GlobalSignalInfo, later pins join the last signal under that name. It takes no lock and,
        /// unlike AddSignal, does not run the collectors or touch the ESD index.
        /// </summary>
        public void AddOrUpdateSignal(SignalFullNameInfo fullNameInfo, PinInfo pin, Core.Design.ProjectData project)
        {
            SignalInfo currentSignalInfo;
            if (signalsMap.TryGetValue(fullNameInfo.FullName, out var currentSignals))
            {
                currentSignalInfo = currentSignals.Last(); // For implicit global signals there can be only 1 global signal.
            }
            else
            {
                signalsMap.Add(fullNameInfo.FullName, currentSignals = new List<SignalInfo>());
                // IsHidden comes from the pin that creates the signal; later pins do not change
                // it.
                currentSignalInfo = new GlobalSignalInfo(Layer3Id.Create(), fullNameInfo) { IsHidden = pin.Value.IsHidden() };
                currentSignals.Add(currentSignalInfo);
                signals.Add(currentSignalInfo.Id, currentSignalInfo);
            }

            currentSignalInfo.AddPin(pin);

            // Each pin added to a global signal also gets its own LocalSignalInfo carrying the
            // pin's schematic and hierarchy path, so three pins yield three local signals under
            // one global.
            if (currentSignalInfo is GlobalSignalInfo currentGlobalSignal)
            {
                var newImplicitLocalSignal = new LocalSignalInfo(Layer3Id.Create(), fullNameInfo, ((Core.Design.CoreObject)pin.Value).GetSchematic(project), ((BaseObjectInfo)pin).HierarchyPath)
                {
                    IsHidden = pin.Value.IsHidden()
                };
                newImplicitLocalSignal.AddPin(pin);
                currentGlobalSignal.AddLocalSignal(newImplicitLocalSignal);
            }
        }

        /// <summary>
        /// Sorts pins and objects of every stored signal kind, including the local signals of each
        /// global signal, so downstream output does not depend on insertion order.
        /// </summary>
        public void SortSignalsPinsAndObjects()
        {
            foreach (var signal in signals.Values.Concat(wideSignals).Concat(busSignals).Concat(harnessSignals))
            {
                signal.SortPins();
                signal.SortObjects();
                if (signal is GlobalSignalInfo globalSignal)
                {
                    foreach (LocalSignalInfo localSignal in globalSignal.LocalSignals)
                    {
                        localSignal.SortPins();
                        localSignal.SortObjects();
                    }
                }
            }
        }

        public void AnalyzeDifferentialPairs()
        {
            differentialPairInfosCollector.AnalyzeDifferentialPairs();
        }

        /// <summary>
        /// Replaces ESD signal mappings with xnets: each global signal implementation that gets an
        /// xnet is removed from its entry, and the xnet is added only where its own ESD names equal
        /// the entry it was found under.
        /// </summary>
        public void CreateXNetsForSignalsImplementingEsd()
        {
            if (esdInterfaceAndSignalNamesToImplementations.IsEmpty())
                return;

            // Changes are gathered first and applied after the loops, because modifying the maps
            // while enumerating them would invalidate the enumerators.
            var signalsToRemoveMapping
                = new List<GlobalSignalInfo>();
            var signalsToChangeMapping
                = new List<XNetInfo>();
            foreach (var splitImplementationsByInterface in esdInterfaceAndSignalNamesToImplementations)
            {
                string interfaceName = splitImplementationsByInterface.Key;
                foreach (var splitImplementationsByInterfaceAndSignal in splitImplementationsByInterface.Value)
                {
                    string signalName = splitImplementationsByInterfaceAndSignal.Key;
                    // OfType skips entries that are already XNetInfo, so only signal mappings are
                    // processed.
                    var esdSignalImplementations = splitImplementationsByInterfaceAndSignal.Value.OfType<GlobalSignalInfo>(); 
                    foreach (var signalImplementation in esdSignalImplementations)
                    {
                        if (TryGetOrCreateXNetBySignalId(signalImplementation.Id, out XNetInfo xNet))
                        {
                            signalsToRemoveMapping.Add(signalImplementation);
                            if (xNet.EsdInterfaceName.EqualsIgnoreCase(interfaceName) &&
                                xNet.EsdSignalName.EqualsIgnoreCase(signalName))
                            {
                                // If for any reason compiler doesn't choose this xnet as a base xnet, we shouldn't add its mapping.
                                signalsToChangeMapping.Add(xNet);
                            }
                        }
                    }
                }
            }

            foreach (var signalToRemoveMapping in signalsToRemoveMapping)
            {
                // The key exists because AddSignal inserted the signal under this same interface
                // name.
                esdInterfaceAndSignalNamesToImplementations[signalToRemoveMapping.EsdInterfaceName]
                    .Remove(signalToRemoveMapping.EsdSignalName, signalToRemoveMapping);
            }
            
            foreach (var signalToChangeMapping in signalsToChangeMapping)
            {
                // The xnet's interface name matched an existing key case-insensitively, and the
                // outer dictionary is case-insensitive, so this indexer finds it.
                esdInterfaceAndSignalNamesToImplementations[signalToChangeMapping.EsdInterfaceName]
                    .Add(signalToChangeMapping.EsdSignalName, signalToChangeMapping);
            }
        }

        /// <summary>
        /// Wide, bus and harness signals are kept only in their own lists, not in signals or
        /// signalsMap, so GetSignal and GetSignalsMap do not return them.
        /// </summary>
        public void AddWideSignal(SignalInfo newWideSignal)
        {
            objectsOccurrencesCollector.CollectObjectsOccurrences(newWideSignal);
            wideSignals.Add(newWideSignal);
        }

        public void AddBusSignal(SignalInfo newBusSignal)
        {
            objectsOccurrencesCollector.CollectObjectsOccurrences(newBusSignal);
            busSignals.Add(newBusSignal);
        }

        public void AddHarnessSignal(SignalInfo newHarnessSignal)
        {
            objectsOccurrencesCollector.CollectObjectsOccurrences(newHarnessSignal);
            harnessSignals.Add(newHarnessSignal);
        }

        /// <summary>
        /// Assigns ids in traversal order of parts, then pins, then remaining objects, so it should
        /// run after all additions are finished.
        /// </summary>
        public void InitIds()
        {
            // Arranging ids sequentially in a consistent way across the project so that the ids shouldn't vary between compilations of the same project.

            // parts
            foreach (List<IPartInfo> partInfos in parts.Values)
            {
                foreach (IPartInfo partInfo in partInfos)
                {
                    // Entries here include MultiPartInfo owners, not just plain parts.
                    partInfo.InitId();
                }
            }
            
            // pins
            foreach (List<PinInfo> pinInfos in pinIdToOccurrences.Values)
            {
                foreach (PinInfo pinInfo in pinInfos)
                {
                    pinInfo.InitId();
                }
            }
            
            // objects excepting ones previously visited while initializing parts and pins
            objectsOccurrencesCollector.InitIds();
        }
    }
}
