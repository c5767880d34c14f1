/*
 * Delegates that convert a layer constant or a layer partition to a string.
 */
namespace RT_PCB
{
    public delegate string TLayerConstantToStringFunction(TLayerConstant l);
    public delegate string TLayerPartitionToStringFunction(TLayerPartition l);
}
