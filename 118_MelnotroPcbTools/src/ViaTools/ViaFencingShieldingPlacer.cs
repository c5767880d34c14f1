/*
 * Places rows of shielding vias around the copper of a net, or of chosen objects, and can also add
 * a polygon cutout and a copper pour. PlaceObjectsAroundNet collects the primitives, groups them
 * by layer and unions each group into one polygon. It then offsets that polygon once per row,
 * outward, or inward when FillInnerArea is set, so each row's guiding contour is the previous
 * row's contour offset again. Row 1 is spaced directly along its contour. Later rows derive their
 * positions from the previous row's recorded attempts and fill the gaps between them. At each
 * position PlaceViaIfPossible builds one via per non-overlapping drill span and registers those
 * that CanPlaceVia accepts, and each attempt is reported as a ViaPlaceInfo that later rows read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RT_PCB;

using Melnotro.Pcb.DataModel.Iterators;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Wrappers.Common;
using Melnotro.Pcb.Tools.Common;

using static Melnotro.Pcb.Common.RT_Geometry;
using RT_Geometry = Melnotro.Pcb.Common.RT_Geometry;


namespace Melnotro.Pcb.Tools.ViaTools
{

    public partial class ViaFencingShieldingPlacer
    {
        /// <summary>
        /// One attempted via position, recorded whether or not a via was placed. The staggered
        /// placement of a row finds its inner row by matching GroupId, ContourIndex and
        /// ShieldingRow - 1.
        /// </summary>
        struct ViaPlaceInfo
        {
            public int GroupId;
            public int ShieldingRow;
            public int ContourIndex;
            public int SegmentIndex;
            public int X;
            public int Y;
            public bool WasPlaced;

            public ViaPlaceInfo(int groupId, int shieldingRow, int contourIndex, int segmentIndex, int x, int y, bool wasPlaced)
            {
                GroupId = groupId;
                ShieldingRow = shieldingRow;
                ContourIndex = contourIndex;
                SegmentIndex = segmentIndex;
                X = x;
                Y = y;
                WasPlaced = wasPlaced;
            }

            public override string ToString()
            {
                return $"{SegmentIndex} {X} {Y} {WasPlaced}";
            }
        }


        /// <summary>
        /// A position on a guiding contour. SegmentIndex is the vertex that starts the segment
        /// holding Pos. DistanceFromStart is the value positions are ordered and spaced by; in
        /// CalcPointsAlongContour output it is the path length from the walk's start.
        /// </summary>
        struct PointInfo
        {
            public int SegmentIndex;
            public TPoint2D Pos;
            public double DistanceFromStart;

            public PointInfo(int segmentIndex, TPoint2D pos, double distanceFromStart)
            {
                SegmentIndex = segmentIndex;
                Pos = pos;
                DistanceFromStart = distanceFromStart;
            }
        }

        
        /// <summary>
        /// A drill span given by the layer stack positions of its start and stop layers;
        /// PlaceViaIfPossible creates one via per accepted span.
        /// </summary>
        struct LayerPairInfo
        {
            public LayerObject StartLayer;
            public LayerObject StopLayer;
            public int StartLayerPos;
            public int StopLayerPos;

            public LayerPairInfo (LayerObject startLayer, LayerObject stopLayer, int startLayerPos, int stopLayerPos)
            {
                StartLayer = startLayer;
                StopLayer = stopLayer;
                StartLayerPos = startLayerPos;
                StopLayerPos = stopLayerPos;
            }

            /// <summary>
            /// Tests for strict overlap of the two position ranges, so spans that only share a
            /// boundary layer do not intersect. For spans 1–3 and 3–5, 1 &lt; 5 holds but 3 &gt; 3
            /// is false. The test expects StartLayerPos &lt;= StopLayerPos in both spans.
            /// </summary>
            public bool IntersectsWith(LayerPairInfo otherLayerPair)
            {
                return StartLayerPos < otherLayerPair.StopLayerPos && StopLayerPos > otherLayerPair.StartLayerPos;
            }

            public bool IntersectsWith(IEnumerable<LayerPairInfo> otherLayerPairs)
            {
                foreach (LayerPairInfo pair in otherLayerPairs)
                {
                    if (IntersectsWith(pair))
                        return true;
                }

                return false;
            }

            public override string ToString()
            {
                return $"{StartLayerPos} {StartLayer.Name} - {StopLayerPos} {StopLayer.Name}";
            }
        }

        #region Fields
        private readonly PolygonHelper polygonHelper;
        private readonly PolygonClipper_intf.IPolygonClipperService clipperService;
        private readonly IPCB_ContourMaker contourMaker; 

        private readonly PCBDataModel.Interfaces.PrimPrimDistanceChecker.IPCBDM_PrimPrimDistanceChecker distanceChecker;
        
        private readonly TObjectSet primKindsToShield;
        private readonly TObjectSet primKindsToCheckClearance;

		/// <summary>
		/// Tolerance used both to drop collinear vertices and to treat two contour positions as the
		/// same in AddExludingDuplicates.
		/// </summary>
		private readonly double accuracy;
		#endregion


		#region Private methods
		private bool PrimitiveInRect(Primitive prim, TCoordRectWrapper rect)
		{
			return TCoordRectWrapper.RectsIntersect(prim.Get_BoundingRectangle(), rect);
		}
		
		/// <summary>
		/// With an explicit list, keeps only entries whose bounding rectangle meets the constraint
		/// rectangle, or all of them when the rectangle is empty. With a null list, scans the board
		/// for objects of the kinds in primKindsToShield that belong to netToShield; that branch
		/// does not apply the rectangle.
		/// </summary>
		private List<Primitive> CollectPrimitivesToShield(Net netToShield, IEnumerable<Primitive> primsToShield, TCoordRectWrapper constraintAreaRect)
		{
			List<Primitive> primitives = new List<Primitive>();

			if (primsToShield != null)
            {
				foreach (var prim in primsToShield)
                {
					if (constraintAreaRect.Empty || PrimitiveInRect(prim, constraintAreaRect))
						primitives.Add(prim);

				}
			
			}
			else // Search net for primitives to shield
			{
				using (BoardIterator iterator = new BoardIterator(netToShield.OwnerBoard))
				{
					iterator.SetState_FilterObject(primKindsToShield);
					for (Primitive prim = iterator.First(); prim != null; prim = iterator.Next())
					{
						if (prim.vNet == netToShield)
							primitives.Add(prim);
					}
				}
			}

			return primitives;
		}
		
		/// <summary>
		/// Buckets the primitives by their Layer value, keeping input order within each bucket;
		/// each bucket becomes one shielding group.
		/// </summary>
		private Dictionary<TV7_LayerWrapper, List<Primitive>> GroupPrimitivesByLayers(IEnumerable<Primitive> prims)
		{
			var primsByLayers = new Dictionary<TV7_LayerWrapper, List<Primitive>>();
			foreach (var prim  in prims)
			{
				List<Primitive> primsByLayer;
				if (!primsByLayers.TryGetValue(prim.Layer, out primsByLayer))
				{
					primsByLayer = new List<Primitive>();
					primsByLayers.Add(prim.Layer, primsByLayer);
				}
				primsByLayer.Add(prim);
			}

			return primsByLayers;
		}

		/// <summary>
		/// Unions the outline of each primitive into one polygon, so overlapping tracks, pads and
		/// pours give a single outline per connected area.
		/// </summary>
		private PolygonClipper_intf.IPolygon CreateMergedPoly(IEnumerable<Primitive> fromPrimitives)
		{
			PolygonClipper_intf.IPolygon resultPoly = clipperService.CreatePolygon(IntPtr.Zero);
			foreach (var prim in fromPrimitives)
			{
				IPCB_Primitive pcbPrim = DataModel.Wrappers.Common.Utils.ConvertPrimitive(prim);
				// The contour is made with zero expansion on the primitive's own layer, so the
				// outline follows the copper itself.
				var contourPoly = clipperService.CreatePolygon(contourMaker.MakeContour(pcbPrim, 0, pcbPrim.GetState_Layer()).GetState_Polygon());
				resultPoly = resultPoly.Clip(PolygonClipperTypes.Tgpc_op.gpc_union, contourPoly);
			}

			polygonHelper.CloseContours(resultPoly);

			return resultPoly;
		}
		
		/// <summary>
		/// Offsets the polygon by expandValue, where a negative value shrinks it, and removes
		/// collinear vertices within accuracy. A positive smoothValue then grows and shrinks the
		/// result by the same amount. This closes notches and gaps narrower than about twice
		/// smoothValue and leaves the rest of the outline in place.
		/// </summary>
		private PolygonClipper_intf.IPolygon ExpandPoly(PolygonClipper_intf.IPolygon sourcePoly, int expandValue, int smoothValue = 0)
		{
			PolygonClipper_intf.IPolygon resultPoly = polygonHelper.Expand(sourcePoly, expandValue);
			resultPoly = polygonHelper.FilterOutCollinearPoints(resultPoly, accuracy);

			if (smoothValue > 0)
			{
				resultPoly = polygonHelper.Expand(resultPoly, smoothValue);
				resultPoly = polygonHelper.Expand(resultPoly, -smoothValue);
				resultPoly = polygonHelper.FilterOutCollinearPoints(resultPoly, accuracy);
            }

			polygonHelper.CloseContours(resultPoly);

			return resultPoly;
		}

		/// <summary>
		/// Returns the largest collision expansion among all clearance rules, or 0 when there are
		/// none. It is passed to CanPlaceVia as the clearance for every position.
		/// </summary>
		private int GetLargestClearance(Board board)
		{
			int largestClearance = 0;
			int clrRulesCount = board.SortedRules[TRuleKind.rkClearance].Count();
			for (int ruleIndex = 0; ruleIndex < clrRulesCount; ruleIndex++)
			{
				Rule clrRule = (Rule)board.SortedRules[TRuleKind.rkClearance][ruleIndex];
				largestClearance = Math.Max(largestClearance, clrRule.GetState_CollisionExpansion());
			}

			return largestClearance;
		}

		/// <summary>
		/// Returns the first clearance rule, in SortedRules order, whose two scopes match the pair
		/// in either order. Returns null when the first primitive has no board or either one is a
		/// component body.
		/// </summary>
		private Rule GetClearanceConstraintForPrimitives(Primitive prim1, Primitive prim2)
        {
			Board board = (Board)prim1.OwnerBoard;
			if (board == null)
				return null;
			if (prim1.ObjectID == TObjectId.eComponentBodyObject || prim2.ObjectID == TObjectId.eComponentBodyObject)
				return null;

			int clrRulesCount = board.SortedRules[TRuleKind.rkClearance].Count();

			for (int ruleIndex = 0; ruleIndex < clrRulesCount; ruleIndex++)
			{
				Rule clrRule = (Rule)board.SortedRules[TRuleKind.rkClearance][ruleIndex];
				if ((clrRule.Scope1Includes(prim1) && clrRule.Scope2Includes(prim2)) ||
					(clrRule.Scope1Includes(prim2) && clrRule.Scope2Includes(prim1)))
					return clrRule;
			}

			return null;
		}

		/// <summary>
		/// Matches by reference, and also when checkPrim belongs to a polygon in the list, so
		/// pieces of a pour count as the pour itself.
		/// </summary>
		private bool IsPrimitiveToShield(IEnumerable<Primitive> primsToShield, Primitive checkPrim)
		{
			foreach (var prim in primsToShield)
			{
				if (checkPrim == prim)
					return true;
				if (checkPrim.vPolygon == prim) // for polygon pours
					return true;
			}

			return false;
		}
		
		/// <summary>
		/// Tries to place vias at pos and returns true if at least one was registered. A position
		/// outside the constraint area, or one where the board has no layer stack, is rejected
		/// before any via is built. Coordinates are truncated to int.
		/// </summary>
		private bool PlaceViaIfPossible(Board board, IEnumerable<Primitive> primsToShield, TPoint2D pos, int maxClearance, int shieldingRow, ViaShieldingSU viaShielding, TCoordRectWrapper constraintAreaRect)
		{

			// The cheap bounding rectangle test runs first; the area's shape test then rejects
			// points that are inside the rectangle but outside the outline.
			if (!constraintAreaRect.Empty)
            {
				if (!constraintAreaRect.IsPointInside((int)pos.x, (int)pos.y))
					return false;
				if (!viaShielding.Options.ConstraintArea.PointInShape((int)pos.x, (int)pos.y))
					return false;
			}

			LayerStack stack = board.LayerStackAtPoint[(int)pos.x, (int)pos.y];

			if (stack == null)
				return false;

			// Layer indices come from the stack at this position. The template via's own span goes
			// in first, so it always wins; a template drill pair is kept only if it overlaps no
			// span already in the list.
			List<LayerPairInfo> viaLayerPairs = new List<LayerPairInfo>();

			Via viaTemplate = viaShielding.Options.TemplateVia;
			viaLayerPairs.Add(new LayerPairInfo(viaTemplate.StartLayer, viaTemplate.StopLayer, 
				stack.GetLayerIndex(viaTemplate.StartLayer), stack.GetLayerIndex(viaTemplate.StopLayer)));

			for (int i = 0; i < viaShielding.Options.TemplateLayerPairs.Count(); i++)
			{
				DrillLayerPair layerPair = viaShielding.Options.TemplateLayerPairs.At(i) as DrillLayerPair;

				LayerPairInfo curPairInfo = new LayerPairInfo(layerPair.StartLayer, layerPair.StopLayer, stack.GetLayerIndex(layerPair.StartLayer), stack.GetLayerIndex(layerPair.StopLayer));

				if (curPairInfo.IntersectsWith(viaLayerPairs))
					continue;

				viaLayerPairs.Add(curPairInfo);
			}

			// Sorting by start position makes the vias at one point be created from the lowest
			// span upward.
			viaLayerPairs.Sort((LayerPairInfo l1, LayerPairInfo l2) => 
			{
				return l1.StartLayerPos.CompareTo(l2.StartLayerPos);
			});

			List<Via> curViaShieldArray = new List<Via>();
			bool wasPlaced = false;
			foreach (LayerPairInfo layerPair in viaLayerPairs)
			{

				// Each span gets its own copy of the template, with its layers, the shielding net,
				// the union and the row number set.
				Via newVia = viaTemplate.Replicate(TCopyMode.rmData) as Via;
				newVia.OwnerBoard = board;
				newVia.vLowLayer = layerPair.StartLayer.LayerID;
				newVia.vHighLayer = layerPair.StopLayer.LayerID;
				newVia.vNet = viaShielding.Options.ViaNet;
				newVia.UnionIndex = viaShielding.UnionIndex;
				newVia.x = (int)pos.x;
				newVia.y = (int)pos.y;
				newVia.ShieldingRow = shieldingRow;

				// curViaShieldArray holds the vias already registered at this point, so
				// CanPlaceVia sees the spans placed before this one.
				if (CanPlaceVia(newVia, primsToShield, maxClearance, curViaShieldArray))
				{
					board.RegisterWithPrimaryWarehouse(newVia);
					curViaShieldArray.Add(newVia);
					wasPlaced = true;

				}
			}

			return wasPlaced;
		}

		
		/// <summary>
		/// Calls pointCallback every step units of path length, from startPoint on segment
		/// startSegmIndex to endPoint on endSegmIndex. Segment i runs from vertex i to vertex i +
		/// 1, except the last, which ends at endPoint. step must be positive: a zero step projects
		/// by zero and the walk never moves on.
		/// </summary>
		private void CalcPointsAlongContour(PolygonClipper_intf.IContour contour, int startSegmIndex, TPoint2D startPoint,
			int endSegmIndex, TPoint2D endPoint, double step, 
			bool includeStartPoint, bool includeEndPoint, Action<PointInfo> pointCallback)
		{
			
			if (includeStartPoint)
				pointCallback(new PointInfo(startSegmIndex, startPoint, 0.0));

			double curSegmLength = 0;
			double distanceFromStart = 0;
			TPoint2D curStartPoint = startPoint;
			int curConstIndex = startSegmIndex;
			while (curConstIndex <= endSegmIndex)
			{
				var curEndPoint = curConstIndex == endSegmIndex ? endPoint : contour.GetVertex(curConstIndex + 1);
				double segmLength = RT_Geometry.Distance(curStartPoint.x, curStartPoint.y,
					curEndPoint.x, curEndPoint.y);
				// When the rest of the current segment reaches the next step, the start point
				// moves to the projected point and the same segment is tried again, so one long
				// segment can yield several points. Example with step 10 and segments of 6 and 8:
				// the first segment adds 6. On the second, 6 + 8 >= 10, so a point is placed 4
				// along it at distance 10, and the remaining 4 is carried.
				if (curSegmLength + segmLength >= step)
				{
					RT_Geometry.ProjectPoint(curStartPoint.x, curStartPoint.y, curEndPoint.x, curEndPoint.y,
						step - curSegmLength, ref curStartPoint.x, ref curStartPoint.y);

					distanceFromStart += step - curSegmLength;
					curSegmLength = 0;

					pointCallback(new PointInfo(curConstIndex, curStartPoint, distanceFromStart));
				}
				else
				{
					curSegmLength += segmLength;
					distanceFromStart += segmLength;
					curStartPoint = curEndPoint;
					curConstIndex++;
				}
			}

			// The end point is reported with the full walked length, even when it lies close to
			// the last stepped point. FillGaps removes such near duplicates through
			// AddExludingDuplicates.
			if (includeEndPoint)
				pointCallback(new PointInfo(endSegmIndex, endPoint, distanceFromStart));
		}
		
		/// <summary>
		/// Compares each new point only with the last point in dest, so only neighbours closer than
		/// accuracy along the path are dropped. Typically this drops the first point of a gap,
		/// which repeats the last point of the previous gap.
		/// </summary>
		private void AddExludingDuplicates(List<PointInfo> dest, List<PointInfo> source)
        {
			foreach(PointInfo p in source)
            {
				if (dest.Count == 0 || Math.Abs(dest.Last().DistanceFromStart - p.DistanceFromStart) > accuracy)
					dest.Add(p);
			}
		}
		
		/// <summary>
		/// Spreads positions evenly over one gap by dividing it into the rounded number of pitches.
		/// Gap 100 with pitch 30 gives 3 parts of 33.3, so points fall at about 0, 33.3, 66.7 and
		/// the end. When the count rounds to 1 or less, the step is double.MaxValue and only the
		/// two ends are produced. Distances are shifted by distanceFromStart so they are measured
		/// from the contour start.
		/// </summary>
		private List<PointInfo> FillGap(PolygonClipper_intf.IContour guidingContour, double gap, double viaPitch, double distanceFromStart,
			int startSegmIndex, TPoint2D startPos, int endSegmIndex, TPoint2D endPos)
		{

			List<PointInfo> resultViaPositions = new List<PointInfo>();
			double adjustedViaPitch = Math.Round(gap / viaPitch);
			double step = adjustedViaPitch > 1 ? gap / adjustedViaPitch : double.MaxValue;
			CalcPointsAlongContour(guidingContour, startSegmIndex, startPos, endSegmIndex, endPos, step, true, true,
				(PointInfo pointInfo) =>
				{
					resultViaPositions.Add(new PointInfo(pointInfo.SegmentIndex, pointInfo.Pos, distanceFromStart + pointInfo.DistanceFromStart));
				});

			return resultViaPositions;
		}

		/// <summary>
		/// Turns a sorted list of anchor positions into a full set of positions. It fills a leading
		/// gap from vertex 0 to the first anchor, a gap between each pair of neighbouring anchors,
		/// and a trailing gap to the last vertex. An empty list yields no positions.
		/// </summary>
		private List<PointInfo> FillGaps(PolygonClipper_intf.IContour guidingContour, List<PointInfo> viaPositions, double viaPitch)
		{
			List<PointInfo> resultViaPositions = new List<PointInfo>();

            for (int i = 0; i < viaPositions.Count; ++i)
            {
				if (i == 0)
                {
					AddExludingDuplicates(resultViaPositions,
						FillGap(guidingContour, viaPositions[i].DistanceFromStart, viaPitch, 0, 
						0, guidingContour.GetVertex(0),
						viaPositions[i].SegmentIndex, viaPositions[i].Pos));
				}
				if (i > 0 && i == viaPositions.Count - 1)
                {
					// The last gap runs from the final position to the end of the contour by
					// perimeter distance. With a single position, only the leading gap is filled,
					// because the last gap needs i > 0.
					AddExludingDuplicates(resultViaPositions, 
						FillGap(guidingContour, guidingContour.GetPerimeter() - viaPositions[i].DistanceFromStart,
						viaPitch, viaPositions[i].DistanceFromStart, 
						viaPositions[i].SegmentIndex, viaPositions[i].Pos,
						guidingContour.Count() - 1, guidingContour.GetVertex(guidingContour.Count() - 1)));

				}
				else if (i < viaPositions.Count - 1)
				{
					AddExludingDuplicates(resultViaPositions, 
						FillGap(guidingContour, viaPositions[i + 1].DistanceFromStart - viaPositions[i].DistanceFromStart, viaPitch,
						viaPositions[i].DistanceFromStart,
						viaPositions[i].SegmentIndex, viaPositions[i].Pos,
						viaPositions[i + 1].SegmentIndex, viaPositions[i + 1].Pos));
				}
            }

			return resultViaPositions;
		}

		/// <summary>
		/// Picks a spacing no smaller than the template via size, then adjusts it so a whole number
		/// of spacings fits the contour perimeter. Perimeter 1000 with spacing 300 gives
		/// round(3.33) = 3 and a pitch of 333.3.
		/// </summary>
		private double GetAdjustedViaPitch(PolygonClipper_intf.IContour guidingContour, ViaShieldingSU viaShielding)
        {
			double distBetweenVias = Math.Max(viaShielding.Options.ViaPitch, viaShielding.Options.TemplateVia.MaxSizeSignalLayers);

			float perimeter = guidingContour.GetPerimeter();
			double adjustedViaPitch = Math.Round(perimeter / distBetweenVias);

			return perimeter / adjustedViaPitch;
		}

		/// <summary>
		/// Places a later row by following the row just inside it. For each pair of consecutive
		/// recorded positions of the inner row, in the same group and contour index, it takes a
		/// point offsetCoef of the way from the first to the second and projects it onto this
		/// contour. These candidates are filtered for spacing, sorted, gap-filled and then tried
		/// one by one.
		/// </summary>
		private void PlaceViasStaggered(Board board, IEnumerable<Primitive> primsToShield, PolygonClipper_intf.IContour guidingContour,
			int groupId, int shieldingRow, int contourIndex, ViaShieldingSU viaShielding, TCoordRectWrapper constraintAreaRect, double offsetCoef,
			IEnumerable<ViaPlaceInfo> viasPlacedBefore, Action<ViaPlaceInfo> viaPlaceCallback)
		{
			double distBetweenVias = GetAdjustedViaPitch(guidingContour, viaShielding);

			var innerViasPositions = new List<PointInfo>();
			const double coef = 1.2;
            {
				// Recorded positions include attempts where no via was placed, so the inner row's
				// layout is followed even where that row has holes.
				var innerVias = viasPlacedBefore
					.Where(v => v.GroupId == groupId && v.ContourIndex == contourIndex && v.ShieldingRow == shieldingRow - 1)
					.ToList();
                for (int curVia = 0; curVia < innerVias.Count - 1; curVia++)
                {
                    ViaPlaceInfo v1 = innerVias[curVia];
                    ViaPlaceInfo v2 = innerVias[curVia + 1];


                    // With offsetCoef 0.5 the candidate is the midpoint of two inner positions,
                    // which staggers the rows; with 0.0 it is the first inner position itself.
                    double curViaX = v1.X + (v2.X - v1.X) * offsetCoef;
                    double curViaY = v1.Y + (v2.Y - v1.Y) * offsetCoef;

                    int segmIndex;
                    double minDist;
                    // The third out value is stored as DistanceFromStart, the quantity by which
                    // the candidates are filtered, sorted and gap-filled below.
                    TPoint2D viaPos = Common.Utils.FindClosestPointOnContour(guidingContour, curViaX, curViaY, out segmIndex, out minDist);
                    innerViasPositions.Add(new PointInfo(segmIndex, viaPos, minDist));
                }
			}

			List<PointInfo> viaPositions = new List<PointInfo>();
			// Visits each candidate once, taking its neighbours cyclically: when curViaPos equals
			// the count, cur is index 0 and prev is the last entry. With a single candidate, prev,
			// cur and next are the same entry, both distances are 0, and it is dropped.
			for (int curViaPos = 1; curViaPos <= innerViasPositions.Count; curViaPos++)
            {
				var prev = innerViasPositions[curViaPos - 1];
				var cur = innerViasPositions[curViaPos % innerViasPositions.Count];
				var next = innerViasPositions[(curViaPos + 1) % innerViasPositions.Count];

				double distToPrev = Math.Abs(cur.DistanceFromStart - prev.DistanceFromStart);
				double distToNext = Math.Abs(cur.DistanceFromStart - next.DistanceFromStart);

				// Filters on spacing relative to the adjusted pitch. With a spacing of 100, a
				// candidate whose neighbours are 130 and 125 away is skipped as isolated. One with
				// a neighbour 70 away is skipped as crowded. One with neighbours at 95 and 110 is
				// kept.
				double prevRatio = distToPrev / distBetweenVias;
				if (prevRatio > coef && distToNext / distBetweenVias > coef)
					continue;

				if (prevRatio < 0.8 || distToNext / distBetweenVias < 0.8)
					continue;

				viaPositions.Add(cur);
			}

			viaPositions.Sort((v1, v2) =>
			{
				return v1.DistanceFromStart.CompareTo(v2.DistanceFromStart);
			});

			// The surviving candidates become anchors, and FillGaps adds evenly spaced positions
			// around and between them.
			List<PointInfo> resultViaPositions = FillGaps(guidingContour, viaPositions, distBetweenVias);

			// Every position is reported through the callback, whether or not a via was placed
			// there.
			var viaClearance = GetLargestClearance(board);
			foreach (var viaPosInfo in resultViaPositions)
            {
				var info = viaPosInfo;
				bool wasPlaced = PlaceViaIfPossible(board, primsToShield, info.Pos, viaClearance, shieldingRow, viaShielding, constraintAreaRect);
				viaPlaceCallback(new ViaPlaceInfo(groupId, shieldingRow, contourIndex, info.SegmentIndex, (int)info.Pos.x, (int)info.Pos.y, wasPlaced));
            }
		}
		
		/// <summary>
		/// Places a row by stepping along the contour from vertex 0 to its last vertex at the
		/// adjusted pitch, including both ends, and reports each attempt as it is produced.
		/// </summary>
		private void PlaceViasSimple(Board board, IEnumerable<Primitive> primsToShield, PolygonClipper_intf.IContour guidingContour,
			int groupId, int shieldingRow, int contourIndex, ViaShieldingSU viaShielding, TCoordRectWrapper constraintAreaRect, Action<ViaPlaceInfo> viaPlaceCallback)
        {
			var viaClearance = GetLargestClearance(board);

			double distBetweenVias = GetAdjustedViaPitch(guidingContour, viaShielding);
			int lastSegmIndex = guidingContour.Count() - 1;
			CalcPointsAlongContour(guidingContour, 0, guidingContour.GetVertex(0), lastSegmIndex, guidingContour.GetVertex(lastSegmIndex), distBetweenVias, true, true,
				(PointInfo pointinfo) =>
				{
					bool wasPlaced = PlaceViaIfPossible(board, primsToShield, pointinfo.Pos, viaClearance, shieldingRow, viaShielding, constraintAreaRect);
					viaPlaceCallback(new ViaPlaceInfo(groupId, shieldingRow, contourIndex, pointinfo.SegmentIndex, (int)pointinfo.Pos.x, (int)pointinfo.Pos.y, wasPlaced));

				});
		}
		
		private void PlaceVias(Board board, IEnumerable<Primitive> primsToShield, PolygonClipper_intf.IContour guidingContour, int groupId, int shieldingRow, int contourIndex,
			ViaShieldingSU viaShielding, TCoordRectWrapper constraintAreaRect, bool forceStaggering, IEnumerable<ViaPlaceInfo> viasPlacedBefore, Action<ViaPlaceInfo> viaPlaceCallback)
        {
			// A contour with one vertex or none has no segment to walk.
			if (guidingContour.Count() <= 1)
				return;

			// Staggering applies from row 2 on. PlaceObjectsAroundNet passes forceStaggering true,
			// so its later rows always follow the inner row; the options only choose between
			// offset 0.5 and 0.0.
			bool staggerVias = viaShielding.Options.Stagger || viaShielding.Options.KeepEqualViaPitch;
			if (shieldingRow > 1 && (staggerVias || forceStaggering))
            {
				PlaceViasStaggered(board, primsToShield, guidingContour, groupId, shieldingRow, contourIndex, viaShielding, constraintAreaRect, 
					staggerVias ? 0.5 : 0.0, viasPlacedBefore, viaPlaceCallback);
            }
			else
				PlaceViasSimple(board, primsToShield, guidingContour, groupId, shieldingRow, contourIndex, viaShielding, constraintAreaRect, viaPlaceCallback);
		}
		
		/// <summary>
		/// Passes each contour's index as ContourIndex, so a later row can match its contour to the
		/// contour with the same index in the row inside it.
		/// </summary>
		private void PlaceVias(Board board, IEnumerable<Primitive> primsToShield, PolygonClipper_intf.IPolygon guidingPolygon, int groupId, int shieldingRow, 
				ViaShieldingSU viaShielding, TCoordRectWrapper constraintAreaRect, bool forceStaggering,
				IEnumerable<ViaPlaceInfo> viasPlacedBefore, Action<ViaPlaceInfo> viaPlaceCallback)
		{
			for (int i = 0; i < guidingPolygon.Count(); ++i)
				PlaceVias(board, primsToShield, guidingPolygon.GetContour(i), groupId, shieldingRow, i, viaShielding, constraintAreaRect, forceStaggering, viasPlacedBefore, viaPlaceCallback);
		}
		
		/// <summary>
		/// Builds one cutout region per contour on placeLayer, tied to the shielding's union.
		/// </summary>
		private void PlacePolyCutout(Board board, PolygonClipper_intf.IContour cutoutContour, int unionIndex, Basic.TV7_Layer placeLayer)
		{
			PolyRegion cutout = new PolyRegion();
			cutout.UnionIndex = unionIndex;
			cutout.Kind = TRegionKind.eRegionKind_Cutout;
			cutout.Layer = placeLayer;
			polygonHelper.IContourToPolygonalShape(cutoutContour, cutout.PolyShape);
			cutout.UpdateContourFromShape();
			board.RegisterWithPrimaryWarehouse(cutout);
		}

		private void PlacePolyCutout(Board board, PolygonClipper_intf.IPolygon cutoutContours, int unionIndex, Basic.TV7_Layer placeLayer)
		{
			for (int i = 0; i < cutoutContours.Count(); ++i)
				PlacePolyCutout(board, cutoutContours.GetContour(i), unionIndex, placeLayer);
		}

		
		/// <summary>
		/// Creates a solid polygon that pours over nothing, with island removal by area off and
		/// dead copper drawn. It rebuilds the polygon before registering it on the board.
		/// </summary>
		private void PlaceCopperPoly(Board board, PolygonClipper_intf.IContour polyContour, Net net, int unionIndex, Basic.TV7_Layer placeLayer)
		{
			SignalLayerPolygon poly = new SignalLayerPolygon();
			poly.OwnerBoard = board;
			poly.UnionIndex = unionIndex;
			poly.vNet = net;
			poly.Layer = placeLayer;
			poly.PourOver = TPolygonPourOver.eNoPourOver;
			poly.PolyHatchStyle = TPolyHatchStyle.ePolySolid;
			poly.RemoveIslandsByArea = false;
			poly.DrawDeadCopper = true;
			polygonHelper.IContourToPolygonalShape(polyContour, poly.Shape);
			poly.Rebuild();

			board.RegisterWithPrimaryWarehouse(poly);
		}

		private void PlaceCopperPoly(Board board, PolygonClipper_intf.IPolygon polyContours, Net net, int unionIndex, Basic.TV7_Layer placeLayer)
		{
			for (int i = 0; i < polyContours.Count(); ++i)
				PlaceCopperPoly(board, polyContours.GetContour(i), net, unionIndex, placeLayer);
		}
		
		/// <summary>
		/// Returns the first signal layer among the given layers, or the top layer when there is
		/// none or the list is null.
		/// </summary>
		private Basic.TV7_Layer GetCopperPolyLayer(IEnumerable<TV7_LayerWrapper> fromlayers)
        {
			if (fromlayers != null)
            {
				foreach (TV7_LayerWrapper layer in fromlayers)
				{
					if (layer.IsSignalLayer())
						return (Basic.TV7_Layer)layer;
				}

			}

			return new global::PCB.V7_Layer(TV6_Layer.eTopLayer).Data;

		}

		/// <summary>
		/// Adds a polygon connect rule with 90-degree via-pad connections between shielding vias
		/// and shielding polygons, unless a rule with the same two scope expressions already
		/// exists. The rule name is not compared. Returns true only when it adds the rule.
		/// </summary>
		private bool AddViaPolyConnectStyleRuleIfNeeded(Board board)
        {
			
			const string ruleName = "Via Shielding polygon connect";
			const string scope1 = "IsShieldingVia";
			const string scope2 = "IsPoly And InViaShielding";
			bool ruleExists = Common.RuleUtils.EnumRules(board, TRuleKind.rkPolygonConnectStyle).
				Where(r => string.Equals(r.Scope1Expression, scope1) && string.Equals(r.Scope2Expression, scope2)).FirstOrDefault() != null;

			
			if (ruleExists)
				return false;

			PolygonConnectStyleRule rule = Common.RuleUtils.CreateRule(TRuleKind.rkPolygonConnectStyle, ruleName, scope1, scope2, TNetScope.eNetScope_AnyNet) as PolygonConnectStyleRule;
			rule.PolygonConnectParams[TPolygonConnectPrimitiveType.eType_ViaPad] = new PolygonConnectStyleParams.TPolygonConnectParams { ConnectStyle = TPlaneConnectStyle.ePlaneConnect_90Degree };
			board.RegisterWithPrimaryWarehouse(rule);
			return true;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Rebuilds the shielding content. It assigns a union when UnionIndex is 0 and works out
		/// what to shield. It then handles each layer group in layer-number order: rows of vias
		/// first, then an optional cutout and copper pour. It ends by setting IsFilled from whether
		/// any via was placed.
		/// </summary>
		public void PlaceObjectsAroundNet(Board board, ViaShieldingSU viaShielding, bool showResultMessage = true)
        {
			// Cleared first, so an early return leaves the shielding marked as not filled.
			viaShielding.IsFilled = false;
			if (viaShielding.UnionIndex == 0)
			{
				viaShielding.UnionIndex = board.TrivialUnionManager.GenerateUnionID(TUnionTypeID.eUndefined, true);
				board.UnionManager.RegisterUnion(viaShielding);
			}

			// Stays empty unless a constraint area is set; an empty rectangle means no area
			// filtering downstream.
			TCoordRectWrapper constraintAreaRect = TCoordRectWrapper.CreateEmpty();
			if (viaShielding.IsConstraintArea)
			{
				viaShielding.Options.ConstraintArea.DMPolygonalShape.TryGetBoundingRectangle(out constraintAreaRect.Value);
			}

			// Explicit objects are used only with MultipleObjects; a null list makes
			// CollectPrimitivesToShield search by net instead.
			List<Primitive> primsToShield = viaShielding.Options.MultipleObjects ? viaShielding.Options.Objects?.AsEnumerable<Primitive>().ToList() : null;
			List<Primitive> enumPrimsToShield = CollectPrimitivesToShield(viaShielding.Options.Net, primsToShield, constraintAreaRect);

			// Only when searching by net, the primitives of the other net of a differential pair
			// are added, so both nets share one outline per layer.
			if (primsToShield == null && viaShielding.Options.Net?.DifferentialPair is DifferentialPair dp && dp.GetOtherNet(viaShielding.Options.Net) is Net otherNet)
			{
				// find the additional primitives at the second net of the differential pair
				List<Primitive> otherPrimsToShield = CollectPrimitivesToShield(otherNet, null, constraintAreaRect);
				enumPrimsToShield.AddRange(otherPrimsToShield);
			}

			if (enumPrimsToShield.Count == 0)
			{
				if (showResultMessage)
					DXP.Utils.ShowInfo("Nothing to shield!");
				return;
			}

			int distanceToGuidingContour = 0;
			List<ViaPlaceInfo> viaPlaceInfos = new List<ViaPlaceInfo>();

			int groupId = 1;
			// groupId is 1 for the lowest layer number and counts up by one per layer.
			foreach (var primitivesByLayer in GroupPrimitivesByLayers(enumPrimsToShield).OrderBy((KeyValuePair<TV7_LayerWrapper, List<Primitive>> pair) => { return pair.Key.Number(); }))
			{
				var curPrimsToShield = primitivesByLayer.Value;

				PolygonClipper_intf.IPolygon mergedPoly = CreateMergedPoly(curPrimsToShield);
				var curPoly = mergedPoly;
				// halfViaSize holds the template's MaxSizeSignalLayers. Smoothing uses it unless
				// FillInnerArea is set, in which case smoothing is off.
				int halfViaSize = viaShielding.Options.TemplateVia.MaxSizeSignalLayers;
				int smoothValue = viaShielding.Options.FillInnerArea ? 0 : halfViaSize;

				for (int row = 1; row <= viaShielding.Options.RowCount; ++row)
				{
					// Row 1 sits Distance plus half of halfViaSize from the copper outline. Each
					// later row is RowStep plus halfViaSize beyond the previous row, because
					// curPoly is offset again from the last row's polygon.
					int stepValue = row == 1 ? viaShielding.Options.Distance + halfViaSize / 2 : viaShielding.Options.RowStep + halfViaSize;
					// With a pitch of 1000 this gives 866, the height of an equilateral triangle,
					// so a midpoint via in the next row is again 1000 from both inner vias.
					if (viaShielding.Options.KeepEqualViaPitch && row > 1)
					{
						// Intersecting tiangles (like inner shielding line) use sqrt(3)
						stepValue = (int)Math.Round(viaShielding.Options.ViaPitch * Math.Sqrt(3) / 2.0);
					}

					// The running total grows across rows and across layer groups; the copper pour
					// distance below is taken from it.
					distanceToGuidingContour += stepValue;
					// Negating the step makes the rows move inward into the shielded area instead
					// of outward.
					if (viaShielding.Options.FillInnerArea)
						stepValue = -stepValue;
					curPoly = ExpandPoly(curPoly, stepValue, smoothValue);
					// viaPlaceInfos is passed both as the history and as the target of the
					// callback. Rows must therefore run in ascending order, so each row can see
					// the one inside it.
					PlaceVias(board, curPrimsToShield, curPoly, groupId, row, viaShielding, constraintAreaRect, true, viaPlaceInfos, (ViaPlaceInfo viaPlaceInfo) => { viaPlaceInfos.Add(viaPlaceInfo); });
				}

				// The cutout follows the merged outline offset by Distance and is placed on the
				// multi layer.
				if (viaShielding.Options.AddPolyCutout && viaShielding.Options.FillInnerArea == false)
				{
					var contourToPlaceCutout = ExpandPoly(mergedPoly, viaShielding.Options.Distance, smoothValue);
					PlacePolyCutout(board, contourToPlaceCutout, viaShielding.UnionIndex, new global::PCB.V7_Layer(TV6_Layer.eMultiLayer).Data);
				}

				if (viaShielding.Options.AddCopper && viaShielding.Options.FillInnerArea == false)
				{
					Basic.TV7_Layer copperPolyLayer = GetCopperPolyLayer(curPrimsToShield.Select(p => p.Layer));

					// The pour edge lies half of halfViaSize beyond the accumulated row distance.
					int copperDistance = distanceToGuidingContour + halfViaSize / 2;

					var contourToPlaceCopper = ExpandPoly(mergedPoly, copperDistance, smoothValue);

					PlaceCopperPoly(board, contourToPlaceCopper, viaShielding.Options.GetProperty_ViaNet(), viaShielding.UnionIndex, copperPolyLayer);
				}

				groupId++;
			}

			// Counts as filled when at least one via was placed in any row of any group.
			viaShielding.IsFilled = viaPlaceInfos.Any((ViaPlaceInfo v) => { return v.WasPlaced; });

			viaShielding.RebuildAfterLoad();
			// Step is stored as the gap between via edges, which is the pitch minus the via size
			// and never negative: pitch 1000 and size 600 give 400.
			viaShielding.Options.Step = Math.Max(0, viaShielding.Options.ViaPitch - viaShielding.Options.TemplateVia.MaxSizeSignalLayers);

			viaShielding.UsedImprovedRebuild = true;

			if (!showResultMessage)
				return;
			if (!viaShielding.IsFilled)
				DXP.Utils.ShowWarning("Cannot create shielding with provided settings.");

		}
		#endregion
	}
}
