/*
 * Describes a from-to record as its prefix followed by the record's identifier, such as "Prefix:
 * id". The index is ignored, and a primitive that is deleted or off the board gets the shared
 * deprecated-issue text instead.
 */
using RT_PCB;

namespace Melnotro.HealthChecker.Converters
{
   public class HealthCheckFromToRecordConverter : BasicRecordToIssuesConverter<IPCB_HealthCheckFromToRecord>
   {
      private readonly string violationPrefix;

      public HealthCheckFromToRecordConverter(IPCB_HealthCheckRecord argRecord, IPCB_Board argBoard, string argViolationPrefix) : base(argRecord, argBoard)
      {
         violationPrefix = argViolationPrefix;
      }

      public override string GetViolationDescription(int argIndex)
      {
         if (!RecordToIssuesConverterUtils.IsPrimitiveInBoardAlive(Record.GetPrimitive()))
         {
            return RecordToIssuesConverterUtils.DepricatedIssue;
         }

         return violationPrefix + ": " + Record.GetIdentifier();
      }
   }
}
