/*
 * Delegates that render a layer constant or a layer partition as text, and a pair of mechanical
 * layers.
 */
namespace PCB
{
    public delegate string LayerConstantToStringFunction(RT_PCB.TLayerConstant L);
    public delegate string LayerPartitionToStringFunction(RT_PCB.TLayerPartition L);

    public struct SMechanicalLayerPair
    {
        public Basic.TV7_Layer Layer1;
        public Basic.TV7_Layer Layer2;
    }
}
