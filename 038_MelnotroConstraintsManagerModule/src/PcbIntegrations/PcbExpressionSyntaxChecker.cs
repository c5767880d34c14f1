using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    /// <summary>
    /// Checks scope expressions against the document's board through the PCB expression manager: the
    /// query's syntax, and whether a rule of the given kind over the query reaches any object.
    /// </summary>
    public class PcbExpressionSyntaxChecker : IExpressionSyntaxChecker
    {
        private readonly IDataProvider dataProvider;

        public PcbExpressionSyntaxChecker(IDataProvider dataProvider)
        {
            this.dataProvider = dataProvider;
        }

        private IPCB_Board Board => dataProvider.DataSource as IPCB_Board;

        public bool IsExpressionValid(string expression, out int errLine, out int errChar, out string errMessage)
        {
            return new ExpressionManager().IsExpressionValid(expression, Board, out errLine, out errChar, out errMessage);
        }

        public bool IsExpressionResultNotEmpty(string expression, RuleType ruleType)
        {
            return new ExpressionManager().ExecRuleExpression(expression, Board, ruleType.ToRuleKind(), out var affectedObjects)
                   && affectedObjects > 0;
        }
    }
}
