#region Using directives
using System.Runtime.Serialization;
#endregion

namespace Melnotro.ActiveBOM
{
    /// <summary>
    /// The EnumMember strings are the serialized names, so renaming them breaks existing saved data
    /// even if the C# names stay.
    /// </summary>
    [DataContract]
    public enum ActiveBomViewMode : byte
    {
        [EnumMember(Value = "BaseView")]Base = 0,
        [EnumMember(Value = "FlatView")]Flat = 1,
        [EnumMember(Value = "ConsolidatedView")]Consolidated = 2,
        // The names the BOM export (015) maps the modes to the system BOM's under, one to one
        // with the modes above (as in the system BOM's ViewMode).
        Simple = Base,
        Extended = Flat,
        Parametric = Consolidated,
        // The names the ActiveBOM (002) reads the modes under: the board's grouped rows, one row a
        // variant of a parameter set (not grouped), the variants of a multi-board assembly side by side.
        BoardLevel = Base,
        ParametricVariant = Flat,
        MultiAssemblyVariant = Consolidated,
        // The BOM report's (021) name for the base view: the BOM document's own rows, the one view
        // a plain BOM has, which the report may group by its own columns.
        BomDoc = Base,
        // The output jobs' (020) names: the base view (with the items' allocation), in which a
        // compare reads both sides, and all variants side by side.
        BomViewWithAllocation = Base,
        All = Consolidated,
        // The ActiveBOM server's (004) name for the variants side by side, and a mode no document
        // is shown in (a line's surplus is reckoned only there).
        Variants = Consolidated,
        Undefined = 3,
        // The view a system BOM is exported and compared in (004): the base view, as the output
        // jobs' compare reads it.
        System = Base
    }
}
