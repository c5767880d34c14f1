namespace Melnotro.Har.Base
{
    /// <summary>
    /// The names a cross-probe message to a harness document carries (the schematic documents read
    /// the same "ObjectKind" and "PrimaryId" entries), and the kinds of harness object it names.
    /// </summary>
    public static class ECad
    {
        public static class ParameterNames
        {
            public const string ObjectKind = "ObjectKind";
            public const string PrimaryId = "PrimaryId";
            public const string NetName = "NetName";
            public const string IsMultipartComponent = "IsMultipartComponent";
            public const string IsCompoundWire = "IsCompoundWire";
            public const string IsWireNetwork = "IsWireNetwork";
            public const string IncludePins = "IncludePins";
        }

        public static class ObjectKinds
        {
            public const string Net = "Net";
            public const string Cable = "Cable";
            public const string Twist = "Twist";
            public const string Shield = "Shield";
            public const string Tap = "Tap";
            public const string Splice = "Splice";
            public const string Component = "Component";
            public const string Pin = "Pin";
            public const string Covering = "Covering";
        }
    }
}
