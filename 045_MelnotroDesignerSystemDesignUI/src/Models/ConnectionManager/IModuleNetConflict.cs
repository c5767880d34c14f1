namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{
    /// <summary>
    /// The conflict on one end of a connection: a single one, or a pair resolved together.
    /// </summary>
    public interface IModuleNetConflict
    {
        bool IsChanged { get; set; }
        bool IsResolved { get; set; }
        ResolveType? ResolveType { get; set; }
    }

    public static class ModuleNetConflictExtensions
    {
        /// <summary>
        /// The conflict itself, or the current one of a pair.
        /// </summary>
        public static ModuleNetConflict GetCurrentConflict(this IModuleNetConflict conflict)
        {
            return conflict is ModuleNetPairConflict pair ? pair.CurrentConflict : conflict as ModuleNetConflict;
        }

        /// <summary>
        /// The other conflict of a pair; null for a single conflict.
        /// </summary>
        public static ModuleNetConflict GetPairConflict(this IModuleNetConflict conflict)
        {
            return (conflict as ModuleNetPairConflict)?.PairConflict;
        }
    }
}
