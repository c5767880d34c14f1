/*
 * A compound connection whose connection type is always the cable type, and which clones into a
 * new cable connection carrying the given id.
 */
namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections
{
    public class CableConnection : CompoundConnection
    {
        public CableConnection(int id)
            : base(id) { }

        public override RT_SystemDesign.ECO.TSdConnectionType ConnectionType
        {
            get { return RT_SystemDesign.ECO.TSdConnectionType.sdctCable; }
        }

        protected override BaseLogicalObject CreateClone(int id)
            => new CableConnection(id);
    }
}
