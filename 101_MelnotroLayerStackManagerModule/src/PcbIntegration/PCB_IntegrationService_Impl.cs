/*
 * Integer codes for layer mapping groups, with Other as zero, and a Side enum whose default value
 * None means no side.
 */
namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    public static class LayerMappingGroups
    {
        public const int Other = 0;
        public const int Signal = 1;
        public const int InternalPlane = 2;
        public const int Mechanical = 3;
        public const int Dielectric = 4;
        public const int SolderMask = 5;
        public const int Overlay = 6;
        public const int PasteMask = 7;
    }

    public enum Side
    {
        None = 0,
        Top = 1,
        Bottom = 2,
    }
}
