/*
 * Turns the text of labels, text frames and parameter sets into displayed text, handing the actual
 * formula evaluation to the abstract Evaluate(SchGraphicalObject, string) that subclasses supply.
 * Each public overload reads the object's text, treating null as empty, and returns it unchanged
 * unless evaluation is requested and FormulasUtils recognizes a formula. Labels can also resolve
 * to their owner's description. Text frames may hold several embedded formulas, which are replaced
 * one after another within the same string.
 */
using System;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.FormulaEvaluator;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.Interfaces.Design;
using Rt_Schematic;

namespace Melnotro.Sch.Layer2Base.Utils;

/// <inheritdoc />
public abstract class ParameterEvaluator : IParameterEvaluator
{
    /// <inheritdoc />
    public string Evaluate(ISch_Label label, bool evaluateFormula, string ownerDescription)
    {
        string labelText = label.GetState_Text() ?? string.Empty;

        if (labelText.Length != 0 && evaluateFormula)
        {
            var labelFormula = label.GetState_Formula();

            // An empty formula, or one exactly equal to "CalculateFormula" (case-sensitive), skips
            // all evaluation and the raw label text is returned.
            if (!string.IsNullOrEmpty(labelFormula)
                && !labelFormula.Equals("CalculateFormula"))
            {
                // A "Description" formula, matched case-insensitively, wins only when the owner
                // description is non-empty; otherwise control falls through to the normal formula
                // check.
                if (labelFormula.Equals("Description", StringComparison.OrdinalIgnoreCase)
                    && !string.IsNullOrEmpty(ownerDescription))
                {
                    return ownerDescription;
                }

                // Only concrete SchLabel instances can reach the abstract evaluator; any other
                // ISch_Label implementation returns its raw text.
                if (FormulasUtils.IsFormulaString(labelText) && label is SchLabel labelInstance)
                {
                    return Evaluate(labelInstance, labelText);
                }
            }
        }

        return labelText;
    }

    /// <inheritdoc />
    public string Evaluate(ISch_TextFrame textFrame, bool evaluateFormula)
    {
        string textFrameText = textFrame.GetState_Text() ?? string.Empty;

        if (evaluateFormula && FormulasUtils.IsTextFrameFormulaString(textFrameText))
        {
            if (textFrame is SchTextFrame textFrameInstance)
            {
                var textFrameFormulas = FormulasUtils.ParseTextFrameFormulas(textFrameText);

                if (textFrameFormulas.Count > 0)
                {
                    // The search start moves forward past each replacement, so a replacement value
                    // that happens to contain formula text is never matched again. For example, if
                    // the first formula starts at 0 and evaluates to "ab", the next formula is
                    // searched from index 2.
                    int currentLastIndex = 0;

                    foreach (string textFrameFormula in textFrameFormulas)
                    {
                        // Escaped formulas are written out literally with their escape characters
                        // removed instead of being evaluated.
                        string formulaValue = FormulasUtils.IsTextFrameFormulaEscaped(textFrameFormula)
                                                  ? FormulasUtils.RemoveTextFrameFormulaEscapeCharacters(textFrameFormula)
                                                  : Evaluate(textFrameInstance, textFrameFormula);

                        // A null or empty result leaves the formula text in place and does not
                        // move the search start.
                        if (!string.IsNullOrEmpty(formulaValue))
                        {
                            currentLastIndex = textFrameText.IndexOf(textFrameFormula, currentLastIndex, StringComparison.Ordinal);

                            if (currentLastIndex > -1)
                            {
                                textFrameText = textFrameText.ReplaceFirst(textFrameFormula, formulaValue, currentLastIndex);

                                currentLastIndex += formulaValue.Length;
                            }
                        }
                    }
                }
            }
        }

        return textFrameText;
    }

    /// <inheritdoc />
    public string Evaluate(ISch_ParameterSet parameterSet, bool evaluateFormula)
    {
        // Unlike the label and text frame overloads, a non-SchParameterSet implementation yields
        // an empty string rather than its raw text.
        if (parameterSet is not SchParameterSet parameterSetInstance)
        {
            return string.Empty;
        }

        string parameterSetText = parameterSetInstance.GetState_Text() ?? string.Empty;

        if (parameterSetText.Length != 0 && evaluateFormula && FormulasUtils.IsFormulaString(parameterSetText))
        {
            return Evaluate(parameterSetInstance, parameterSetText);
        }

        return parameterSetText;
    }

    /// <summary>
    /// Evaluates a formula embedded in a graphical SCH object.
    /// </summary>
    /// <param name="graphicalObject">A graphical SCH object (an instance of <see cref="SchGraphicalObject" /> or its subtype) that method is called upon.</param>
    /// <param name="formula"> The formula that will be evaluated. </param>
    /// <returns>A formula evaluation result as a string.</returns>
    protected abstract string Evaluate(SchGraphicalObject graphicalObject, string formula);
}
