namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections
{
    using RT_SystemDesign.ECO;

    /// <summary>
    /// Specifies either a single logical connection or a group of logical connections. 
    /// A logical connection links two pin-nets from one entry to another.
    /// </summary>
    public class WireGroupConnection : SimpleConnection
    {
        public WireGroupConnection(int id) : base(id)
        {
        }

        /// <summary>
        /// Reports the wire-group type, and this value is the only behaviour that sets it apart
        /// from WireConnection.
        /// </summary>
        public override TSdConnectionType ConnectionType => TSdConnectionType.sdctWireGroup;

        /// <summary>
        /// Only the bare instance is created here, and the cloner copies the children afterwards.
        /// </summary>
        protected override BaseLogicalObject CreateClone(int id)
        {
            return new WireGroupConnection(id);
        }
    }
}
