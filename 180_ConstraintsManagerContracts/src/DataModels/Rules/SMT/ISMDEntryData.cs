/*
 * Rule data with three read-only flags for SMD entry: AnyAngel, Corner and Side.
 */
namespace ConstraintsManager.Contracts.DataModels.Rules.SMT;

public interface ISMDEntryData : IRuleData
{
    bool AnyAngel { get; }
    bool Corner { get; }
    bool Side { get; }
}
