using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.HarnessSource;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections
{
    /// <summary>
    /// A compound connection whose type is always Harness. Its definition is looked up from the
    /// external source.
    /// </summary>
    public class HarnessConnection : CompoundConnection
    {
        public HarnessDefinition HarnessDefinition => GetHarnessDefinition();

        public HarnessConnection(int id)
            : base(id) { }

        public override RT_SystemDesign.ECO.TSdConnectionType ConnectionType
        {
            get { return RT_SystemDesign.ECO.TSdConnectionType.sdctHarness; }
        }

        protected override BaseLogicalObject CreateClone(int id)
            => new HarnessConnection(id);

        /// <summary>
        /// Returns definition for connection harness with the source connection name and source path.
        ///If only the connection name is in the source, then it looks for a copy of the harness in all open projects
        /// </summary>
        private HarnessDefinition GetHarnessDefinition()
        {
            // Without a source project there is no definition. HarnessDefinition is then null, and
            // UpdateDefinition does nothing.
            if (string.IsNullOrEmpty(Source.SourceProject))
                return null;
            // The definition is fetched again from the document on every access. It is not cached
            // here.
            return Document.GetOrCreateHarnessDefinition(Source, this);
        }

        public void UpdateDefinition(Melnotro.Infrastructure.Commands.Interfaces.IPropertyCommandService propertyCommandService)
        {
            HarnessDefinition?.Rebuild(this, propertyCommandService);
        }
    }
}
