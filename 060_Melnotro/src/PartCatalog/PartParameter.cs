/*
 * Holds one parameter's name, value and unit as strings for COM callers. All three are fixed in
 * the constructor and returned unchanged, so a value keeps whatever unit string it was given, even
 * null or empty.
 */
using System.Runtime.InteropServices;
using RT_Catalog2;

namespace PartCatalog
{
    /// <summary>
    /// A parameter of a manufacturer part: its name, value and unit.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartParameter : IPartParameter
    {
        private readonly string name;
        private readonly string value;
        private readonly string unit;

        public PartParameter(string argName, string argValue, string argUnit)
        {
            name = argName;
            value = argValue;
            unit = argUnit;
        }

        public string GetName() => name;

        public string GetValue() => value;

        public string GetUnit() => unit;
    }
}
