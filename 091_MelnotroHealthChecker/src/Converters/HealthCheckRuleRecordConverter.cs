/*
 * Describes a rule record as its prefix plus the rule's name, ignoring the index. Only
 * IsPrimitiveAlive is checked, not placement on the board, so any rule whose native object still
 * exists is described; otherwise the shared deprecated-issue text is returned.
 */
using RT_PCB;

namespace Melnotro.HealthChecker.Converters
{
   public class HealthCheckRuleRecordConverter : BasicRecordToIssuesConverter<IPCB_HealthCheckRuleRecord>
   {
      private readonly string violationPrefix;
     
      public HealthCheckRuleRecordConverter(IPCB_HealthCheckRecord argRecord, IPCB_Board argBoard, string argViolationPrefix)
         : base(argRecord, argBoard)
      {
         violationPrefix = argViolationPrefix;
      }

      public override string GetViolationDescription(int argIndex)
      {
         var rule = Record.GetRule();

         if (!RecordToIssuesConverterUtils.IsPrimitiveAlive(rule))
         {
            return RecordToIssuesConverterUtils.DepricatedIssue;
         }
         
         return violationPrefix + ": "+ rule.GetState_Name();
      }
   }
}
