using Melnotro.Sch.Core.Constraints.Dto;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    /// <summary>
    /// Loads and saves constraint data at ConstraintFile.
    /// </summary>
    public interface IConstraintsStorage
    {
        ConstraintsData ImportConstraintData();

        bool ExportConstraintData(ConstraintsData instance);

        /// <summary>
        /// Writes only when no stored data exists yet, so existing data is kept.
        /// </summary>
        void ExportConstraintDataIfNotExists(ConstraintsData export);

        string ConstraintFile { get; }
    }
}
