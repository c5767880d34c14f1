/*
 * Abstract base for converters that turn a health check record into issue text and an optional
 * location. The constructor casts the record to T; subclasses supply GetViolationDescription and
 * may replace the default lookup, which reports no location.
 */
using RT_PCB;

namespace Melnotro.HealthChecker.Converters
{
   public abstract class BasicRecordToIssuesConverter<T> : IPCB_HealthCheckRecordRepresentation
   {
      protected readonly T Record;
      protected readonly IPCB_Board Board;

      public BasicRecordToIssuesConverter(IPCB_HealthCheckRecord argRecord, IPCB_Board argBoard)
      {
         // The explicit cast throws InvalidCastException when the record is not a T.
         Record = (T)argRecord;
         Board = argBoard;
      }

      public IPCB_HealthCheckRecord GetHealthCheckRecord()
      {
         return Record as IPCB_HealthCheckRecord;
      }

      public abstract string GetViolationDescription(int argIndex);

      public virtual bool GetViolationCoordPoint(int argIndex, out TCoordPoint argCoord)
      {
         argCoord = new TCoordPoint();
         return false;
      }
   }
}
