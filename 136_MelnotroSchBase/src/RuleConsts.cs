/*
 * String constants naming rule parameters, the default subset used for schematic attributes, and a
 * cached array of every value of the workspace connection-code enum.
 */
namespace Melnotro.Sch.Base
{
    public static class RuleParametersNames
    {
        public const string ClassNames = "ClassNames";
        public const string Comment = "Comment";
        public const string Enabled = "Enabled";
        public const string Keepout = "Keepout";
        public const string Layer = "Layer";
        public const string Locked = "Locked";
        public const string Name = "Name";
        public const string PcbType = "PcbType";
        public const string PolygonOutline = "PolygonOutline";
        public const string Priority = "Priority";
        public const string RuleKind = "RuleKind";
        public const string Selection = "Selection";
        public const string TearDrop = "TearDrop";
        public const string Tenting = "Tenting";
        public const string TestPointBottom = "TestPoint_Bottom";
        public const string TestPointTop = "TestPoint_Top";
        public const string UnionIndex = "UnionIndex";
        public const string Unit = "Unit";
        public const string UserRouted = "UserRouted";
        /// <summary>
        /// Elements are listed in the order UnionIndex, Name, RuleKind, Unit.
        /// </summary>
        public static readonly string[] DefaultSchematicAttributes = new[] { UnionIndex, Name, RuleKind, Unit };
    }

    public static class WorkspaceConsts
    {
        /// <summary>
        /// Built once when the class is first used, by reflecting over the enum; Enum.GetValues
        /// returns values sorted by their underlying numbers, not by declaration order.
        /// </summary>
        public static readonly RT_Workspace.TConnectionCode[] ConnectionCodeSet =
            Enum.GetValues(typeof(RT_Workspace.TConnectionCode)).Cast<RT_Workspace.TConnectionCode>().ToArray();
    }
}
