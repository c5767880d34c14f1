namespace Melnotro.Har.Base
{
    /// <summary>
    /// The document kinds of the harness editors (as their server modules start them) and the
    /// kind of a cross-probe from a multi-board system's signal.
    /// </summary>
    public static class DocumentKinds
    {
        public const string HarnessWiringDiagram = "HarnessWiringDiagram";
        public const string HarnessLayoutDrawing = "HarnessLayoutDrawing";
        public const string MbsSignalObject = "MBSSIGNALOBJECT";
    }

    /// <summary>
    /// The names of a component's parameters that a placement's parameters name.
    /// </summary>
    public static class ParameterNames
    {
        public const string Comment = "Comment";
    }
}
