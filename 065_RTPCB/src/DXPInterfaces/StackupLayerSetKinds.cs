namespace DXPInterfaces
{
    /// <summary>
    /// The layer stack's object kind and the stackup properties the comparers name.
    /// </summary>
    public static class StackupLayerSetKinds
    {
        public const string Stackup = "Stackup";
        public const string CopperResistivity = "CopperResistivity";
        public const string ViaPlatingThickness = "ViaPlatingThickness";
    }
}
