/*
 * Moves constraint data in DTO form: import returns a ConstraintsData, export reports success as
 * bool, and ConstraintFile is a settable string.
 */
using Melnotro.Sch.Core.Constraints.Dto;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintsStorage
    {
        Dto.ConstraintsData ImportConstraintData();

        bool ExportConstraintData(Dto.ConstraintsData instance);

        void ExportConstraintDataIfNotExists(Dto.ConstraintsData export);

        string ConstraintFile { get; set; }
    }
}
