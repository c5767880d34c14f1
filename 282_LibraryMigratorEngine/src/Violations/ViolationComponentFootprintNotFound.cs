/*
 * Finding, fatal by default, that a component's footprint cannot be found. It exposes the
 * footprint name and location, and it words the description differently depending on whether a
 * library location is known.
 */
using LibraryMigrator.Contracts.Violations;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentFootprintNotFound : ViolationComponentBase
    {
        #region properties

        public string Name { get; private set; }

        public string Location { get; private set; }

        protected override ViolationLevel DefaultLevel => ViolationLevel.FatalError;

        public override ViolationKind Kind => ViolationKind.ComponentFootprintNotFound;

        #endregion
        #region constructor

        public override string Description
        {
            get
            {
                // With no location the message says the footprint was not found in any available
                // library and, when installRequired is set, adds advice on making the PcbLib files
                // available.
                if (string.IsNullOrEmpty(Location))
                {
                    string result = "Footprint " + Name + " is not found in available libraries.";

                    if(installRequired)
                    {
                        result += " Any referenced footprints can only be found if the relevant PcbLib(s) are either installed, or are added to the Library Importer directly.";
                    }

                    return result;
                }

                // With a location the message names that library instead.
                return $"Footprint {Name} is not found in {Location} library.";
            }
        }

        public override string ShortDescription => "Component footprint is not found.";

        public ViolationComponentFootprintNotFound(string name, string location, bool installRequired, ServerComponent component, ViolationLevel? level)
            : base(component, level)
        {
            this.Name = name;
            this.Location = location;
            this.installRequired = installRequired;
        }

        #endregion

        /// <summary>
        /// Exposes the protected component so callers can get at the component this finding
        /// concerns.
        /// </summary>
        public ServerComponent GetServerComponent()
        {
            return this.Component;
        }

        private bool installRequired = false;
    }
}
