/*
 * Describes one stackup layer, with its electrical properties and a display name that includes the
 * owning substack name only when that is needed to tell stackups apart.
 */
using Rt_LayerStackManager.Interfaces;

namespace TeldeZa.Pcb.Types
{
    /// <summary><inheritdoc/></summary>
    internal class PcbLayerDescription
    //--------------------------------------------------------------------------------------------
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public uint V7Id { get; set; }
        public PcbSubstackDescription ParentStack { get; set; }

        public int Thickness { get; set; }
        public string Material { get; set; }
        public bool IsPlane { get; set; }
        public double? DielectricConstant { get; set; }
        public double? LossTangent { get; set; }

        public string LayerTypeId { get; set; }
        public int PositionInStack { get; set; }
        public double? Weight { get; set; }

        /// <summary>
        /// Returns 'Name' when the stackups aren't ambiguous.
        /// Returns "StackName-Name" when there are multiple stackups that may clash.
        /// </summary>
        public string FullLayerName
        {
            get
            {
                // A null ParentStack or a true IsOnlyOne gives the bare Name. Otherwise the stack
                // name is prefixed, so stack "Flex1" with layer "Top" gives "Flex1-Top".
                return ParentStack?.IsOnlyOne ?? true
                    ? Name
                    : $"{ParentStack.Name}-{Name}";
            }
        }

        /// <summary>
        /// For position 2, name Top and V7 ID 7 this gives: 2 "Top" V7:7.
        /// </summary>
        public override string ToString() => $"{PositionInStack} \"{Name}\" V7:{V7Id}";
    }
}
