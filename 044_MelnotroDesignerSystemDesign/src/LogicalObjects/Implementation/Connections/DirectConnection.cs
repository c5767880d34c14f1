/*
 * A simple connection whose type is always the direct type; CreateClone gives a fresh direct
 * connection with the given id when it is copied.
 */
namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections
{
    public class DirectConnection : SimpleConnection
    {
        public DirectConnection(int id)
            : base(id) { }

        public override RT_SystemDesign.ECO.TSdConnectionType ConnectionType
        {
            get { return RT_SystemDesign.ECO.TSdConnectionType.sdctDirect; }
        }

        protected override BaseLogicalObject CreateClone(int id)
            => new DirectConnection(id);
    }
}
