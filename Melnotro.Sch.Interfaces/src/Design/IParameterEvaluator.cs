using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// Works out the text a label, text frame or parameter set shows from its parameters, evaluating
    /// formulas when asked; the schematic and the harness documents each have their own.
    /// </summary>
    public interface IParameterEvaluator
    {
        string Evaluate(ISch_Label label, bool evaluateFormula, string ownerDescription);

        string Evaluate(ISch_TextFrame textFrame, bool evaluateFormula);

        string Evaluate(ISch_ParameterSet parameterSet, bool evaluateFormula);
    }
}
