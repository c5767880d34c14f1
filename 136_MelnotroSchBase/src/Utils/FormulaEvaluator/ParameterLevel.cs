/*
 * Parameter levels as ints from 0 (Project) to 6 (ScriptFormula), the same int type as the level
 * argument of GetExpression.
 */
namespace Melnotro.Sch.Base.Utils.FormulaEvaluator
{
    public static class ParameterLevel
    {
        public const int Project = 0;
        public const int ParentSheetSymbols = 1;
        public const int Document = 2;
        public const int Variant = 3;
        public const int SpecialString = 4;
        public const int Object = 5;
        public const int ScriptFormula = 6;
    }
}
