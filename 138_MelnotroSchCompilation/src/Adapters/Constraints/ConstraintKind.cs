namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    /// <summary>
    /// Constraint kinds that are no PCB rule kind (a constraint's kind is otherwise a
    /// RT_PCB.TRuleKind value): a custom constraint holds the "no rule" kind.
    /// </summary>
    public static class ConstraintKind
    {
        public const int Custom = (int)RT_PCB.TRuleKind.eRule_None;
    }
}
