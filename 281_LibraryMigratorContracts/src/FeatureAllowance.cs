/*
 * Records which optional features are available as four read-only flags. Empty turns them all off,
 * and ParameterTypes follows ComponentTemplates instead of having a flag of its own.
 */
namespace LibraryMigrator.Contracts
{
    public class FeatureAllowance
    {
        /// <summary>
        /// The argument order, with templates first, differs from the property order, so check the
        /// positions when calling.
        /// </summary>
        public FeatureAllowance(bool componentTemplates, bool lifecycle, bool revisionNamingScheme, bool extendedRevParameterTypes)
        {
            ComponentTemplates = componentTemplates;
            Lifecycle = lifecycle;
            RevisionNamingSchemes = revisionNamingScheme;
            ExtendedRevParameterTypes = extendedRevParameterTypes;
        }

        public bool Lifecycle { get; }

        public bool ComponentTemplates { get; }

        public bool RevisionNamingSchemes { get; }

        public bool ExtendedRevParameterTypes { get; }

        public bool ParameterTypes => ComponentTemplates;

        public static FeatureAllowance Empty { get; } = new FeatureAllowance(false, false, false,false);
    }
}
