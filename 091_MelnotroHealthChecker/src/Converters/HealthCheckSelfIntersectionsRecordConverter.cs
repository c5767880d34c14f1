/*
 * Describes the self-intersection points stored in a record, one per index.
 * GetViolationDescription uses GetViolationCoordPoint both as the index check and as the source of
 * the point, so an out-of-range index or a dead primitive gives the deprecated-issue text. The
 * point is shifted by the board origin only once, inside GetViolationCoordPoint, and is then
 * formatted without a further offset.
 */
using RT_PCB;

namespace Melnotro.HealthChecker.Converters
{
   public class HealthCheckSelfIntersectionsRecordConverter : BasicRecordToIssuesConverter<IPCB_HealthCheckSelfIntersectionsRecord>
   {
      public HealthCheckSelfIntersectionsRecordConverter(IPCB_HealthCheckRecord argRecord, IPCB_Board argBoard) : base(argRecord, argBoard)
      {
      }

      public override string GetViolationDescription(int argIndex)
      {
         var primitive = Record.GetPrimitive();

         if (!RecordToIssuesConverterUtils.IsPrimitiveAlive(primitive) || !GetViolationCoordPoint(argIndex, out var point))
         {
            return RecordToIssuesConverterUtils.DepricatedIssue;
         }

         return $"{Strings.SelfIntersection}: {RecordToIssuesConverterUtils.GetDescriptorString(primitive)} {RecordToIssuesConverterUtils.GetCoordRepresentation(point, Board)}";
      }

      public override bool GetViolationCoordPoint(int argIndex, out TCoordPoint argCoord)
      {
            // Valid indices are 0..count-1; outside that range the coordinate is (0,0) and false
            // is returned.
            if (argIndex < 0 || argIndex >= GetCount())
            {
                argCoord = new TCoordPoint();
                return false;
            }

            argCoord = Record.GetPoint(argIndex);

            argCoord.x -= Board.GetState_XOrigin();
            argCoord.y -= Board.GetState_YOrigin();

            return true;
      }

      private int GetCount()
      {
         var record = Record;

         return record.GetCount();
      }
   }
}
