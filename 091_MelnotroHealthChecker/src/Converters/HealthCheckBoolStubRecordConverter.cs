/*
 * Produces one fixed message for every index, optionally preceded by the record's violation count:
 * a count of 3 gives "3 <stub>", and without the count the text is " <stub>" with a leading space.
 */
using RT_PCB;

namespace Melnotro.HealthChecker.Converters
{
   public class HealthCheckBoolStubRecordConverter : BasicRecordToIssuesConverter<IPCB_HealthCheckRecord>
   {
      private readonly string violationStub;

      private bool addCountFirst;
      public HealthCheckBoolStubRecordConverter(IPCB_HealthCheckRecord argRecord, IPCB_Board argBoard, string argViolationStub, bool argVddCountFirst = false)
         : base(argRecord, argBoard)
      {
         violationStub = argViolationStub;
         addCountFirst = argVddCountFirst;
      }

      public override string GetViolationDescription(int argIndex)
      {
         return (addCountFirst ? $"{Record.GetViolationsCount()}" : "") + " " + violationStub;
      }
   }
}
