namespace RT_PCB
{
    /// <summary>
    /// Positional values: user 0, system 1, footprint 2.
    /// </summary>
    public enum TParameterAppurtenance : byte
    {
        paUser,
        paSystem,
        paFootprint
    }
    public static class TParameterAppurtenanceConsts
    {
        public const TParameterAppurtenance First = TParameterAppurtenance.paUser;
        public const TParameterAppurtenance Last = TParameterAppurtenance.paFootprint;
    }
}
