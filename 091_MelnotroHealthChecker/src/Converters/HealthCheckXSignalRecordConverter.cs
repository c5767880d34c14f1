/*
 * Describes a pin-pair record as its prefix plus the record's own description text, ignoring the
 * index. The primitive is checked only for existence, not for being on the board, and a dead one
 * gets the shared deprecated-issue text.
 */
using RT_PCB;

namespace Melnotro.HealthChecker.Converters
{
   public class HealthCheckXSignalRecordConverter : BasicRecordToIssuesConverter<IPCB_HealthCheckPinPairRecord>
   {
      private readonly string violationPrefix;

      public HealthCheckXSignalRecordConverter(IPCB_HealthCheckRecord argRecord, IPCB_Board argBoard, string argViolationPrefix) : base(argRecord, argBoard)
      {
         violationPrefix = argViolationPrefix;
      }

      public override string GetViolationDescription(int argIndex)
      {
         if (!RecordToIssuesConverterUtils.IsPrimitiveAlive(Record.GetPrimitive()))
         {
            return RecordToIssuesConverterUtils.DepricatedIssue;
         }

         return violationPrefix + ": " + Record.GetDescription();
      }
   }
}
