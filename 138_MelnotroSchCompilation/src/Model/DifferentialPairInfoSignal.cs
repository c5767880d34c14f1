/*
 * Immutable record tying a signal to its resolved net type (positive, negative or unknown) and the
 * differential pair object found on it; DifferentialPairInfo reads Type to pick a slot.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Model
{
    public class DifferentialPairInfoSignal
    {
        public readonly SignalInfo Info;
        public readonly TDiffPairNetType Type;
        public readonly ObjectInfo DiffPair;

        public DifferentialPairInfoSignal(SignalInfo info, TDiffPairNetType type, ObjectInfo diffPair)
        {
            Info = info;
            Type = type;
            DiffPair = diffPair;
        }
    }
}
