/*
 * Describes a record that points at one primitive, so the index is ignored.
 * GetViolationDescription first rejects primitives that are gone or off the board. It then asks
 * GetViolationCoordPoint for a location shifted by the board origin and joins the prefix, the
 * descriptor, an optional in-component flag and optional coordinate text. Constructor flags choose
 * which parts appear and whether the location is the bounding box centre or its x1,y1 corner.
 */
using RT_PCB;

namespace Melnotro.HealthChecker.Converters
{
   public class HealthCheckBasePrimitiveRecordConverter : BasicRecordToIssuesConverter<IPCB_HealthCheckPrimitiveRecord>
   {
      private readonly string violationPrefix;
      private readonly bool skipInComponent;
      private readonly bool useCenter;
      private readonly bool skipCustomCoords;

      public HealthCheckBasePrimitiveRecordConverter(IPCB_HealthCheckRecord argRecord, IPCB_Board argBoard, string argViolationPrefix, bool argSkipInComponent = false, bool argSkipCustomCoords = false, bool argUseCenter = true)
         : base(argRecord, argBoard)
      {
         violationPrefix = argViolationPrefix;
         skipInComponent = argSkipInComponent;
         skipCustomCoords = argSkipCustomCoords;
         useCenter = argUseCenter;
      }

      public override string GetViolationDescription(int argIndex)
      {
         if (!RecordToIssuesConverterUtils.IsPrimitiveInBoardAlive(Record.GetPrimitive()))
         {
            return RecordToIssuesConverterUtils.DepricatedIssue;
         }

         // The return value is ignored; coord is used only when skipCustomCoords is false.
         GetViolationCoordPoint(argIndex, out var coord);

         var prim = Record.GetPrimitive();

         // With the flag off, this adds text like " | <Strings.InComponent> = True".
         var inCompAddition = skipInComponent ? string.Empty : $" | {Strings.InComponent} = {prim.GetState_InComponent()}";

         var coordAddition = skipCustomCoords ? string.Empty : " " + RecordToIssuesConverterUtils.GetCoordRepresentation(coord, Board);

         return $"{violationPrefix}: {RecordToIssuesConverterUtils.GetDescriptorString(prim)}{inCompAddition}{coordAddition}";
      }

      /// <summary>
      /// Always returns true. On the centre path, a dead primitive gives (0,0) before the origin
      /// shift.
      /// </summary>
      public override bool GetViolationCoordPoint(int argIndex, out TCoordPoint argCoord)
      {
         argCoord = new TCoordPoint();

         var prim = Record.GetPrimitive();

         if (useCenter)
         {
            argCoord = RecordToIssuesConverterUtils.GetCenterCoordFromPrimitive(prim);
         }
         else
         {
            var rect = prim.BoundingRectangle();

            argCoord.x = rect.x1;
            argCoord.y = rect.y1;
         }

         // Example: Left 100, Right 300, Bottom 50, Top 150 gives centre (200,100); with board
         // origin (20,10) the returned point is (180,90).
         argCoord = RecordToIssuesConverterUtils.GetCoordWithOriginOffset(argCoord, Board);

         return true;
      }
   }
}
