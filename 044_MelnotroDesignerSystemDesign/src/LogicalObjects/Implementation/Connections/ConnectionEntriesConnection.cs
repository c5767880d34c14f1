/*
 * An entries connection that joins two connection entries inside a compound connection. Its typed
 * accessors cast the owner and both entries, so a wrong owner or entry type throws when read.
 */
namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections
{
    public class ConnectionEntriesConnection : Entries.EntriesConnection
    {
        public ConnectionEntriesConnection(int id)
            : base(id) { }

        public override LogicalObjectKind Kind => LogicalObjectKind.ConnectionEntriesConnection;

        public CompoundConnection CompoundConnection => (CompoundConnection)Connection;

        public ConnectionEntry ConnectionEntry1
        {
            get { return (ConnectionEntry)Entry1; }
            // The typed setters accept only ConnectionEntry values, which narrows what the base
            // protected setters allow.
            set { Entry1 = value; }
        }

        public ConnectionEntry ConnectionEntry2
        {
            get { return (ConnectionEntry)Entry2; }
            set { Entry2 = value; }
        }

        protected override BaseLogicalObject CreateClone(int id)
            => new ConnectionEntriesConnection(id);
    }
}
