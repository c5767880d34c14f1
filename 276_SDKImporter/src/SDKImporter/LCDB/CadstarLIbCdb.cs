namespace SDKImporter.LCDB
{
    /// <summary>
    /// <c>CdfInterface</c> port definition
    /// </summary>
    internal class CdbInterfacePort
    {
        /// <summary>
        /// Return the SymbPin id
        /// </summary>
        public int? SymbPinId { get; set; }

        /// <summary>
        /// Return the Port name
        /// </summary>
        public string? PortName { get; set; }

        /// <summary>
        /// Return the Port Type ( IN, OUT,BIDIR,PWR)
        /// </summary>
        public string? PortType { get; set; }

        /// <summary>
        /// Properties dictionary
        /// </summary>
        public Dictionary<string, string> Properties { get; set; }

        public CdbInterfacePort()
        {
            Properties = new Dictionary<string, string>();
        }

        /// <summary>
        /// Add property to the port
        /// </summary>
        /// <param name="name">Name of the property</param>
        /// <param name="value">Value of the property</param>
        /// <returns>true in case of new name</returns>
        public bool AddProperty(string name, string value)
        {
            // The first value for a name is kept; a duplicate is refused and returns false.
            if (Properties.ContainsKey(name))
            {
                return false;
            }

            Properties.Add(name, value);
            return true;
        }
    }

    /// <summary>
    /// Function interface class
    /// </summary>
    internal class CdfInterface
    {

        /// <summary>
        /// Returns dictionary of the ports
        /// </summary>
        public Dictionary<string, CdbInterfacePort> Ports { get; }

        public CdfInterface()
        {
            Ports = new Dictionary<string, CdbInterfacePort>();
        }

        /// <summary>
        /// Add port
        /// </summary>
        /// <param name="name">Port name</param>
        /// <returns>Port in case of new id </returns>
        public CdbInterfacePort AddPort(string name)
        {
            // A duplicate port name returns null instead of a port, so callers must check before
            // use.
            if (Ports.ContainsKey(name))
            {
                return null;
            }

            CdbInterfacePort port = new CdbInterfacePort();
            Ports.Add(name, port);
            return port;
        }
    }

    internal class CdbFunction
    {
        public string Name { get; }
        public List<string>? Equiv { get; set; }
        public CdfInterface? Interface { get; set; }
        public Dictionary<string, string> Properties { get; set; }

        /// <summary>
        /// True only when at least one symbol name property exists and an interface is set.
        /// </summary>
        public bool HaveSymbolAndInterface => SymbolNames().Any() && Interface != null;

        public CdbFunction(string name)
        {
            Name = name;
            Properties = new Dictionary<string, string>();
            Equiv = new List<string>();
        }

        /// <summary>
        /// Add property to the function
        /// </summary>
        /// <param name="name">Name of the property</param>
        /// <param name="value">Value of the property</param>
        /// <returns>true in case of new name</returns>
        public bool AddProperty(string name, string value)
        {
            if (Properties.ContainsKey(name))
            {
                return false;
            }

            Properties.Add(name, value);
            return true;
        }

        public HashSet<string> SymbolNames()
        {
            HashSet<string> result = new HashSet<string>();
            // Every property whose key starts with "symbolName", compared with case, gives a
            // symbol; the set drops duplicate names.
            foreach (KeyValuePair<string, string> property in Properties.Where(property => property.Key.StartsWith("symbolName")))
            {
                result.Add(property.Value);
            }
            return result;
        }
    }


    internal class CdbFunctionInst
    {
        /// <summary>
        /// Returns a reference to a <c>CdbFunction</c>
        /// </summary>
        public string? FunctionRef { get; set; }
        /// <summary>
        /// Returns a dictionary with bindings between the interface and the ref pin to use in connecting the two functions.
        /// </summary>
        public Dictionary<string, string> Ports { get; set; }


        public CdbFunctionInst()
        {
            Ports = new Dictionary<string, string>();
        }
    }

    /// <summary>
    /// Represents function port assignment
    /// </summary>
    internal class CdbPinAssign : CdbFunction
    {
        /// <summary>
        /// Returns a list of <c>CdbFunctionInst</c>.
        /// </summary>
        public List<CdbFunctionInst> Internal { get; set; }

        public CdbPinAssign(string name) : base(name)
        {
            Internal = new List<CdbFunctionInst>();
        }
    }

    /// <summary>
    /// Represents a part
    /// </summary>
    internal class CdbPart : CdbFunction
    {
        public string PackageRef { get; set; }
        public string PinAssignRef { get; set; }

        public bool? UseInSchema { get; set; }
        public bool? UseInLayout { get; set; }
        public bool? InPartList { get; set; }

        public CdbPart(string name) : base(name)
        {
        }
    }
}
