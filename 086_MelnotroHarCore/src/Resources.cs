namespace Melnotro.Har.Core
{
    /// <summary>
    /// The texts a compiled harness object falls back to when its own description or comment is
    /// empty or unset: the kind of object, singular and plural (written from their names; the part
    /// holds no resource file of them).
    /// </summary>
    internal static class Resources
    {
        internal static string Cable => "Cable";
        internal static string Cables => "Cables";
        internal static string Covering => "Covering";
        internal static string Label => "Label";
        internal static string Shield => "Shield";
        internal static string Shields => "Shields";
        internal static string Twist => "Twist";
        internal static string Twists => "Twists";
        internal static string Wire => "Wire";
        internal static string Wires => "Wires";
    }
}
