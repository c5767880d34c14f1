/*
 * Describes the short segments stored in a microsegment record, one per index. The description and
 * the location both check, through CheckIndex, that the record's primitive is still alive on the
 * board and that the index lies in 0..count-1. The description then lists the primitive descriptor
 * and both segment endpoints shifted by the board origin. The location is the first endpoint,
 * shifted the same way.
 */
using RT_PCB;

namespace Melnotro.HealthChecker.Converters
{
   public class HealthCheckMicrosegmentsRecordConverter : BasicRecordToIssuesConverter<IPCB_HealthCheckMicrosegmentsRecord>
   {
      public HealthCheckMicrosegmentsRecordConverter(IPCB_HealthCheckRecord argRecord, IPCB_Board argBoard) : base(argRecord, argBoard)
      {
      }

      public override string GetViolationDescription(int argIndex)
      {
         IPCB_Primitive record = Record.GetPrimitive();

         // An out-of-range index is reported with the deprecated-issue text, not an empty string.
         if (!RecordToIssuesConverterUtils.IsPrimitiveInBoardAlive(record) || !CheckIndex(argIndex))
         {
            return RecordToIssuesConverterUtils.DepricatedIssue;
         }

         TCoordPointPair violate = Record.GetSegment(argIndex);

         return $"{Strings.MicroSegment}: {RecordToIssuesConverterUtils.GetDescriptorString(record)} {Strings.P1}{RecordToIssuesConverterUtils.GetCoordRepresentationWithOriginOffset(violate.FirstPoint, Board)} {Strings.P2}{RecordToIssuesConverterUtils.GetCoordRepresentationWithOriginOffset(violate.SecondPoint, Board)}";
      }

      public override bool GetViolationCoordPoint(int argIndex, out TCoordPoint argCoord)
      {
         argCoord = new TCoordPoint();

         if (!RecordToIssuesConverterUtils.IsPrimitiveInBoardAlive(Record.GetPrimitive()) || !CheckIndex(argIndex))
         {
             return false;
         }

         TCoordPointPair violate = Record.GetSegment(argIndex);
         // Example: first point (500,700) on a board with origin (100,200) gives (400,500).
         argCoord = violate.FirstPoint;

         argCoord.x -= Board.GetState_XOrigin();
         argCoord.y -= Board.GetState_YOrigin();

         return true;
      }

      private int GetCount()
      {
         var record = Record;

         return record.GetCount();
      }

      private bool CheckIndex(int argIndex)
      {
         return argIndex >= 0 && argIndex < GetCount();
      }
   }
}
