namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// The parameter evaluator of schematic documents.
    /// </summary>
    public interface ISchematicParameterEvaluator : IParameterEvaluator
    {
    }
}
