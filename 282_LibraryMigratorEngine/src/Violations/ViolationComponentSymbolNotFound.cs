/*
 * Reports a component symbol that was not found. The full text depends on which of the symbol name
 * and library location are present. The default level is Warning.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentSymbolNotFound : ViolationComponentBase
    {
        string name;
        string location;

        public override string Description
        {
            get
            {
                // The empty-name case is checked first, so it wins even when a location is given.
                if (string.IsNullOrEmpty(name))
                {
                    return "Symbol name cannot be empty.";
                }
                // Example: name "R1" with location "Lib" gives "Symbol R1 is not found in Lib
                // library."; with an empty location it falls through to "available libraries".
                if (!string.IsNullOrEmpty(location))
                {
                    return $"Symbol {name} is not found in {location} library.";
                }
                return "Symbol " + name + " is not found in available libraries.";
            }
        }
        public override string ShortDescription => "Component symbol is not found.";

        public override ViolationKind Kind => ViolationKind.ComponentSymbolNotFound;

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public ViolationComponentSymbolNotFound(string name, string location, ServerComponent component, ViolationLevel? level) : base(component, level) { this.name = name; this.location = location; }
    }
}
