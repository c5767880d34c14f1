/*
 * Three byte-sized parameter owners: user (0), system (1) and footprint (2). Each
 * Parameter_Appurtenance_ name is an alias for one of them.
 */
namespace RT_PCB
{
    public enum TParameterAppurtenance : byte
    {
        paUser,
        paSystem,
        paFootprint,
        Parameter_Appurtenance_User = paUser,
        Parameter_Appurtenance_System = paSystem,
        Parameter_Appurtenance_Footprint = paFootprint
    }
    public static class TParameterAppurtenanceConsts
    {
        public const TParameterAppurtenance First = TParameterAppurtenance.paUser;
        public const TParameterAppurtenance Last = TParameterAppurtenance.paFootprint;
    }
}
