/*
 * Static helpers shared by the converters: liveness checks on native primitives, centre and
 * origin-shifted coordinates, unit-aware coordinate text and descriptor strings. DepricatedIssue
 * is static mutable state, so setting it changes what every converter returns for a vanished
 * primitive.
 */
using Basic;
using EDP;
using RT_PCB;

namespace Melnotro.HealthChecker.Converters
{
   public static class RecordToIssuesConverterUtils
   {
      private static string depricatedIssue = Strings.DepricatedIssue;
      public static string DepricatedIssue
      {
         get
         {
            return depricatedIssue;
         }
         set
         {
            depricatedIssue = value;
         }
      }

      public static bool IsPrimitiveAlive(IPCB_Primitive primitive)
      {
         // A primitive counts as alive only when the wrapper is non-null and its native object
         // address is non-zero.
         return primitive != null && primitive.I_ObjectAddress() != System.IntPtr.Zero;
      }

      public static bool IsPrimitiveInBoardAlive(IPCB_Primitive primitive)
      {
         return IsPrimitiveAlive(primitive) && primitive.GetState_InBoard();
      }

      public static TCoordPoint GetCenterCoordFromPrimitive(IPCB_Primitive primitive)
      {
         var point = new TCoordPoint();
         
         // A dead or off-board primitive gives (0,0).
         if (!IsPrimitiveInBoardAlive(primitive))
         {
            return point;
         }

         TCoordRect rect = primitive.BoundingRectangle();
         // Halving the width truncates: Left 0, Right 5 gives x 2.
         point.x = rect.Left + (rect.Right - rect.Left) / 2;
         point.y = rect.Bottom + (rect.Top - rect.Bottom) / 2;
         return point;
      }

      public static TCoordPoint GetCoordWithOriginOffset(TCoordPoint point, IPCB_Board board)
      {
         // TCoordPoint is a struct, so this changes a copy; the caller sees the shift only by
         // using the returned value.
         point.x -= board.GetState_XOrigin();
         point.y -= board.GetState_YOrigin();
         return point;
      }

      public static TCoordPoint GetPointInMills(TCoordPoint point)
      {
         TCoordPoint millsPoint;
         // The cast to int drops any fractional mils.
         millsPoint.x = (int)Utils.CoordToMils(point.x);
         millsPoint.y = (int)Utils.CoordToMils(point.y);
         return millsPoint;
      }

      public static string GetCoordRepresentationWithOriginOffset(TCoordPoint point, IPCB_Board board)
      {
         point = GetCoordWithOriginOffset(point, board);
         return GetCoordRepresentation(point, board);
      }

      public static string GetCoordRepresentation(TCoordPoint point, IPCB_Board board)
      {
         // Without a board, the text falls back to metric units.
         TUnit unit = board == null ? TUnit.eMetric : board.GetState_DisplayUnit();
         return $"({Utils.CoordUnitToString(point.x, unit)},{Utils.CoordUnitToString(point.y, unit)})";
      }

      public static string GetDescriptorString(IPCB_Primitive primitive)
      {
         var result = string.Empty;
         
         if (!IsPrimitiveInBoardAlive(primitive))
         {
            return result;
         }

         result = primitive.GetState_DescriptorString();

         // We can't create prim descriptor from board, so handle it separately.
         if (string.IsNullOrEmpty(result) && primitive.GetState_ObjectID() == TObjectId.eRegionObject)
         {
            // A board cutout region with no descriptor gets Strings.Cavity when it belongs to a
            // component, and Strings.BoardRegion otherwise.
            if (primitive is IPCB_Region region && region.GetState_Kind() == TRegionKind.eRegionKind_BoardCutout)
            {
               result = primitive.GetState_InComponent() ? Strings.Cavity : Strings.BoardRegion;
            }
         }

         return result;
      }
   }
}
