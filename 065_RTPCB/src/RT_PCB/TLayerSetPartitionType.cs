/*
 * Five byte-sized layer set partition kinds, numbered 0 to 4 by declaration order. First and Last
 * let callers loop over the whole range.
 */
namespace RT_PCB
{
    public enum TLayerSetPartitionType : byte
    {
        eLS_SignalPartition,
        eLS_MechanicalPartition,
        eLS_InternalPlanePartition,
        eLS_StandardPartition,
        eLS_DielectricPartition
    }
    public static class TLayerSetPartitionTypeConsts
    {
        public const TLayerSetPartitionType First = TLayerSetPartitionType.eLS_SignalPartition;
        public const TLayerSetPartitionType Last = TLayerSetPartitionType.eLS_DielectricPartition;
    }
}
