/*
 * Holds an SMD entry rule as three independent flags, AnyAngel, Corner and Side, with RuleType
 * fixed to SMDEntry.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.SMT;

public class SMDEntryData : RuleData, ISMDEntryData
{
    public override RuleType RuleType => RuleType.SMDEntry;

    public bool AnyAngel { get; set; }
    public bool Corner { get; set; }
    public bool Side { get; set; }
}
