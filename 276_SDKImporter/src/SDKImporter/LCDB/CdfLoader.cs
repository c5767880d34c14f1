/*
 * Parses a .cdf library file, read as an EDIFNode tree, into a CdfData that holds parts, pin
 * assignments and functions keyed by name. CdfLoader.LoadFromFile hands the file to EDIFLoader,
 * then walks the top-level nodes and sends each part, pinAssign and function node to its reader.
 * Each reader calls the matching Add method on CdfData and fills the returned object from the
 * node's children, using ReadInterface for interface children and ReadFunctionInst for funcInst
 * children. ReadFullData(false) has to be called before loading to limit the walk to parts and
 * their packageRef. When the walk ends without being cancelled, data that has at least one part is
 * added to the share under the file name.
 */
using CRLib;
using EDIF;
using System;
using System.Collections.Generic;
using System.Linq;
using SDKImporter.Common;
using SDKImporter.Zuken.CR5000;

namespace SDKImporter.LCDB
{
    /// <summary>
    /// Holds the node names that the loader matches case-insensitively, together with the in-memory
    /// model that CdfLoader fills.
    /// </summary>
    class CdfData : ZukenFileData
    {
        /// <summary>
        /// Top-level header node that the loader skips without reading it.
        /// </summary>
        public const string JapaneseCoddingKey = "Japanese_coding:";
        public const string PartKey = "part";
        public const string PackageRefKey = "packageRef";
        public const string PropertyKey = "property";
        public const string UseInSchemaKey = "useInSchema";
        public const string UseInLayoutKey = "useInLayout";
        public const string InPartsListKey = "inPartsList";
        public const string PortKey = "port";
        public const string SymbPinIdKey = "symbPinId";
        public const string PortNameKey = "portName";
        public const string PortTypeKey = "portType";
        public const string FunctionKey = "function";
        public const string FunctionRefKey = "functionRef";
        public const string FuncInstKey = "funcInst";
        public const string PinAssignKey = "pinAssign";
        public const string PinAssignRefKey = "pinAssignRef";
        public const string InterfaceKey = "interface";
        public const string InternalKey = "internal";
        public const string EquivKey = "equiv";
        public const string MatchKey = "match";
        /// <summary>
        /// Property keys that start with this prefix name symbols, which GetSymbols collects.
        /// </summary>
        public const string SymbolNameKey = "symbolName";

        /// <summary>
        /// Each map is keyed by value 1 of the defining node. The Add methods use Dictionary.Add,
        /// so a second part, pin assignment or function with the same name throws
        /// ArgumentException.
        /// </summary>
        public Dictionary<string, CdbPart> Parts { get; set; }
        public Dictionary<string, CdbPinAssign> PinAssigns { get; set; }
        public Dictionary<string, CdbFunction> Functions { get; set; }
        /// <summary>
        /// Only parts count. A file that holds only functions or pin assignments is not valid, and
        /// the loader does not share it.
        /// </summary>
        public bool Valid => Parts.Any();
        /// <summary>
        /// Rebuilt on every read by scanning all three maps.
        /// </summary>
        public HashSet<string> Symbols => GetSymbols();
        public List<string> PartNames { get { return Parts.Keys.ToList(); } }

        public CdfData(string fileName)
        {
            FileName = fileName;
            Parts = new Dictionary<string, CdbPart>();
            PinAssigns = new Dictionary<string, CdbPinAssign>();
            Functions = new Dictionary<string, CdbFunction>();
        }

        public CdbPart AddPart(string name)
        {
            var part = new CdbPart(name);
            Parts.Add(name, part);
            return part;
        }

        public CdbPinAssign AddPinAssign(string name)
        {
            var pinAssign = new CdbPinAssign(name);
            PinAssigns.Add(name, pinAssign);
            return pinAssign;
        }

        public CdbFunction AddFunction(string name)
        {
            var function = new CdbFunction(name);
            Functions.Add(name, function);
            return function;
        }

        /// <summary>
        /// Gathers the value of every property whose key starts with symbolName from functions, pin
        /// assignments and parts, and appends .smb to each. The prefix test uses
        /// string.StartsWith(string), which is case-sensitive. For example, properties
        /// symbolName=NAND on one part and symbolName2=NAND on another give the single entry
        /// NAND.smb, because the set drops duplicates.
        /// </summary>
        HashSet<string> GetSymbols()
        {
            HashSet<string> symbols = new HashSet<string>();

            foreach (var f in Functions.Values)
            {
                foreach (var b in f.Properties.Where(property => property.Key.StartsWith(SymbolNameKey)))
                {
                    symbols.Add(b.Value + ".smb");
                }
            }

            foreach (var p in PinAssigns.Values)
            {
                foreach (var b in p.Properties.Where(property => property.Key.StartsWith(SymbolNameKey)))
                {
                    symbols.Add(b.Value + ".smb");
                }
            }

            foreach (var p in Parts.Values)
            {
                foreach (var b in p.Properties.Where(property => property.Key.StartsWith(SymbolNameKey)))
                {
                    symbols.Add(b.Value + ".smb");
                }
            }

            return symbols;
        }

        /// <summary>
        /// An unknown part yields null rather than an empty dictionary, so callers must check the
        /// result.
        /// </summary>
        public Dictionary<string, string> GetPartProperties(string partName)
        {
            if (!Parts.TryGetValue(partName, out var result))
            {
                return null;
            }
            return result.Properties;
        }

        /// <summary>
        /// Like the other lookups below, an unknown name yields null.
        /// </summary>
        public CdbPart GetPart(string partName)
        {
            if (!Parts.TryGetValue(partName, out var result))
            {
                return null;
            }
            return result;
        }

        public CdbPinAssign GetPinAssign(string pinAssignName)
        {
            if (!PinAssigns.TryGetValue(pinAssignName, out var result))
            {
                return null;
            }
            return result;
        }

        public CdbFunction GetFunction(string functionName)
        {
            if (!Functions.TryGetValue(functionName, out var result))
            {
                return null;
            }
            return result;
        }

        public Dictionary<string, string> GetPinAssignProperties(string pinAssignName)
        {
            if (!PinAssigns.TryGetValue(pinAssignName, out var result))
            {
                return null;
            }
            return result.Properties;
        }

        public Dictionary<string, string> GetFunctionProperties(string functionName)
        {
            if (!Functions.TryGetValue(functionName, out var result))
            {
                return null;
            }
            return result.Properties;
        }

        /// <summary>
        /// Unlike the other lookups, a missing part gives string.Empty instead of null.
        /// </summary>
        public string GetPackageRef(string name)
        {
            if (!Parts.TryGetValue(name, out var result))
            {
                return string.Empty;
            }
            return result.PackageRef;
        }
    }

    class CdfLoader : ZukenFileDataLoader
    {
        CdfData fileData;
        /// <summary>
        /// When false, only top-level part nodes and their packageRef children are read.
        /// </summary>
        bool fullData = true;
        /// <summary>
        /// Number of top-level nodes and how many of them have been visited. Both feed
        /// ProgressEventArgs and are only updated while a progress handler is attached.
        /// </summary>
        long totalCount;
        long processedCount;

        public LoaderStatus Status { get; private set; }

        public CdfLoader(Document document, string fileName) : base(document, fileName)
        {
            fullData = true;
        }

        public void ReadFullData(bool fullData)
        {
            this.fullData = fullData;
        }

        /// <summary>
        /// Returns at once unless data is a CdfData. The parsed result goes into that object, not
        /// into a new one.
        /// </summary>
        public override void LoadFromFile(string fileName, ZukenFileDataShare share, ZukenFileData data)
        {
            fileData = data as CdfData;

            if (fileData == null)
            {
                return;
            }

            var doc = new EDIFNode(0);

            var loader = new EDIFLoader(true);

            // Parser progress goes to the same handlers, so they receive events from both the
            // parse and the node walk.
            if (OnProgress != null)
            {
                loader.OnProgress += OnProgress;
            }

            loader.LoadFromFile(fileName, doc);

            // An empty tree returns before the share step, and data is left without parts.
            if (!doc.Childs.Any())
            {
                return;
            }

            if (OnProgress != null)
            {
                totalCount = doc.ChildCount;
            }

            // With fullData off, the filter drops everything except part nodes, so function and
            // pinAssign nodes are never read.
            foreach (var node in doc.Childs.Where(node => fullData || node.NameIs(CdfData.PartKey, StringComparison.OrdinalIgnoreCase)))
            {
                // Each visited node bumps the counter before it is handled. A handler that sets
                // Cancel stops the walk, and the data is then not shared, although whatever was
                // already read stays in fileData.
                if (OnProgress != null)
                {
                    processedCount++;
                    DoProgress(out var cancel);
                    if (cancel)
                    {
                        return;
                    }
                }

                if (node.NameIs(CdfData.JapaneseCoddingKey, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                if (node.NameIs(CdfData.FunctionKey, StringComparison.OrdinalIgnoreCase))
                {
                    ReadFunction(node);
                    continue;
                }

                if (node.NameIs(CdfData.PinAssignKey, StringComparison.OrdinalIgnoreCase))
                {
                    ReadPinAssign(node);
                    continue;
                }

                if (node.NameIs(CdfData.PartKey, StringComparison.OrdinalIgnoreCase))
                {
                    ReadPart(node);
                    continue;
                }

                // Any other top-level node is logged with its Tag, which the message reports as
                // the line, and the walk goes on.
                LogError($"Unknown .cdf file node '{node.Name}' at line '{node.Tag}'.");
            }

            if (fileData.Valid)
            {
                share?.Add(fileName, data);
            }
        }

        /// <summary>
        /// Builds a pin assignment named by value 1. An interface child becomes its CdfInterface,
        /// equiv adds an equivalent name, internal lists function instances, and property adds a
        /// key/value pair. An equiv node with one value, or a property node with fewer than three
        /// values, falls through to the unknown-node log.
        /// </summary>
        private void ReadPinAssign(EDIFNode pinAssignNode)
        {
            if (!pinAssignNode.NameIs(CdfData.PinAssignKey, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            var pinAssign = fileData.AddPinAssign(pinAssignNode.GetValue(1));

            if (pinAssign == null)
            {
                return;
            }

            foreach (var node in pinAssignNode.Childs)
            {
                if (node.NameIs(CdfData.InterfaceKey, StringComparison.OrdinalIgnoreCase))
                {
                    pinAssign.Interface = ReadInterface(node);
                    continue;
                }

                if (node.NameIs(CdfData.EquivKey, StringComparison.OrdinalIgnoreCase) && node.ValueCount > 1)
                {
                    pinAssign.Equiv.Add(node.GetValue(1));
                    continue;
                }

                // Each funcInst child becomes a CdbFunctionInst, appended in file order. Any other
                // child is logged against the internal node.
                if (node.NameIs(CdfData.InternalKey, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var childNode in node.Childs)
                    {
                        if (childNode.NameIs(CdfData.FuncInstKey, StringComparison.OrdinalIgnoreCase))
                        {
                            var funcInst = ReadFunctionInst(childNode);
                            if (funcInst != null)
                            {
                                pinAssign.Internal.Add(funcInst);
                            }
                        }
                        else
                        {
                            LogError($"Unknown node '{node.Name}' child '{childNode.Name}' at line '{childNode.Tag}'.");
                        }
                    }
                    continue;
                }

                // Value 1 is the property key and value 2 is its value.
                if (node.NameIs(CdfData.PropertyKey, StringComparison.OrdinalIgnoreCase) && node.ValueCount > 2)
                {
                    pinAssign.AddProperty(node.GetValue(1), node.GetValue(2));
                    continue;
                }

                LogError($"Unknown node '{pinAssignNode.Name}' child '{node.Name}' at line '{node.Tag}'.");
            }
        }

        /// <summary>
        /// Creates the part from value 1 and fills it from its children. With fullData off, only
        /// packageRef is read, which is what GetPackageRef needs.
        /// </summary>
        private void ReadPart(EDIFNode partNode)
        {
            if (!partNode.NameIs(CdfData.PartKey, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            var part = fileData.AddPart(partNode.GetValue(1));

            if (part == null)
            {
                return;
            }

            foreach (var node in partNode.Childs.Where(node => fullData || node.NameIs(CdfData.PackageRefKey, StringComparison.OrdinalIgnoreCase)))
            {
                if (node.NameIs(CdfData.PackageRefKey, StringComparison.OrdinalIgnoreCase))
                {
                    part.PackageRef = node.GetValue(1);
                    continue;
                }

                if (node.NameIs(CdfData.PinAssignRefKey, StringComparison.OrdinalIgnoreCase))
                {
                    part.PinAssignRef = node.GetValue(1);
                    continue;
                }

                if (node.NameIs(CdfData.InterfaceKey, StringComparison.OrdinalIgnoreCase))
                {
                    part.Interface = ReadInterface(node);
                    continue;
                }

                if (node.NameIs(CdfData.EquivKey, StringComparison.OrdinalIgnoreCase) && node.ValueCount > 1)
                {
                    part.Equiv.Add(node.GetValue(1));
                    continue;
                }

                // useInSchema, useInLayout and inPartsList pass through GetNodeValueAsBool, so any
                // value other than Y or N is stored as null.
                if (node.NameIs(CdfData.UseInSchemaKey, StringComparison.OrdinalIgnoreCase))
                {
                    part.UseInSchema = GetNodeValueAsBool(node);
                    continue;
                }

                if (node.NameIs(CdfData.UseInLayoutKey, StringComparison.OrdinalIgnoreCase))
                {
                    part.UseInLayout = GetNodeValueAsBool(node);
                    continue;
                }

                if (node.NameIs(CdfData.InPartsListKey, StringComparison.OrdinalIgnoreCase))
                {
                    part.InPartList = GetNodeValueAsBool(node);
                    continue;
                }

                if (node.NameIs(CdfData.PropertyKey, StringComparison.OrdinalIgnoreCase) && node.ValueCount > 2)
                {
                    part.AddProperty(node.GetValue(1), node.GetValue(2));
                    continue;
                }

                LogError($"Unknown node '{partNode.Name}' child '{node.Name}' at line '{node.Tag}'.");
            }
        }

        /// <summary>
        /// Follows the pattern of ReadPinAssign but accepts only interface, equiv and property
        /// children. Anything else is logged.
        /// </summary>
        private void ReadFunction(EDIFNode functionNode)
        {
            if (!functionNode.NameIs(CdfData.FunctionKey, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            var function = fileData.AddFunction(functionNode.GetValue(1));

            if (function == null)
            {
                return;
            }

            foreach (var node in functionNode.Childs.Where(node => fullData || node.NameIs(CdfData.PackageRefKey, StringComparison.OrdinalIgnoreCase)))
            {
                if (node.NameIs(CdfData.InterfaceKey, StringComparison.OrdinalIgnoreCase))
                {
                    function.Interface = ReadInterface(node);
                    continue;
                }

                if (node.NameIs(CdfData.EquivKey, StringComparison.OrdinalIgnoreCase) && node.ValueCount > 1)
                {
                    function.Equiv.Add(node.GetValue(1));
                    continue;
                }

                if (node.NameIs(CdfData.PropertyKey, StringComparison.OrdinalIgnoreCase) && node.ValueCount > 2)
                {
                    function.AddProperty(node.GetValue(1), node.GetValue(2));
                    continue;
                }

                LogError($"Unknown node '{functionNode.Name}' child '{node.Name}' at line '{node.Tag}'.");
            }
        }

        /// <summary>
        /// Returns null only for a node that is not an interface node. Otherwise it returns a
        /// CdfInterface with one port for each port child that has a name value. Other children,
        /// including port nodes with no value after the name, are logged as unknown.
        /// </summary>
        private CdfInterface ReadInterface(EDIFNode partNode)
        {
            if (!partNode.NameIs(CdfData.InterfaceKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            CdfInterface result = new CdfInterface();

            foreach (var node in partNode.Childs.Where(node => fullData || node.NameIs(CdfData.PackageRefKey, StringComparison.OrdinalIgnoreCase)))
            {
                if (node.NameIs(CdfData.PortKey, StringComparison.OrdinalIgnoreCase) && node.ValueCount > 1)
                {
                    var interfacePort = result.AddPort(node.GetValue(1));
                    if (interfacePort != null)
                    {
                        // Port children with fewer than two values are skipped without logging,
                        // before their name is checked.
                        foreach (var childNode in node.Childs.Where(portNode => portNode.ValueCount > 1))
                        {
                            if (childNode.NameIs(CdfData.SymbPinIdKey, StringComparison.OrdinalIgnoreCase))
                            {
                                // A non-numeric symbPinId such as A3 fails TryParse and leaves
                                // SymbPinId as it was.
                                if (int.TryParse(childNode.GetValue(1), out var pinId))
                                {
                                    interfacePort.SymbPinId = pinId;
                                }
                                continue;
                            }

                            if (childNode.NameIs(CdfData.PortNameKey, StringComparison.OrdinalIgnoreCase))
                            {
                                interfacePort.PortName = childNode.GetValue(1);
                                continue;
                            }

                            if (childNode.NameIs(CdfData.PortTypeKey, StringComparison.OrdinalIgnoreCase))
                            {
                                interfacePort.PortType = childNode.GetValue(1);
                                continue;
                            }

                            if (childNode.NameIs(CdfData.PropertyKey, StringComparison.OrdinalIgnoreCase) && childNode.ValueCount > 2)
                            {
                                interfacePort.AddProperty(childNode.GetValue(1), childNode.GetValue(2));
                                continue;
                            }

                            LogError($"Unknown node '{node.Name}' child '{childNode.Name}' at line '{childNode.Tag}'.");
                        }
                    }
                    continue;
                }

                LogError($"Unknown node '{partNode.Name}' child '{node.Name}' at line '{node.Tag}'.");
            }

            return result;
        }

        /// <summary>
        /// Reads a funcInst into the referenced function name and a map from each port name to
        /// value 1 of that port's first match child.
        /// </summary>
        private CdbFunctionInst ReadFunctionInst(EDIFNode functioninstNode)
        {
            if (!functioninstNode.NameIs(CdfData.FuncInstKey, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            CdbFunctionInst result = new CdbFunctionInst();

            foreach (var node in functioninstNode.Childs)
            {
                if (node.NameIs(CdfData.FunctionRefKey, StringComparison.OrdinalIgnoreCase) && node.ValueCount > 1)
                {
                    result.FunctionRef = node.GetValue(1);
                    continue;
                }

                if (node.NameIs(CdfData.PortKey, StringComparison.OrdinalIgnoreCase) && node.ValueCount > 1)
                {
                    var name = node.GetValue(1);
                    // A port with no match child, or a match child with too few values, is dropped
                    // without logging.
                    var matchNode = node.FindChildrenByName(CdfData.MatchKey).FirstOrDefault();
                    if (matchNode != null && matchNode.ValueCount > 1)
                    {
                        result.Ports.Add(name, matchNode.GetValue(1));
                    }
                    continue;
                }

                LogError($"Unknown node '{functioninstNode.Name}' child '{node.Name}' at line '{node.Tag}'.");
            }
            return result;
        }

        public event ProgressDelegate OnProgress;

        /// <summary>
        /// Reports totalCount and processedCount to the handlers. cancel takes whatever value
        /// Cancel holds after they return.
        /// </summary>
        private void DoProgress(out bool cancel)
        {
            cancel = false;
            if (OnProgress == null)
            {
                return;
            }
            var args = new ProgressEventArgs(totalCount, processedCount);
            OnProgress(this, args);
            cancel = args.Cancel;
        }

        /// <summary>
        /// Maps Y to true and N to false, ignoring case, so y gives true and n gives false. A null
        /// node or any other value, such as Yes, yields null.
        /// </summary>
        private bool? GetNodeValueAsBool(EDIFNode node, int index = 1)
        {
            if (node == null)
            {
                return null;
            }

            var value = node.GetValue(index);
            if (string.Equals(value, "Y", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(value, "N", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return null;
        }

    }
}
