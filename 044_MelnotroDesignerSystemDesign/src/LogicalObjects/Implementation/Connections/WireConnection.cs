namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections
{
    using RT_SystemDesign.ECO;

    /// <summary>
    /// Specifies either a single logical connection or a group of logical connections. 
    /// A logical connection links two pin-nets from one entry to another.
    /// </summary>
    public class WireConnection : SimpleConnection
    {
        public WireConnection(int id) : base(id)
        {
        }

        /// <summary>
        /// Reports the plain wire connection type, which differs from WireGroupConnection in this
        /// value alone.
        /// </summary>
        public override TSdConnectionType ConnectionType => TSdConnectionType.sdctWire;

        /// <summary>
        /// Only a bare instance with the new id is created here, so copying the state is left to
        /// Assign and the recursive cloner.
        /// </summary>
        protected override BaseLogicalObject CreateClone(int id)
        {
            return new WireConnection(id);
        }
    }
}
