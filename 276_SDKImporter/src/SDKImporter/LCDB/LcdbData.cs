/*
 * Reads a parts library spread over several related files into one in-memory container and turns
 * its components or functions into per-pin and per-symbol views. LcdbLoader.LoadFromFile fills an
 * LcdbData. In PRF-driven mode it first loads the .prf file and then the .dbf and .cmp files that
 * the .prf names. In either mode it then loads the .pkf and .cdf files and every symbol file
 * listed by the .cmp data (PRF mode) or the .cdf data (otherwise). LcdbData holds each sub-file at
 * most once and answers part names and properties from whichever source the mode selects.
 * LcdbComponent is built from a .cmp component or a .cdf function, keys pin data by symbol pin
 * index, and Expand merges further gates into it.
 */
using Melnotro.AD4HAPI;
using CRLib;
using SDKImporter.Common;
using SDKImporter.Importers;
using SDKImporter.SMB;
using SDKImporter.Zuken.CR5000;
using SDKImporter.PKF;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PCB;
using SDKImporter.LogReport;

namespace SDKImporter.LCDB
{
    /// <summary>
    /// Every per-pin map is keyed by the symbol pin index. After Expand, a pinNumbers value can
    /// hold several comma-separated pin numbers, one per merged gate, in merge order.
    /// </summary>
    internal class LcdbComponent
    {
        private readonly Dictionary<int, string> pinTypes;
        /// <summary>
        /// Returns the pin's type text, or an empty string when the index has no type. PinLabel and
        /// PinSwapGroup below follow the same rule.
        /// </summary>
        public string PinType(int pinIdx)
        {
            if (!pinTypes.TryGetValue(pinIdx, out var value))
                return string.Empty;
            return value;
        }

        private readonly Dictionary<int, string> pinLabels;
        public string PinLabel(int pinIdx)
        {
            if (!pinLabels.TryGetValue(pinIdx, out var value))
                return string.Empty;
            return value;
        }

        /// <summary>
        /// Group names are the component Name followed by the 1-based position of the equivalence
        /// entry. For example, pins from the second entry of "NAND" map to "NAND2".
        /// </summary>
        private readonly Dictionary<int, string> pinSwapGroups;
        public string PinSwapGroup(int pinIdx)
        {
            if (!pinSwapGroups.TryGetValue(pinIdx, out var value))
                return string.Empty;
            return value;
        }

        /// <summary>
        /// Read through PinNumber. Values may be comma lists, and each element is a separate
        /// physical pin number.
        /// </summary>
        private readonly Dictionary<int, string> pinNumbers;

        private readonly Dictionary<int, bool> pinIsCommon;
        /// <summary>
        /// False both when the index is absent and when the stored flag was not "yes".
        /// </summary>
        public bool PinIsCommon(int pinIdx)
        {
            return pinIsCommon.TryGetValue(pinIdx, out var value) && value;
        }

        /// <summary>
        /// Every pin number of every gate, taken one element at a time from any comma list.
        /// </summary>
        public HashSet<string> AllPins { get; }
        /// <summary>
        /// Only pins that have a type and whose type is not a no-connect or power/ground type.
        /// Untyped pins are never included.
        /// </summary>
        public HashSet<string> FunctionalPins { get; }

        public HashSet<SMBData> Symbols { get; }
        public bool Valid { get; internal set; }

        public string Name { get; internal set; }
        public string Type { get; internal set; }
        public int GateCount { get; internal set; }
        public bool IsComplete { get; internal set; }

        /// <summary>
        /// Maps each symbol to the pin numbers reachable through its pins. The key set matches
        /// Symbols.
        /// </summary>
        public Dictionary<SMBData, HashSet<string>> SymbolPins { get; }

        /// <summary>
        /// Builds from a .cmp component. On a null argument it returns before any collection is
        /// created, so the object keeps null collections and Valid stays false.
        /// </summary>
        public LcdbComponent(LcdbData partData, CmpComponent component, string partName, ILogSection logSection)
        {
            if (partData == null || component == null)
                return;

            AllPins = new HashSet<string>();
            FunctionalPins = new HashSet<string>();
            Symbols = new HashSet<SMBData>();
            SymbolPins = new Dictionary<SMBData, HashSet<string>>();
            pinTypes = new Dictionary<int, string>();
            pinLabels = new Dictionary<int, string>();
            pinIsCommon = new Dictionary<int, bool>();
            pinNumbers = new Dictionary<int, string>();
            pinSwapGroups = new Dictionary<int, string>();

            IsComplete = false;

            Valid = false;
            Name = component.Name;
            Type = component.ComponentType;
            // A component that declares no gate count is treated as having one gate.
            GateCount = component.GateCount ?? 1;

            // eqCount advances for every entry, including skipped ones, so group names keep their
            // entry position. For example, with entries "1=2", "(3=4)", "5=6", pins 1 and 2 go to
            // Name+"1", and pins 5 and 6 go to Name+"3".
            int eqCount = 1;
            Dictionary<string, string> swapToNameMap = new Dictionary<string, string>();
            foreach (string equiv in component.Equivalence)
            {
                // Entries that contain a parenthesis never produce swap groups.
                if (!string.IsNullOrEmpty(equiv) && equiv.IndexOf('(') == -1)
                {
                    string toName = Name + eqCount.ToString();
                    // Both ',' and '=' separate names, so every name in one entry lands in the
                    // same group. For example, "1=2,3=4" places 1, 2, 3 and 4 together.
                    foreach (string equivPart in equiv.Split(','))
                    {
                        string[] equivStr = equivPart.Split('=');
                        foreach (string swapName in equivStr)
                        {
                            // A name listed in several entries keeps the group of the first entry.
                            if (!swapToNameMap.ContainsKey(swapName))
                                swapToNameMap.Add(swapName, toName);
                        }
                    }
                }
                eqCount++;
            }

            // Each pin index maps to an array of property values. The component's key indexes say
            // which slot holds the label, number, type and common flag. A slot is read only when
            // its key index is set.
            foreach (KeyValuePair<int, string[]> pinProp in component.Pins)
            {
                int pinIdx = pinProp.Key;
                string[] properties = pinProp.Value;
                for (int i = 0; i < properties.Length; i++)
                {
                    if (component.PinLabelKeyIdx.HasValue && (i == component.PinLabelKeyIdx.Value))
                        pinLabels.Add(pinIdx, properties[i]);
                    if (component.PinNumberKeyIdx.HasValue && (i == component.PinNumberKeyIdx.Value))
                    {
                        pinNumbers.Add(pinIdx, properties[i]);

                        // A number slot may itself be a comma list, and each element counts as a
                        // separate pin.
                        AllPins.UnionWith(properties[i].Split(','));
                    }
                    if (component.PinTypeKeyIdx.HasValue && (i == component.PinTypeKeyIdx.Value))
                        pinTypes.Add(pinIdx, properties[i]);
                    if (component.PinIsCommonKeyIdx.HasValue && (i == component.PinIsCommonKeyIdx.Value))
                        pinIsCommon.Add(pinIdx, properties[i].ToLower() == "yes");
                }

                // Equivalence entries are matched against the pin index written in decimal, not
                // against the pin number.
                if (swapToNameMap.TryGetValue(pinIdx.ToString(), out string swapGroup))
                {
                    if (!string.IsNullOrEmpty(swapGroup))
                        pinSwapGroups.Add(pinIdx, swapGroup);
                }
            }

            // Runs after all pins are read, so both the number map and the type map are complete.
            // NC, VCC and GND are excluded without regard to case. A typed pin such as "IN" with
            // number "3,4" adds both 3 and 4.
            foreach (var pin in pinNumbers)
            {
                if (pinTypes.TryGetValue(pin.Key, out string pinType))
                {
                    if (!string.IsNullOrEmpty(pinType) && !pinType.Equals("NC", System.StringComparison.InvariantCultureIgnoreCase) && !pinType.Equals("VCC", System.StringComparison.InvariantCultureIgnoreCase) && !pinType.Equals("GND", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        FunctionalPins.UnionWith(pin.Value.Split(','));
                    }
                }
            }

            // Names are looked up exactly as given, without an added extension. The Symbols
            // dictionary ignores case. Names with no loaded symbol are skipped silently.
            foreach (string symbolName in component.SymbolName)
            {
                if (!partData.Symbols.TryGetValue(symbolName, out SMBData symbol))
                    continue;

                if (symbol == null)
                    continue;

                // A symbol named twice is logged and skipped, so its SymbolPins entry comes from
                // its first occurrence.
                if (Symbols.Contains(symbol))
                {
                    if (logSection != null)
                        LogSectionHelper.AddError(logSection, $"Missing symbol '{symbolName}' while creating component '{Name}' of part '{partName}'. Part can be not complete!");
                    continue;
                }

                Symbols.Add(symbol);

                // Each symbol pin's PinId is looked up in pinNumbers, and comma lists are split so
                // the symbol collects the pin numbers of all gates.
                HashSet<string> symbolPins = new HashSet<string>();
                if (symbol.Pins != null)
                {
                    foreach (PinSMB symbolPin in symbol.Pins.Where(symbolPin => symbolPin != null))
                    {
                        if (pinNumbers.TryGetValue(symbolPin.PinId, out string pId))
                        {
                            if (!string.IsNullOrEmpty(pId))
                            {
                                symbolPins.UnionWith(pId.Split(','));
                            }
                        }
                    }
                }
                SymbolPins.Add(symbol, symbolPins);
            }

            // Set true once building finishes, even if no symbol was found.
            Valid = true;
        }

        /// <summary>
        /// Builds from a .cdf function. The optional ports map replaces a port key with another pin
        /// number. Collections are created before the null check, so even a rejected function
        /// leaves empty, usable sets.
        /// </summary>
        public LcdbComponent(LcdbData partData, CdbFunction function, string partName, ILogSection logSection, Dictionary<string, string> ports = null)
        {
            Valid = false;

            AllPins = new HashSet<string>();
            FunctionalPins = new HashSet<string>();
            Symbols = new HashSet<SMBData>();
            SymbolPins = new Dictionary<SMBData, HashSet<string>>();
            pinTypes = new Dictionary<int, string>();
            pinLabels = new Dictionary<int, string>();
            pinIsCommon = new Dictionary<int, bool>();
            pinNumbers = new Dictionary<int, string>();
            pinSwapGroups = new Dictionary<int, string>();
            IsComplete = false;

            if (partData == null || function?.Interface == null)
                return;

            Name = function.Name;
            // Parts and pin assignments are typed "parts"; any other function is typed "gate".
            Type = function is CdbPart || function is CdbPinAssign ? "parts" : "gate";
            // Starts at one, and each successful Expand call adds one.
            GateCount = 1;

            int eqCount = 1;
            Dictionary<string, string> swapToNameMap = new Dictionary<string, string>();
            foreach (string equiv in function.Equiv)
            {
                if (!string.IsNullOrEmpty(equiv) && equiv.IndexOf('(') == -1)
                {
                    string toName = Name + eqCount.ToString();
                    foreach (string equivPart in equiv.Split(','))
                    {
                        string[] equivStr = equivPart.Split('=');
                        foreach (string swapName in equivStr)
                        {
                            if (!swapToNameMap.ContainsKey(swapName))
                                swapToNameMap.Add(swapName, toName);
                        }
                    }
                }
                eqCount++;
            }

            // Only ports that reference a symbol pin contribute. Their data is keyed by that
            // symbol pin id.
            foreach (KeyValuePair<string, CdbInterfacePort> port in function.Interface.Ports)
            {
                if (port.Value.SymbPinId != null)
                {
                    // For a renamed port, the mapped value becomes the pin number and the original
                    // key becomes the label. For example, ports {"A":"3"} gives port "A" the
                    // number "3" and the label "A". Otherwise the key is the number and PortName
                    // is the label.
                    bool renamed = ports != null && ports.ContainsKey(port.Key);

                    string pinNumber = renamed ? ports[port.Key] : port.Key;
                    string pinLabel = renamed ? port.Key : port.Value.PortName;

                    // Dictionary.Add throws ArgumentException if two ports carry the same symbol
                    // pin id.
                    pinNumbers.Add(port.Value.SymbPinId.Value, pinNumber);
                    AllPins.Add(pinNumber);
                    if (!string.IsNullOrEmpty(pinLabel))
                        pinLabels.Add(port.Value.SymbPinId.Value, pinLabel);
                    if (!string.IsNullOrEmpty(port.Value.PortType))
                        pinTypes.Add(port.Value.SymbPinId.Value, port.Value.PortType);

                    // Swap groups are matched by the original port key, not by the renamed number.
                    if (swapToNameMap.TryGetValue(port.Key, out string swapGroup))
                    {
                        if (!string.IsNullOrEmpty(swapGroup))
                            pinSwapGroups.Add(port.Value.SymbPinId.Value, swapGroup);
                    }
                }
            }

            foreach (var pin in pinNumbers)
            {
                if (pinTypes.TryGetValue(pin.Key, out string pinType))
                {
                    // This filter also drops POWER and GROUND, which the other constructor does
                    // not exclude.
                    if (!string.IsNullOrEmpty(pinType) && !pinType.Equals("NC", System.StringComparison.InvariantCultureIgnoreCase) && !pinType.Equals("POWER", System.StringComparison.InvariantCultureIgnoreCase) && !pinType.Equals("GROUND", System.StringComparison.InvariantCultureIgnoreCase) && !pinType.Equals("VCC", System.StringComparison.InvariantCultureIgnoreCase) && !pinType.Equals("GND", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        FunctionalPins.UnionWith(pin.Value.Split(','));
                    }
                }
            }

            // ".smb" is appended because Symbols is keyed by symbol file name.
            foreach (string symbolName in function.SymbolNames())
            {
                if (!partData.Symbols.TryGetValue(symbolName + ".smb", out SMBData symbol))
                    continue;

                if (symbol == null)
                    continue;

                if (Symbols.Contains(symbol))
                {
                    if (logSection != null)
                        LogSectionHelper.AddError(logSection, $"Missing symbol '{symbolName}' while creating component '{Name}' of part '{partName}'. Part can be not complete!");
                    continue;
                }

                Symbols.Add(symbol);

                HashSet<string> symbolPins = new HashSet<string>();
                if (symbol.Pins != null)
                {
                    foreach (PinSMB symbolPin in symbol.Pins.Where(symbolPin => symbolPin != null))
                    {
                        if (pinNumbers.TryGetValue(symbolPin.PinId, out string pId))
                        {
                            if (!string.IsNullOrEmpty(pId))
                            {
                                symbolPins.UnionWith(pId.Split(','));
                            }
                        }
                    }
                }
                SymbolPins.Add(symbol, symbolPins);
            }

            // Unlike the .cmp constructor, the result is valid only when at least one symbol was
            // found.
            Valid = Symbols.Any();
        }

        /// <summary>
        /// Merges another gate's function into this component. On null input it returns false and
        /// leaves Valid false. Labels, types and swap groups are not updated; only pin numbers,
        /// AllPins, FunctionalPins and symbol pins change.
        /// </summary>
        public bool Expand(LcdbData partData, CdbFunction function, Dictionary<string, string> ports = null)
        {
            Valid = false;

            if (partData == null || function?.Interface == null)
                return false;

            // Counted before the ports are read, so GateCount equals the number of functions
            // merged so far, including the first.
            GateCount++;

            foreach (KeyValuePair<string, CdbInterfacePort> port in function.Interface.Ports)
            {
                if (port.Value.SymbPinId != null)
                {
                    // The same port renaming as in the constructor applies, but only to the
                    // number.
                    string pinNumber = ports != null && ports.ContainsKey(port.Key) ? ports[port.Key] : port.Key;

                    // The new number is appended only to a symbol pin index that already exists.
                    // For example, "3" becomes "3,11". A port on an unknown index reaches AllPins
                    // but not pinNumbers.
                    if (pinNumbers.TryGetValue(port.Value.SymbPinId.Value, out string pinNumbers1))
                    {
                        pinNumbers1 = pinNumbers1 + "," + pinNumber;
                        pinNumbers[port.Value.SymbPinId.Value] = pinNumbers1;
                    }

                    AllPins.Add(pinNumber);
                }

                // FunctionalPins is recomputed from the merged comma lists with the same type
                // filter as the function constructor. Since pinTypes is unchanged, only
                // already-typed indexes contribute.
                foreach (var pin in pinNumbers)
                {
                    if (pinTypes.TryGetValue(pin.Key, out string pinType))
                    {
                        if (!string.IsNullOrEmpty(pinType) && !pinType.Equals("NC", System.StringComparison.InvariantCultureIgnoreCase) && !pinType.Equals("POWER", System.StringComparison.InvariantCultureIgnoreCase) && !pinType.Equals("GROUND", System.StringComparison.InvariantCultureIgnoreCase) && !pinType.Equals("VCC", System.StringComparison.InvariantCultureIgnoreCase) && !pinType.Equals("GND", System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            FunctionalPins.UnionWith(pin.Value.Split(','));
                        }
                    }
                }
            }

            // A symbol seen for the first time here is added to Symbols and gets its pins in
            // SymbolPins.
            foreach (string symbolName in function.SymbolNames())
            {
                if (!partData.Symbols.TryGetValue(symbolName + ".smb", out SMBData symbol))
                    continue;

                if (symbol == null)
                    continue;

                // Pins are recomputed from the merged pinNumbers, so the sets include the numbers
                // of every gate merged so far.
                HashSet<string> symbolPins = new HashSet<string>();
                if (symbol.Pins != null)
                {
                    foreach (PinSMB symbolPin in symbol.Pins.Where(symbolPin => symbolPin != null))
                    {
                        if (pinNumbers.TryGetValue(symbolPin.PinId, out string pId))
                        {
                            if (!string.IsNullOrEmpty(pId))
                            {
                                symbolPins.UnionWith(pId.Split(','));
                            }
                        }
                    }
                }

                // For a symbol already present, the new pin numbers are merged into its existing
                // set.
                if (SymbolPins.TryGetValue(symbol, out HashSet<string> symPins))
                {
                    symPins.UnionWith(symbolPins);
                }
                else
                {
                    Symbols.Add(symbol);
                    SymbolPins.Add(symbol, symbolPins);
                }
            }

            // Recomputed so that a component that gained its first symbol here becomes valid.
            Valid = Symbols.Any();
            return true;
        }

        /// <summary>
        /// Compares only the symbol sets, the gate count and the full pin set. Names, labels, types
        /// and swap groups are ignored.
        /// </summary>
        public bool SameTo(LcdbComponent other)
        {
            if (other == null)
                return false;

            if (!Symbols.SetEquals(other.Symbols))
                return false;

            if (GateCount != other.GateCount)
                return false;

            if (!AllPins.SetEquals(other.AllPins))
                return false;

            return true;
        }

        /// <summary>
        /// A single number is returned for any gate index. Otherwise the gate index picks the
        /// element by position. For example, "3,11" gives "11" for gate 1 and an empty string for
        /// gate 2, while "7" gives "7" even for gate 5.
        /// </summary>
        public string PinNumber(int pinIdx, int gateIdx = 0)
        {
            if (!pinNumbers.TryGetValue(pinIdx, out string value))
                return string.Empty;

            string[] gatePins = value.Split(',');
            if (gatePins.Length == 1)
                return gatePins[0];
            if ((gatePins.Length > gateIdx) && (gateIdx >= 0))
                return gatePins[gateIdx];
            return string.Empty;
        }
    }

    /// <summary>
    /// Holds one instance of each library sub-file plus the loaded symbols. The loader fills it
    /// through the Add methods, and callers read parts through the accessors.
    /// </summary>
    internal class LcdbData : ZukenFileData
    {
        private PrfData TableDefinitions { get; set; }
        private DbfData TableData { get; set; }

        private CmpData ComponentData { get; set; }
        private PkfData PackageData { get; set; }
        private CdfData ComponentDefinitionData { get; set; }

        /// <summary>
        /// Keyed by symbol file name and compared without case.
        /// </summary>
        public Dictionary<string, SMBData> Symbols { get; set; }
        /// <summary>
        /// Evaluated on every access. No list is cached.
        /// </summary>
        public List<string> PartNames => GetPartNames();

        public Dictionary<string, string> PartProperties(string partName)
        {
            return GetPartProperties(partName);
        }

        public CmpComponent CmpComponent(string name)
        {
            return ComponentData?.GetComponent(name);
        }

        /// <summary>
        /// An empty set, not null, when no component data was loaded. CdfSymbolList below behaves
        /// the same way.
        /// </summary>
        public HashSet<string> CmpSymbolList
        {
            get
            {
                if (ComponentData == null)
                    return new HashSet<string>();
                return ComponentData.Symbols;
            }
        }

        public List<string> GetPkfFootprints(string name)
        {
            return PackageData?.GetFootprintsList(name);
        }

        /// <summary>
        /// These three return null when no table definitions were loaded.
        /// </summary>
        public string[] PrfComponentPropertyNames => TableDefinitions?.ComponentPropertyNames;
        public string[] PrfPinPropertyNames => TableDefinitions?.PinPropertyNames;
        public List<int> PrfComponentNameIdx => TableDefinitions?.ComponentNameIdx;

        public string[] GetComponentPropertyValues(string partName)
        {
            return TableData?.GetComponentPropertyValues(partName);
        }

        public HashSet<string> CdfSymbolList
        {
            get
            {
                if (ComponentDefinitionData == null)
                    return new HashSet<string>();
                return ComponentDefinitionData.Symbols;
            }
        }

        public CdbPart CdfPart(string name)
        {
            return ComponentDefinitionData?.GetPart(name);
        }
        public CdbPinAssign CdfPinAssign(string name)
        {
            return ComponentDefinitionData?.GetPinAssign(name);
        }
        public CdbFunction CdfFunction(string name)
        {
            return ComponentDefinitionData?.GetFunction(name);
        }
        public string CdfPackageRef(string name)
        {
            return ComponentDefinitionData?.GetPackageRef(name);
        }

        public bool IsPrfDriven { get; internal set; }

        public LcdbData(bool isPrfDriven)
        {
            TableDefinitions = null;
            TableData = null;
            ComponentData = null;

            Symbols = new Dictionary<string, SMBData>(System.StringComparer.InvariantCultureIgnoreCase);

            IsPrfDriven = isPrfDriven;
        }

        /// <summary>
        /// Each Add method sets its sub-file only once. A second call returns null and leaves the
        /// first instance in place, and the loader treats that null as a refusal.
        /// </summary>
        public PrfData AddTableDefinition(string name)
        {
            if (TableDefinitions != null)
                return null;

            TableDefinitions = new PrfData(name);
            return TableDefinitions;
        }

        public DbfData AddTableData(PrfData prfData, string name)
        {
            if (TableData != null)
                return null;

            TableData = new DbfData(prfData, name);
            return TableData;
        }

        public CmpData AddComponentData(PrfData prfData, string name)
        {
            if (ComponentData != null)
                return null;

            ComponentData = new CmpData(prfData, name);
            return ComponentData;
        }

        public PkfData AddPackageData(string name)
        {
            if (PackageData != null)
                return null;

            PackageData = new PkfData(name);
            return PackageData;
        }

        /// <summary>
        /// This overload stores an existing instance, which lets data cached in the share be
        /// reused.
        /// </summary>
        public PkfData AddPackageData(PkfData data)
        {
            if (PackageData != null)
                return null;

            PackageData = data;
            return PackageData;
        }

        public CdfData AddComponentDefinitionData(string name)
        {
            if (ComponentDefinitionData != null)
                return null;

            ComponentDefinitionData = new CdfData(name);
            return ComponentDefinitionData;
        }

        public CdfData AddComponentDefinitionData(CdfData data)
        {
            if (ComponentDefinitionData != null)
                return null;

            ComponentDefinitionData = data;
            return ComponentDefinitionData;
        }

        /// <summary>
        /// Table definitions are built only in PRF mode. Symbols are built in every mode. The
        /// result is always true.
        /// </summary>
        public bool Build()
        {
            if (IsPrfDriven)
                TableDefinitions?.Build();

            foreach (var symbol in Symbols.Values)
            {
                symbol.Build();
            }

            return true;
        }

        /// <summary>
        /// Returns null for an empty name or when the built part reports itself invalid.
        /// </summary>
        public LcdbPart GetPart(string partName, ILogSection logSection)
        {
            if (string.IsNullOrEmpty(partName))
                return null;
            LcdbPart ncdbPart = new LcdbPart(this, partName, logSection);
            return !ncdbPart.Valid ? null : ncdbPart;
        }

        /// <summary>
        /// In PRF mode, values are paired with property names by position, and a length mismatch
        /// gives null. Empty or "_" values are dropped, and a repeated name keeps its first value.
        /// For example, names A, B, A with values "1", "_", "2" give {A: "1"}.
        /// </summary>
        private Dictionary<string, string> GetPartProperties(string partName)
        {
            if (IsPrfDriven)
            {
                if (TableData == null || PrfComponentPropertyNames == null)
                    return null;

                string[] values = TableData.GetComponentPropertyValues(partName);

                if ((values == null) || (PrfComponentPropertyNames.Length != values.Length))
                    return null;

                Dictionary<string, string> properties = new Dictionary<string, string>();
                for (int i = 0; i < PrfComponentPropertyNames.Length; i++)
                {
                    string propName = PrfComponentPropertyNames[i];
                    string propValue = values[i];
                    if (!string.IsNullOrEmpty(propValue) && (propValue != "_") && !properties.ContainsKey(propName))
                        properties.Add(propName, propValue);
                }

                return properties;

            }
            else
            {
                if (ComponentDefinitionData == null)
                    return null;

                return ComponentDefinitionData.GetPartProperties(partName);
            }
        }

        /// <summary>
        /// In PRF mode without table data, part names fall through to the definition data. With
        /// neither source loaded, the result is an empty list.
        /// </summary>
        private List<string> GetPartNames()
        {
            if (IsPrfDriven && (TableData != null))
                return TableData.PartNames;
            if (ComponentDefinitionData != null)
                return ComponentDefinitionData.PartNames;
            return new List<string>();
        }
    }

    internal class LcdbLoader : ZukenFileDataLoader
    {
        private LcdbData lcdbData;

        public LoaderStatus Status { get; private set; }

        public event ProgressDelegate OnProgress;
        /// <summary>
        /// processedFileCount rises by one after each loaded sub-file. totalFileCount is raised by
        /// one for each symbol that is actually loaded.
        /// </summary>
        private long totalFileCount = 5;
        private long processedFileCount;
        public LcdbLoader(Document document, string fileName) : base(document, fileName)
        {
        }

        private bool cancel = false;
        /// <summary>
        /// Combines the current sub-loader's fraction with the files already finished. For example,
        /// 2 files done, a total of 5 and half of the current file give (2.5/5)*100 = 50. The value
        /// is reported as a percentage out of 100.
        /// </summary>
        public void ProgressHandler(object sender, ProgressEventArgs e)
        {
            float progress = (float)e.TotalProgressed / (float)e.TotalCount;

            // Reset before each report so that cancel reflects only the latest listener answer,
            // and stays false when nobody listens.
            cancel = false;

            if (OnProgress == null)
                return;

            int progressPercentage = (int)(((float)(processedFileCount + progress) / (float)totalFileCount) * 100);
            ProgressEventArgs ea = new ProgressEventArgs(100, progressPercentage);
            OnProgress(this, ea);
            cancel = ea.Cancel;
        }

        /// <summary>
        /// Returns silently when the data is not an LcdbData or when the file has no directory
        /// part. Every sibling file is resolved against that directory.
        /// </summary>
        public override void LoadFromFile(string fileName, ZukenFileDataShare share, ZukenFileData data)
        {
            lcdbData = data as LcdbData;
            if (lcdbData == null)
                return;

            string directoryName = Path.GetDirectoryName(fileName);
            if (directoryName == null)
                return;

            bool isPrfDriven = lcdbData.IsPrfDriven;

            if (isPrfDriven)
            {
                // load prf definition data
                PrfLoader prfLoader = new PrfLoader(Document, fileName);
                prfLoader.OnProgress += new ProgressDelegate(ProgressHandler);

                // A null result means table definitions were already loaded. This is logged as an
                // error and ends the load.
                PrfData prfData = lcdbData.AddTableDefinition(Path.GetFileName(fileName));
                if (prfData == null)
                {
                    LogError(@"Cannot read .prf Part Definition file " + fileName + ".");
                    return;
                }

                prfLoader.LoadFromFile(fileName, share, prfData);

                if (!prfData.Valid())
                {
                    LogError(@"Invalid .prf Part Definition data " + fileName + ".");
                    return;
                }

                LogEvent(@"Successfully loaded .prf Part Definition data " + fileName + ".");
                processedFileCount++;

                // The .prf names the .dbf and .cmp files relative to its own folder. An empty name
                // skips that file, but a named file that is missing ends the whole load.
                string dbfFile = prfData.DataBaseFile;

                if (!string.IsNullOrEmpty(dbfFile))
                {
                    string dbfFilePath = Path.Combine(directoryName, dbfFile);
                    if (File.Exists(dbfFilePath))
                    {
                        DbfLoader dbfLoader = new DbfLoader(Document, dbfFilePath);
                        dbfLoader.OnProgress += new ProgressDelegate(ProgressHandler);

                        DbfData dbfData = lcdbData.AddTableData(prfData, Path.GetFileName(dbfFile));
                        // When table data already exists, the file is neither loaded nor counted
                        // toward progress.
                        if (dbfData != null)
                        {
                            dbfLoader.LoadFromFile(dbfFilePath, share, dbfData);
                            processedFileCount++;

                            if (dbfData.Valid)
                                LogEvent(@"Successfully loaded .dbf database file " + dbfFilePath + ".");
                        }
                    }

                    else
                    {
                        LogError(@"Cannot find .dbf database file " + dbfFilePath + ".");
                        return;
                    }
                }

                // Handled the same way as the .dbf file above, including an early return when the
                // file is missing.
                string componentFile = prfData.ComponentFile;

                if (!string.IsNullOrEmpty(componentFile))
                {
                    string componentFilePath = Path.Combine(directoryName, componentFile);
                    if (File.Exists(componentFilePath))
                    {
                        CmpLoader componentLoader = new CmpLoader(Document, componentFilePath);
                        componentLoader.OnProgress += new ProgressDelegate(ProgressHandler);

                        CmpData componentData = lcdbData.AddComponentData(prfData, Path.GetFileName(componentFile));
                        if (componentData != null)
                        {
                            componentLoader.LoadFromFile(componentFilePath, share, componentData);
                            processedFileCount++;

                            if (componentData.Valid)
                                LogEvent(@"Successfully loaded .cmp component file " + componentFilePath + ".");
                        }
                    }
                    else
                    {
                        LogError(@"Cannot find .cmp component file " + componentFilePath + ".");
                        return;
                    }
                }
            }

            // load .pkf file for part's package and footprints names
            string pkfFileName = Path.ChangeExtension(fileName, "pkf");
            // Falls back to cdb.pkf in the same folder. For example, lib/parts.prf tries
            // lib/parts.pkf and then lib/cdb.pkf.
            if (!File.Exists(pkfFileName))
            {
                pkfFileName = string.Intern("cdb.pkf");
                pkfFileName = Path.Combine(directoryName, pkfFileName);
            }

            if (File.Exists(pkfFileName))
            {
                // Valid package data found in the share is reused without loading and without
                // counting toward progress.
                if ((share?.Get(pkfFileName) is PkfData pkfData) && pkfData.Valid)
                {
                    lcdbData.AddPackageData(pkfData);
                }
                else
                {
                    PkfLoader packageLoader = new PkfLoader(Document, pkfFileName);
                    packageLoader.OnProgress += new ProgressDelegate(ProgressHandler);

                    pkfData = lcdbData.AddPackageData(Path.GetFileName(pkfFileName));
                    if (pkfData != null)
                    {
                        packageLoader.LoadFromFile(pkfFileName, share, pkfData);
                        processedFileCount++;

                        if (pkfData.Valid)
                            LogEvent(@"Successfully loaded .pkf package footprints assignment file " + pkfFileName + ".");
                    }
                }
            }
            else
            {
                // A missing .pkf file is only a warning, and loading continues.
                LogWarning(@"Cannot find .pkf package footprints assignment file " + pkfFileName + ".");
            }

            // load .cdf file for connectivity and symbol references
            string cdfFileName = Path.ChangeExtension(fileName, "cdf");
            // Uses the same fallback rule as the .pkf file, with cdb.cdf as the default name.
            if (!File.Exists(cdfFileName))
            {
                cdfFileName = string.Intern("cdb.cdf");
                cdfFileName = Path.Combine(directoryName, cdfFileName);
            }

            if (File.Exists(cdfFileName))
            {
                // Valid definition data in the share is reused without reloading.
                if ((share?.Get(cdfFileName) is CdfData cdfData) && cdfData.Valid)
                {
                    lcdbData.AddComponentDefinitionData(cdfData);
                }
                else
                {
                    CdfLoader componentLoader = new CdfLoader(Document, cdfFileName);
                    componentLoader.OnProgress += new ProgressDelegate(ProgressHandler);

                    cdfData = lcdbData.AddComponentDefinitionData(Path.GetFileName(cdfFileName));
                    if (cdfData != null)
                    {
                        componentLoader.LoadFromFile(cdfFileName, share, cdfData);
                        processedFileCount++;

                        if (cdfData.Valid)
                            LogEvent(@"Successfully loaded .cdf component definition file " + cdfFileName + ".");
                    }
                }
            }
            else
            {
                LogWarning(@"Cannot find .cdf component definition file " + cdfFileName + ".");
            }

            // load all symbol files
            HashSet<string> symbolFileNames = isPrfDriven ? lcdbData.CmpSymbolList : lcdbData.CdfSymbolList;
            // The symbol list comes from the .cmp data in PRF mode and from the .cdf data
            // otherwise.
            foreach (string symbolFileName in symbolFileNames)
            {
                string symbolPath = Path.Combine(directoryName, symbolFileName);
                // Symbols are first looked for next to the library, then in an "smb" subfolder
                // joined with a backslash.
                if (!File.Exists(symbolPath))
                    symbolPath = Path.Combine(directoryName + "\\smb", symbolFileName);

                if (!File.Exists(symbolPath))
                {
                    LogError(@"Cannot find symbol file " + symbolPath + ".");
                    continue;
                }

                // A symbol already cached under the same path is reused and is not counted toward
                // progress.
                if ((share?.Get(symbolPath) is SMBData symbol))
                {
                    lcdbData.Symbols.Add(symbolFileName, symbol);
                    continue;
                }

                symbol = new SMBData(symbolFileName);

                // Raised before loading, so the percentage accounts for this symbol while it
                // loads.
                totalFileCount++;
                SMBLoader symbolLoader = new SMBLoader();
                symbolLoader.OnProgress += new ProgressDelegate(ProgressHandler);
                symbolLoader.LoadFromFile(symbolPath, symbol);

                // A file without a root is rejected: it is neither cached nor added to Symbols.
                if (symbol.Root == null)
                {
                    LogError($"File '{symbolPath}' is not Zuken symbol ASCII file and could not be imported!.");
                    continue;
                }

                // Cached by full path, so other libraries that reference the same file reuse this
                // instance.
                share?.Add(symbolPath, symbol);

                lcdbData.Symbols.Add(symbolFileName, symbol);

                LogEvent(@"Successfully loaded symbol file " + symbolPath + ".");
                processedFileCount++;
            }

            // Reached only when loading runs to the end; the early returns above skip it.
            RestoreRootLogSection();
        }
    }
}
