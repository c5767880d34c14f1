/*
 * Builds, for one named part in an LcdbData source, the list of OutParts it is exported as,
 * together with its properties and footprints. The constructor runs every step in a fixed order.
 * Properties come first, because the footprint step reads the packageName property. Components are
 * built next, from either the PRF or the CDF source, then footprints, then output parts.
 * Components are grouped by their functional pin sets, combined into paths and expanded into
 * symbol versions, and versions with equal total gate count become one OutPart. Valid is set last
 * and is true only when at least one OutPart came out.
 */
using SDKImporter.Common;
using SDKImporter.SMB;
using PCB;

namespace SDKImporter.LCDB
{
    internal class LcdbPart
    {
        public string Name { get; internal set; }
        public Dictionary<string, string> Properties { get; internal set; }
        public List<string> Footprints { get; internal set; }
        public List<OutPart> OutParts { get; internal set; }
        /// <summary>
        /// Set only in the constructor, and it stays false on a null source, when no component was
        /// built, or when no output part resulted.
        /// </summary>
        public bool Valid { get; }
        private List<LcdbComponent> Components { get; }
        private LcdbData PartData { get; }
        /// <summary>
        /// Union of the pins of every component added so far; a component whose own pin set equals
        /// this union is flagged IsComplete.
        /// </summary>
        private HashSet<string> AllPins { get; set; }

        public LcdbPart(LcdbData partData, string name, ILogSection logSection)
        {
            PartData = partData;
            Name = name;
            Properties = new Dictionary<string, string>();
            Components = new List<LcdbComponent>();
            AllPins = [];
            OutParts = [];
            Valid = false;
            Footprints = [];

            // A null source leaves the part with empty collections and Valid false.
            if (PartData == null) return;
            
            // Its boolean result is ignored, so a part without properties still continues, with an
            // empty Properties dictionary and therefore no packageName for footprints.
            BuildProperties();

            // Each builder rechecks the source kind itself and returns false on the wrong one,
            // which would stop construction here.
            if (PartData.IsPrfDriven)
            {
                if (false == BuildPrfComponents(logSection)) return;
            }
            else
            {
                if (false == BuildCdfComponents(logSection)) return;
            }

            BuildFootprintList(partData);
            BuildOutputParts();
            Valid = OutParts.Any();
        }

        /// <summary>
        /// Fills Footprints from up to two package names, in order: the packageName property, then
        /// the CDF package reference when it differs. Example: packageName gives [A, B] and the
        /// reference gives [B, C], so Footprints ends as [A, B, C]. Only the second list is checked
        /// against entries already present.
        /// </summary>
        private void BuildFootprintList(LcdbData partData)
        {
            // use the package name from the part properties
            if (this.Properties.TryGetValue("packageName", out string partPackageName))
            {
                List<string> partDataFootprintsList = partData.GetPkfFootprints(partPackageName);
                if (partDataFootprintsList != null && partDataFootprintsList.Any())
                {
                    Footprints.AddRange(partDataFootprintsList);
                }
            }

            // use the name in partData.CdfPackageRef
            string cdfPackageRef = partData.CdfPackageRef(Name);
            // When there is no packageName property, partPackageName is null, Equals returns
            // false, and the reference is used on its own.
            if (!string.IsNullOrEmpty(cdfPackageRef) && !cdfPackageRef.Equals(partPackageName))
            {
                List<string> pkfFootprintsList = partData.GetPkfFootprints(cdfPackageRef);
                if (pkfFootprintsList != null && pkfFootprintsList.Any())
                {
                    foreach (string footprint in pkfFootprintsList.Where(footprint => !Footprints.Contains(footprint)))
                    {
                        Footprints.Add(footprint);
                    }
                }
            }
        }

        /// IX/OX logic:<br/>
        /// Parts are grouped by components with same FunctionalPins first.<br/>
        /// Groups are sorted in descending order of the number of required functional pins.<br/>
        /// Lists are sorted components in ascending order of gates.
        private void BuildOutputParts()
        {
            // Each path is one combination of components, as returned by DfsPathFinder.AllPaths
            // over the grouped components.
            List<List<LcdbComponent>> paths = GroupByComponents();

            /*From components groups, create all versions
            from smaller to larger number of components.*/
            IEnumerable<IGrouping<int, OutPartVersion>> versions = 
                GroupBySymbols(paths)
                .GroupBy(i => i.AdGateCount())
                .OrderBy(group => group.Key)
                .ToList();

            // Create output parts from versions
            foreach (IGrouping<int, OutPartVersion> group in versions)
            {
                // Versions are grouped by AdGateCount in ascending order, one OutPart per distinct
                // count; for example versions with gate sums 1, 1 and 2 give two parts, the first
                // holding two versions.
                OutPart part = new(this);
                foreach (OutPartVersion part1 in group)
                {
                    part.Versions.Add(part1);
                }

                if (part.Versions.Any())
                {
                    OutParts.Add(part);
                }
            }

            // With a single part the name stays the parent name; renaming only serves to keep
            // several parts apart.
            if (OutParts.Count <= 1) return;
            
            // Shared across the loop so that each CalculateName sees the names taken by earlier
            // parts, which lets the first part keep the parent name.
            var usedNames = new HashSet<string>();
            foreach (OutPart outPart in OutParts)
            {
                outPart.CalculateName(usedNames);
            }
        }

        /*From components groups, create all versions
         from smaller to larger number of components.*/
        private HashSet<OutPartVersion> GroupBySymbols(List<List<LcdbComponent>> paths)
        {
            // The comparer makes versions with the same set of (component, symbol) pairs count
            // once, whatever their order or the path they came from.
            HashSet<OutPartVersion> versionsSet = new HashSet<OutPartVersion>(new OutPartVersionComparer());

            foreach (List<LcdbComponent> list in paths)
            {
                // One inner list per component, holding every symbol of that component paired with
                // it; components with no symbols add no list.
                List<List<Tuple<SMBData, LcdbComponent>>> symbolsList = new List<List<Tuple<SMBData, LcdbComponent>>>();
                foreach (LcdbComponent component in list)
                {
                    List<Tuple<SMBData, LcdbComponent>> symbols = component.Symbols
                        .Select(symbol => new Tuple<SMBData, LcdbComponent>(symbol, component))
                        .ToList();

                    if (symbols.Any())
                    {
                        symbolsList.Add(symbols);
                    }
                }

                var symbolsFinder = new DfsPathFinder<Tuple<SMBData, LcdbComponent>>();

                // Each path returned by AllPaths becomes a version with one element per (symbol,
                // component) pair it contains.
                foreach (List<Tuple<SMBData, LcdbComponent>> symbols in symbolsFinder.AllPaths(symbolsList))
                {
                    OutPartVersion version = new OutPartVersion();
                    foreach (OutPartElement element in 
                        symbols.Select(element => new OutPartElement(element.Item2, element.Item1)))
                    {
                        version.Elements.Add(element);
                    }

                    if(version.Elements.Any())
                    {
                        // A version is split into its alternatives before it is stored, and only
                        // the split results reach the set.
                        HashSet<OutPartVersion> splittedVersions = version.SplitByAlternateSymbols();
                        versionsSet.UnionWith(splittedVersions);
                    }
                }
            }

            return versionsSet;
        }

        private List<List<LcdbComponent>> GroupByComponents()
        {
            // Keys are compared by content through HashSetEqualityComparer, so components whose
            // FunctionalPins hold the same pins share one list even when the sets are different
            // objects.
            Dictionary<HashSet<string>, List<LcdbComponent>> components = new Dictionary<HashSet<string>, List<LcdbComponent>>(new HashSetEqualityComparer<string>());
            
            foreach (LcdbComponent component in Components)
            {
                // Components with no symbols are dropped here and can never appear in an output
                // version.
                if (component.Symbols.Any())
                {
                    if (components.TryGetValue(component.FunctionalPins, out var list))
                    {
                        list.Add(component);
                    }
                    else
                    {
                        components.Add(component.FunctionalPins, new List<LcdbComponent>{component});
                    }
                }
            }
            
            List<List<LcdbComponent>> paths = new List<List<LcdbComponent>>();
            // Groups with more functional pins come first, and inside a group components go by
            // ascending GateCount; for example pin sets of size 4 and 2 put the size-4 group
            // first.
            foreach (KeyValuePair<HashSet<string>, List<LcdbComponent>> keyValuePair in components.OrderByDescending(i => i.Key.Count))
            {
                paths.Add((keyValuePair.Value.OrderBy(j => j.GateCount)).ToList());
            }

            // The ordered groups go to AllPaths, and its result is the list of component paths
            // that GroupBySymbols expands.
            DfsPathFinder<LcdbComponent> lcdbPathFinder = new DfsPathFinder<LcdbComponent>();
            return lcdbPathFinder.AllPaths(paths);
        }

        private bool BuildPrfComponents(ILogSection logSection)
        {
            if(!PartData.IsPrfDriven) return false;
            
            // One value per component property of the part; PrfComponentNameIdx holds indices into
            // this array, so each index must be within its length.
            string[] pnValues = PartData.GetComponentPropertyValues(Name);
            
            // Lazy query, run once by the loop below; components that fail validation are skipped.
            IEnumerable<LcdbComponent> components = PartData.PrfComponentNameIdx.Select(cmpIdx =>
                new LcdbComponent(PartData, PartData.CmpComponent(pnValues[cmpIdx]), Name, logSection)).Where(component => component.Valid);

            foreach (LcdbComponent component in components)
            {
                Components.Add(component);
                // Every component is merged into AllPins before the IsComplete pass, so that pass
                // compares against the final union.
                AllPins.UnionWith(component.AllPins);
            }
            
            // This compares contents. A component is marked complete when its pins equal all of
            // the part's pins.
            foreach (var component in Components.Where(component => component.AllPins.SetEquals(AllPins)))
            {
                component.IsComplete = true;
            }
            
            // False when no valid component was built, which stops the constructor and leaves the
            // part invalid.
            return Components.Any();
        }
        
        private bool BuildCdfComponents(ILogSection logSection)
        {
            if (PartData.IsPrfDriven) return false;

            // No CDF part under this name means no components and an invalid part.
            CdbPart cdbPart = PartData.CdfPart(Name);
            if (cdbPart == null) return false;

            // Candidates kept aside so they can be dropped later if a function component or the
            // pin-assign turns out SameTo them, keeping one component from entering Components
            // twice.
            LcdbComponent cdfSymbolInterface = null;
            LcdbComponent cdfPinAssign = null;

            string pinAssignRef = cdbPart.PinAssignRef;
            
            if (cdbPart.HaveSymbolAndInterface)
            {
                LcdbComponent symbolInterface = new LcdbComponent(PartData, cdbPart, Name, logSection);
                if (symbolInterface.Valid)
                {
                    cdfSymbolInterface = symbolInterface;

                    // Without a pin-assign reference the symbol/interface component is the only
                    // source and goes straight into Components.
                    if (string.IsNullOrEmpty(pinAssignRef))
                    {
                        AllPins.UnionWith(symbolInterface.AllPins);
                        Components.Add(symbolInterface);
                    }
                }
            }

            if (!string.IsNullOrEmpty(pinAssignRef))
            {
                // A reference that resolves to nothing falls to the else branch, which uses the
                // symbol/interface component alone.
                CdbPinAssign cdbPinAssign = PartData.CdfPinAssign(pinAssignRef);
                if ((cdbPinAssign != null))
                {
                    if (cdbPinAssign.HaveSymbolAndInterface)
                    {
                        LcdbComponent newAssignPin =
                            new LcdbComponent(PartData, cdbPinAssign, Name, logSection);
                        if (newAssignPin.Valid)
                        {
                            cdfPinAssign = newAssignPin;
                            AllPins.UnionWith(newAssignPin.AllPins);
                        }
                    }

                    if (cdbPinAssign?.Internal != null && cdbPinAssign.Internal.Any())
                    {
                        // Keyed by function name so that several instances of one function merge
                        // into one component through Expand; for example three instances of the
                        // same function give one component expanded twice.
                        Dictionary<string, LcdbComponent> cdfFunctionComponents = new Dictionary<string, LcdbComponent>();
                        foreach (CdbFunctionInst cdfFunctionInst in cdbPinAssign.Internal)
                        {
                            CdbFunction function = PartData.CdfFunction(cdfFunctionInst.FunctionRef);
                            // Missing functions and functions without symbol and interface are
                            // skipped without adding anything.
                            if (null == function || false == function.HaveSymbolAndInterface)
                            {
                                continue;
                            }

                            if (cdfFunctionComponents.TryGetValue(function.Name, out LcdbComponent newFunctionComponent))
                            {
                                newFunctionComponent.Expand(PartData, function, cdfFunctionInst.Ports);
                            }
                            else
                            {
                                newFunctionComponent = new LcdbComponent(PartData, function, Name, logSection,
                                    cdfFunctionInst.Ports);
                                // An invalid first instance is not stored, so a later instance of
                                // that function gets a fresh attempt to build it.
                                if (newFunctionComponent.Valid)
                                {
                                    cdfFunctionComponents.Add(function.Name, newFunctionComponent);
                                }
                            }
                        }

                        foreach (LcdbComponent cdfFunctionComponent in cdfFunctionComponents.Values)
                        {
                            // A function component that matches an earlier candidate takes its
                            // place, and the candidate is cleared so it is not added again below.
                            if (cdfSymbolInterface != null && cdfFunctionComponent.SameTo(cdfSymbolInterface))
                            {
                                cdfSymbolInterface = null;
                            }

                            if (cdfPinAssign != null && cdfFunctionComponent.SameTo(cdfPinAssign))
                            {
                                cdfPinAssign = null;
                            }

                            Components.Add(cdfFunctionComponent);
                            AllPins.UnionWith(cdfFunctionComponent.AllPins);
                        }
                    }

                    // The pin-assign component is added after the function components, and in turn
                    // it replaces an equal symbol/interface component.
                    if (cdfPinAssign != null)
                    {
                        Components.Add(cdfPinAssign);
                        if (cdfSymbolInterface != null && cdfPinAssign.SameTo(cdfSymbolInterface))
                        {
                            cdfSymbolInterface = null;
                        }
                    }

                    // Reached only when neither the functions nor the pin-assign matched it; its
                    // pins are not merged into AllPins here, so it is marked complete only if its
                    // pins already equal the union from the other components.
                    if (cdfSymbolInterface != null)
                    {
                        Components.Add(cdfSymbolInterface);
                    }
                }
                else if (cdfSymbolInterface != null)
                {
                    AllPins.UnionWith(cdfSymbolInterface.AllPins);
                    Components.Add(cdfSymbolInterface);
                }
            }

            // Done after all additions so that AllPins is final; several components can be marked
            // when their pin sets are equal.
            foreach (var component in Components.Where(component => component.AllPins.SetEquals(AllPins)))
            {
                component.IsComplete = true;
            }
            
            return Components.Any();
        }

        private bool BuildProperties()
        {
            // Properties starts empty and the source is a dictionary, so Add cannot meet a
            // duplicate key here.
            Dictionary<string, string> properties = PartData.PartProperties(Name);
            if (null == properties) return false;
            
            foreach (KeyValuePair<string, string> keyValuePair in properties)
            {
                Properties.Add(keyValuePair.Key, keyValuePair.Value);
            }
            return true;
        }
        
        /// <summary>
        /// One symbol of one component inside a version; equality is by reference unless
        /// OutPartElementComparer is used.
        /// </summary>
        internal class OutPartElement(LcdbComponent component, SMBData symbol)
        {
            public LcdbComponent Component { get; } = component;

            public SMBData Symbol { get; } = symbol;

            public HashSet<string> Pins()
            {
                // A null component yields an empty set, which then counts as a strict subset of
                // any element with pins.
                if (Component == null) return new HashSet<string>();

                // The pins this symbol of the component uses, looked up in the component's
                // SymbolPins.
                return Component.SymbolPins[Symbol];
            }

            public bool IsSubset(OutPartElement other)
            {
                if (other == null) return false;

                HashSet<string> otherPins = other.Pins();
                // True only for a strict subset: {1,2} against {1,2,3} is true, while {1,2}
                // against {1,2} is false, as is any set not contained in the other's.
                return !otherPins.IsSubsetOf(Pins()) && Pins().IsSubsetOf(otherPins);
            }

            public bool IsAlternate(OutPartElement other)
            {
                if (other == null) return false;
                
                HashSet<string> otherPins = other.Pins();
                HashSet<string> pins = Pins();
                // Both tests are symmetric, so if one element is an alternate of another, the
                // reverse also holds.
                return otherPins.SetEquals(pins) || Component == other.Component;
            }
        }

        /// <summary>
        /// One candidate set of symbol placements for an output part.
        /// </summary>
        internal class OutPartVersion
        {
            public List<OutPartElement> Elements { get; }
            
            public OutPartVersion()
            {
                Elements = new List<OutPartElement>();
            }
            /// <summary>
            /// Removes every element whose pins are a strict subset of another element's, so a
            /// symbol on {1,2} goes when another element covers {1,2,3}. Candidates are collected
            /// with ToList before any removal so the list is not changed while it is enumerated,
            /// and elements with equal pin sets all stay.
            /// </summary>
            public void RemoveDuplicatedElements()
            {
                if (Elements == null || !Elements.Any()) return;

                foreach (var elementToRemove in Elements.AsEnumerable().Reverse()
                        .SelectMany(element1 => Elements.AsEnumerable().Reverse(), (element1, element2) =>
                            new { element1, element2 })
                        .Where(b => b.element1 != b.element2)
                        .Where(b => b.element2.IsSubset(b.element1))
                        .Select(b => b.element2).ToList())
                {
                    Elements.Remove(elementToRemove);
                }
            }

            /// <summary>
            /// For each element that has alternates, emits a copy of the version without that
            /// element's alternates. Example: A and B share a component and C stands alone, so A
            /// maps to {B} and B to {A}, giving versions {A, C} and {B, C}. With no alternates at
            /// all, a single copy with strict-subset elements removed is returned.
            /// </summary>
            public HashSet<OutPartVersion> SplitByAlternateSymbols()
            {
                HashSet<OutPartVersion> resultVersionList = new HashSet<OutPartVersion>(new OutPartVersionComparer());

                // An empty version yields an empty set, so it contributes nothing to the caller's
                // versions.
                if (Elements == null || !Elements.Any()) return resultVersionList;

                Dictionary<OutPartElement, HashSet<OutPartElement>> elementsWithAlternates = new Dictionary<OutPartElement, HashSet<OutPartElement>>();

                foreach (var element1 in Elements)
                {
                    foreach (var element2 in Elements)
                    {
                        if (element1 == element2) continue;

                        if (!element1.IsAlternate(element2)) continue;

                        if (!elementsWithAlternates.TryGetValue(element1, out var alternates))
                        {
                            alternates = new HashSet<OutPartElement>();
                            elementsWithAlternates.Add(element1, alternates);
                        }
                        alternates.Add(element2);
                    }
                }

                foreach (KeyValuePair<OutPartElement, HashSet<OutPartElement>> pair in elementsWithAlternates)
                {
                    var versionWithoutAlternates = new OutPartVersion();
                    foreach (var element in Elements)
                    {
                        if (!pair.Value.Contains(element))
                            versionWithoutAlternates.Elements.Add(element);
                    }

                    resultVersionList.Add(versionWithoutAlternates);
                }

                // Split versions are returned as they are; RemoveDuplicatedElements is applied
                // only when nothing was split.
                if (resultVersionList.Any()) return resultVersionList;
                
                var versionWithoutAlternatesSymbols = new OutPartVersion();
                foreach (var element in Elements)
                {
                    versionWithoutAlternatesSymbols.Elements.Add(element);
                }
                versionWithoutAlternatesSymbols.RemoveDuplicatedElements();
                resultVersionList.Add(versionWithoutAlternatesSymbols);
                return resultVersionList;
            }
            
            /// <summary>
            /// Total GateCount of the components in the version, skipping null elements and null
            /// components; this is the key that groups versions into OutParts.
            /// </summary>
            public int AdGateCount() => Elements.Where(element => element != null && element.Component != null).Sum(element => element.Component.GateCount);
        }

        /// <summary>
        /// Properties and Footprints return the parent's own collections, so every OutPart of a
        /// part shares them.
        /// </summary>
        internal class OutPart(LcdbPart parent)
        {
            private readonly LcdbPart parentPart = parent;
            
            public string Name { get; set; } = parent.Name;
            
            public List<OutPartVersion> Versions { get; } = new List<OutPartVersion>();

            public Dictionary<string, string> Properties => parentPart.Properties;

            public List<string> Footprints => parentPart.Footprints;

            /// <summary>
            /// Keeps the current name if it is free. Otherwise it builds parentName|suffix, where
            /// the suffix is GP, G or P depending on whether any component type is gate and/or
            /// powerBox, then adds V1, V2 and so on until the name is unused. Example: parent X
            /// with gate-only parts gives X, then X|G, then X|GV1.
            /// </summary>
            public void CalculateName(HashSet<string> usedNames)
            {
                bool gate = false;
                bool power = false;
                foreach (string componentType in
                         Versions.SelectMany(version => version.Elements, (version, element) => element.Component.Type).
                             Where(componentType => !string.IsNullOrEmpty(componentType)))
                {
                    // Type checks ignore case, and empty or null types were already filtered out
                    // above.
                    if (componentType.Equals("gate", StringComparison.InvariantCultureIgnoreCase))
                    {
                        gate = true;
                    }

                    if (componentType.Equals("powerBox", StringComparison.InvariantCultureIgnoreCase))
                    {
                        power = true;
                    }
                }

                if (usedNames.Contains(Name))
                {
                    string subSection = string.Empty;
                    if (gate & power)
                    {
                        subSection = "GP";
                    }
                    else if (gate)
                    {
                        subSection = "G";
                    }
                    else if (power)
                    {
                        subSection = "P";
                    }

                    // With no suffix this is the parent name, which is already taken, so the loop
                    // below yields parentName|V1, parentName|V2 and so on.
                    string newName = string.IsNullOrEmpty(subSection) ? parentPart.Name : parentPart.Name + "|" + subSection;

                    int index = 1;
                    while (usedNames.Contains(newName))
                    {
                        newName = parentPart.Name + "|" + subSection + "V" + index;
                        index++;
                    }

                    Name = newName;
                }

                // The chosen name is recorded even when it was kept unchanged, so later parts
                // cannot take it.
                usedNames.Add(Name);
            }
        }

        /// <summary>
        /// Treats two versions as equal when they hold the same (component, symbol) pairs, ignoring
        /// order and repeats.
        /// </summary>
        private class OutPartVersionComparer : IEqualityComparer<OutPartVersion>
        {
            public bool Equals(OutPartVersion x, OutPartVersion y)
            {
                if (x == null && y == null) return true;
                if (x != null && y == null) return false;
                if (x == null) return false;
                if (x == y) return true;
                if (x.Elements == y.Elements) return true;
                
                HashSet<OutPartElement> xHashSet = new HashSet<OutPartElement>(x.Elements, new OutPartElementComparer());
                HashSet<OutPartElement> yHashSet = new HashSet<OutPartElement>(y.Elements, new OutPartElementComparer());
                return xHashSet.SetEquals(yHashSet);
            }

            public int GetHashCode(OutPartVersion obj)
            {
                // XOR of hashed component names and symbol file names, so element order does not
                // change the result; elements lacking a name or file name add nothing.
                int result = 0;
                if (!obj.Elements.Any()) return result;

                foreach (OutPartElement element in obj.Elements)
                {
                    if (element.Component != null && !string.IsNullOrEmpty(element.Component.Name))
                    {
                        result ^= global::DXP.Utils.GetFxHashCode(element.Component.Name);
                    }

                    if (element.Symbol != null && !string.IsNullOrEmpty(element.Symbol.FileName))
                    {
                        result ^= global::DXP.Utils.GetFxHashCode(element.Symbol.FileName);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Equal when both refer to the same component object and the same symbol object.
        /// </summary>
        private class OutPartElementComparer : IEqualityComparer<OutPartElement>
        {
            public bool Equals(OutPartElement x, OutPartElement y)
            {
                if (x == null && y == null) return true;
                if (x != null && y == null) return false;
                if (x == null) return false;
                if (x == y) return true;

                return x.Component == y.Component && x.Symbol == y.Symbol;
            }

            public int GetHashCode(OutPartElement obj)
            {
                return obj.Component.GetHashCode() ^ obj.Symbol.GetHashCode();
            }
        }
    }

    /// <summary>
    /// Lets HashSets serve as dictionary keys compared by content.
    /// </summary>
    internal class HashSetEqualityComparer<T> : IEqualityComparer<HashSet<T>>
    {
        /// <summary>
        /// Adds element hashes to a fixed seed using each set's own comparer; addition does not
        /// depend on order, so sets with the same elements give the same hash.
        /// </summary>
        public int GetHashCode(HashSet<T> hashSet) => hashSet.Aggregate(0x14345843, (current, elem) => current + hashSet.Comparer.GetHashCode(elem));

        public bool Equals(HashSet<T> set1, HashSet<T> set2)
        {
            if (set1 == set2) return true;
            if (set1 == null || set2 == null) return false;
            return set1.SetEquals(set2);
        }
    }
}
