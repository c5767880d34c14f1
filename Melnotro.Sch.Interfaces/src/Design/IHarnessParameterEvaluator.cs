namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// The parameter evaluator of harness documents (harness definitions and sheets).
    /// </summary>
    public interface IHarnessParameterEvaluator : IParameterEvaluator
    {
    }
}
