/*
 * Keeps or deletes the junction objects on a schematic sheet by checking them against the sheet's
 * horizontal and vertical wire segments. LockCrossJunctions drives the process. It first collects
 * the axis-aligned segments of every top-level wire. It then tests each top-level junction against
 * those segments with four position predicates and splits the junctions into a lock list and a
 * remove list. When the importer option asks for automatic junctions, every junction is locked
 * instead. AnalyzeJunctions then reports wire and bus connection points that no listed junction
 * covers, before any lock or removal happens, and each outcome goes to the log section and to the
 * messages panel with a zoom link.
 */
#region

using System;
using System.Collections.Generic;
using Melnotro.Importers.Common.Utils;
using RT_Importer_Dratatia;

#endregion

namespace Melnotro.Importers.Dratatia
{
  /// <summary>
  /// Stateless: every method works only on its arguments, the document and the global workspace and
  /// server objects, so nothing carries over between calls.
  /// </summary>
  public static class ProcessJunctions
  {
    /// <summary>
    /// Lock cross-junctions.
    /// </summary>
    /// <param name="aDocument">Current sheet.</param>
    public static void LockCrossJunctions(
      Rt_Schematic.ISch_Document aDocument,
      IDratatiaImporterOption aPref,
      RT_Importer.ILogSection aLogSection)
    {
      int i;
      string lMsg;
      // Fill the horizontal and vertical segment arrays.
      List<TSegment> lHorizontalSegments = new List<TSegment>();
      List<TSegment> lVerticalSegments = new List<TSegment>();
      // Each junction found lands in exactly one of these two lists, so AnalyzeJunctions later
      // sees every junction that was visited.
      List<Rt_Schematic.ISch_Junction> lJunctionsToLock = new List<Rt_Schematic.ISch_Junction>();
      List<Rt_Schematic.ISch_Junction> lJunctionsToRemove = new List<Rt_Schematic.ISch_Junction>();
      GetHorizontalAndVerticalSegments(
        aDocument,
        lHorizontalSegments,
        lVerticalSegments);
      // Only first-level objects are visited, and the object set filter narrows them to junctions.
      Rt_Schematic.ISch_Iterator lIter = aDocument.SchIterator_Create();
      lIter.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
      Rt_Schematic.TObjectSet lSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSchJunction);
      lIter.AddFilter_ObjectSet(ref lSet);
      Rt_Schematic.ISch_BasicContainer lobj = lIter.FirstSchObject();
      while (lobj != null)
      {
        Rt_Schematic.ISch_Junction lJunction = lobj as Rt_Schematic.ISch_Junction;

        if (lJunction != null)
        {
          // A junction is kept in three cases: it lies inside a horizontal segment with two
          // vertical segment ends on it, it lies inside a vertical segment with two horizontal
          // ends on it, or two ends of each direction meet there. Example: a horizontal segment
          // (0,0)-(100,0) and vertical segments (50,-40)-(50,0) and (50,0)-(50,40) make a junction
          // at (50,0) pass the first test, because 0 < 50 < 100 and the vertical list has two ends
          // at that point.
          if ((IsOnHorizontalSegment(
                lJunction,
                lHorizontalSegments) &&
               IsOnTwoVerticalSegmentsEnds(
                 lJunction,
                 lVerticalSegments)) ||
              (IsOnVerticalSegment(
                 lJunction,
                 lVerticalSegments) &&
               IsOnTwoHorizontalSegmentsEnds(
                 lJunction,
                 lHorizontalSegments)) ||
              (IsOnTwoVerticalSegmentsEnds(
                 lJunction,
                 lVerticalSegments) &&
               IsOnTwoHorizontalSegmentsEnds(
                 lJunction,
                 lHorizontalSegments)))
          {
            lJunctionsToLock.Add(lJunction);
          }
          else
          {
            // Anything else goes here. That includes a corner where only one segment end of each
            // direction meets, and a T where only a single vertical end touches the inside of a
            // horizontal segment.
            lJunctionsToRemove.Add(lJunction);
          }
        }
        lobj = lIter.NextSchObject();
      }

      // The iterator is destroyed before any junction is removed, so no deletion happens while
      // iterating.
      aDocument.SchIterator_Destroy(ref lIter);

      // Lock cross-junctions.
      if (aPref != null)
      {
        // With the automatic option every junction is locked. With a null option or any other
        // type, the geometric split stands.
        if (aPref.Get_ImportJunctionType() == TImpJuncType.eImpJunc_Auto)
        {
          for (i = 0; i <= (lJunctionsToRemove.Count - 1); i++)
          {
            lJunctionsToLock.Add(lJunctionsToRemove[i]);
          }
          // Emptying this list means the removal loop below deletes nothing.
          lJunctionsToRemove.Clear();
        }
      }
      // Analysis runs before locking and removal and receives both lists, so a connection point at
      // a junction about to be removed still counts as covered and is not reported.
      AnalyzeJunctions(
        aDocument,
        lJunctionsToLock,
        lJunctionsToRemove,
        aLogSection);
      int lcnt = lJunctionsToLock.Count;
      for (i = 0; i < lcnt; i++)
      {
        Rt_Schematic.ISch_Junction lJunction = lJunctionsToLock[i];
        // Each locked junction is logged as added and gets a "Junction Added" zoom message at its
        // location.
        lJunction.SetState_Locked(true);
        lMsg = "Junction at (" +
               SchUtils.CoordUnitToString(lJunction.GetState_Location().X, aDocument.GetState_Unit()) +
               "," +
               SchUtils.CoordUnitToString(lJunction.GetState_Location().Y, aDocument.GetState_Unit()) +
               ") has been added.";
        if (aLogSection != null)
        {
          aLogSection.AddLogText(RT_Importer.TLogTextType.Info, lMsg);
        }
        AddZoomLocation(
          "Junction Added",
          lMsg,
          lJunction.GetState_Location(),
          aDocument);
      }
      // Every junction here is deleted from the document, leaving it to be calculated
      // automatically, as the message says.
      lcnt = lJunctionsToRemove.Count;
      for (i = 0; i < lcnt; i++)
      {
        Rt_Schematic.ISch_Junction lJunction = lJunctionsToRemove[i];
        lMsg = "Junction at (" +
               SchUtils.CoordUnitToString(lJunction.GetState_Location().X, aDocument.GetState_Unit()) +
               "," +
               SchUtils.CoordUnitToString(lJunction.GetState_Location().Y, aDocument.GetState_Unit()) +
               ") has been removed. It will be automatically calculated.";
        if (aLogSection != null)
        {
            aLogSection.AddLogText(RT_Importer.TLogTextType.Info, lMsg);
        }
        AddZoomLocation(
          "Junction Removed",
          lMsg,
          lJunction.GetState_Location(),
          aDocument);
        // Removal comes last, after the log text and zoom message have read the junction's
        // location.
        aDocument.RemoveSchObject(lJunction);
      }
    }

    /// <summary>
    /// Add a [Zoom] link for the message.
    /// </summary>
    /// <param name="aClassName">The class name used to add message to the Message panel.</param>
    /// <param name="aMessage">The message.</param>
    /// <param name="aLocation">The junction location.</param>
    /// <param name="aDocument">Sheet combined.</param>
    private static void AddZoomLocation(
      string aClassName,
      string aMessage,
      rt_basic.TLocation aLocation,
      Rt_Schematic.ISch_Document aDocument)
    {
      // Without a workspace, no panel message is posted; log text written by the callers is
      // unaffected.
      if (EDP.GlobalVars.EDPWorkspace == null)
      {
        return;
      }
      // The zoom window is a square with a half-width of 5000000 coordinate units around the
      // location. Example: a location of (10000000, 20000000) gives Location (5000000, 15000000)
      // and Corner (15000000, 25000000).
      EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().AddMessage(
        "Dratatia Importer" + " : " +
        aClassName,
        aMessage,
        "Dratatia Importer",
        aDocument.GetState_DocumentName(),
        "SCH:Zoom",
        "FocusDoc=" + aDocument.GetState_DocumentName() +
        "|Object=Window" +
        "|Location.X=" + (aLocation.X - 5000000) +
        "|Location.Y=" + (aLocation.Y - 5000000) +
        "|Corner.X=" + (aLocation.X + 5000000) +
        "|Corner.Y=" + (aLocation.Y + 5000000),
        15,
        false,
        "",
        "");
    }

    /// <summary>
    /// Get all horizontal and vertical segments.
    /// </summary>
    /// <param name="aDocument">The sheet document.</param>
    /// <param name="aHorizontalSegments">Horizontal segments array.</param>
    /// <param name="aVerticalSegments">Vertical segments array.</param>
    private static void GetHorizontalAndVerticalSegments(
      Rt_Schematic.ISch_Document aDocument,
      List<TSegment> aHorizontalSegments,
      List<TSegment> aVerticalSegments)
    {
      TSegment lSegment;
      // Wire vertices are read 1-based. For a wire of n vertices, the pairs (ii, ii+1) for ii from
      // 1 to n-1 give n-1 segments.
      Rt_Schematic.ISch_Iterator lIter = aDocument.SchIterator_Create();
      // Set filters.
      lIter.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
      Rt_Schematic.TObjectSet lSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSchWire);
      lIter.AddFilter_ObjectSet(ref lSet);
      Rt_Schematic.ISch_Wire lWire = (Rt_Schematic.ISch_Wire)lIter.FirstSchObject();
      while (lWire != null)
      {
        int lCount = lWire.GetState_VerticesCount();
        for (int ii = 1; ii < lCount; ii++)
        {
          // A segment is horizontal when both Y values match and the X values differ; vertical is
          // the reverse. Requiring the other coordinate to differ keeps zero-length segments out
          // of both lists. Example: (0,10)-(30,10) is horizontal, while (5,5)-(5,5) and
          // (0,0)-(10,10) are skipped.
          if (lWire.GetState_Vertex(ii).Y == lWire.GetState_Vertex(ii + 1).Y &&
              lWire.GetState_Vertex(ii).X != lWire.GetState_Vertex(ii + 1).X)
          {
            lSegment = new TSegment(
              lWire.GetState_Vertex(ii),
              lWire.GetState_Vertex(ii + 1));
            aHorizontalSegments.Add(lSegment);
          }
          else if (lWire.GetState_Vertex(ii).X == lWire.GetState_Vertex(ii + 1).X &&
                   lWire.GetState_Vertex(ii).Y != lWire.GetState_Vertex(ii + 1).Y)
          {
            lSegment = new TSegment(
              lWire.GetState_Vertex(ii),
              lWire.GetState_Vertex(ii + 1));
            aVerticalSegments.Add(lSegment);
          }
        }
        // The cast relies on the wire-only object set filter set above.
        lWire = (Rt_Schematic.ISch_Wire)lIter.NextSchObject();
      }

      aDocument.SchIterator_Destroy(ref lIter);
    }

    /// <summary>
    /// Method that determines if the junction is on a segment.
    /// </summary>
    /// <param name="aJunction">The junction.</param>
    /// <param name="aHorizontalSegments">List of wire's horizontal segment.</param>
    private static bool IsOnHorizontalSegment(
      Rt_Schematic.ISch_Junction aJunction,
      List<TSegment> aHorizontalSegments)
    {
      // Returns true at the first segment at the junction's Y whose X range strictly contains the
      // junction's X. Endpoints do not count; those cases belong to IsOnTwoHorizontalSegmentsEnds.
      // Only the start Y is compared, because both ends of a horizontal segment share it.
      TSegment lSegment;
      int lXMin;
      int lXMax;
      bool Result = false;
      int lCount = aHorizontalSegments.Count;
      for (int ii = 0; ii < lCount; ii++)
      {
        lSegment = aHorizontalSegments[ii];
        if (aJunction.GetState_Location().Y == lSegment.LocationStart.Y)
        {
          // Start and end may run either way, so the range is normalized. Example: start X 80 and
          // end X 20 give min 20 and max 80, and a junction at X 50 is inside.
          if (lSegment.LocationStart.X < lSegment.LocationEnd.X)
          {
            lXMin = lSegment.LocationStart.X;
            lXMax = lSegment.LocationEnd.X;
          }
          else
          {
            lXMin = lSegment.LocationEnd.X;
            lXMax = lSegment.LocationStart.X;
          }
          if (lXMin < aJunction.GetState_Location().X && aJunction.GetState_Location().X < lXMax)
          {
            Result = true;
            return Result;
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Method that determines if the junction is on a segment.
    /// </summary>
    /// <param name="aJunction">The junction.</param>
    /// <param name="aVerticalSegments">List of wire's vertical segment.</param>
    private static bool IsOnVerticalSegment(
      Rt_Schematic.ISch_Junction aJunction,
      List<TSegment> aVerticalSegments)
    {
      // Mirror of IsOnHorizontalSegment with the axes swapped: the X must match the segment's
      // start and the Y must lie strictly between its ends.
      TSegment lSegment;
      int lYMin;
      int lYMax;
      bool Result = false;
      int lCount = aVerticalSegments.Count;
      for (int ii = 0; ii < lCount; ii++)
      {
        lSegment = aVerticalSegments[ii];
        if (aJunction.GetState_Location().X == lSegment.LocationStart.X)
        {
          if (lSegment.LocationStart.Y < lSegment.LocationEnd.Y)
          {
            lYMin = lSegment.LocationStart.Y;
            lYMax = lSegment.LocationEnd.Y;
          }
          else
          {
            lYMin = lSegment.LocationEnd.Y;
            lYMax = lSegment.LocationStart.Y;
          }
          if (lYMin < aJunction.GetState_Location().Y && aJunction.GetState_Location().Y < lYMax)
          {
            Result = true;
            return Result;
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Method that determines if the junction is on two segment ends.
    /// </summary>
    /// <param name="aJunction">The junction.</param>
    /// <param name="aVerticalSegments">List of wire's vertical segment.</param>
    private static bool IsOnTwoVerticalSegmentsEnds(
      Rt_Schematic.ISch_Junction aJunction,
      List<TSegment> aVerticalSegments)
    {
      // Counts segments that have either end at the junction and returns true on the second match.
      // Two collinear vertical segments of one wire that meet at a vertex also count as two. An
      // empty list returns false.
      TSegment lSegment;
      bool Result = false;
      bool l1stHit = false;
      int lCount = aVerticalSegments.Count;
      for (int ii = 0; ii < lCount; ii++)
      {
        lSegment = aVerticalSegments[ii];
        if ((aJunction.GetState_Location().X == lSegment.LocationStart.X &&
             aJunction.GetState_Location().Y == lSegment.LocationStart.Y) ||
            (aJunction.GetState_Location().X == lSegment.LocationEnd.X &&
             aJunction.GetState_Location().Y == lSegment.LocationEnd.Y))
        {
          if (l1stHit)
          {
            Result = true;
            return Result;
          }
          l1stHit = true;
        }
      }
      return Result;
    }

    /// <summary>
    /// Method that determines if the junction is on two segment ends.
    /// </summary>
    /// <param name="aJunction">The junction.</param>
    /// <param name="aHorizontalSegments">List of wire's horizontal segment.</param>
    private static bool IsOnTwoHorizontalSegmentsEnds(
      Rt_Schematic.ISch_Junction aJunction,
      List<TSegment> aHorizontalSegments)
    {
      // Same count as IsOnTwoVerticalSegmentsEnds, run over the horizontal segments.
      TSegment lSegment;
      bool Result = false;
      bool l1stHit = false;
      int lCount = aHorizontalSegments.Count;
      for (int ii = 0; ii < lCount; ii++)
      {
        lSegment = aHorizontalSegments[ii];
        if ((aJunction.GetState_Location().X == lSegment.LocationStart.X &&
             aJunction.GetState_Location().Y == lSegment.LocationStart.Y) ||
            (aJunction.GetState_Location().X == lSegment.LocationEnd.X &&
             aJunction.GetState_Location().Y == lSegment.LocationEnd.Y))
        {
          if (l1stHit)
          {
            Result = true; 
            return Result;
          }
          l1stHit = true;
        }
      }
      return Result;
    }
    
    /// <summary>
    /// Compares 2 junctions based on location.
    /// Returns the comparison result: negative: Jun1 is before Jun2, 0: Jun1 and Jun2 are the same, positive: Jun1 is after Jun2.
    /// </summary>
    private static int CompareJuncLocation(
      Rt_Schematic.ISch_Junction aJunction1,
      Rt_Schematic.ISch_Junction aJunction2)
    {
      // Null sorts first; otherwise X decides, then Y. Example: comparing (100,200) with (100,50)
      // gives an X difference of 0, then a Y difference of 150, so the first junction sorts after
      // the second.
      int lResult;
      if (aJunction1 == null)
      {
        lResult = -1;
      }
      else if (aJunction2 == null)
      {
        lResult = 1;
      }
      else
      {
        lResult = aJunction1.GetState_Location().X - aJunction2.GetState_Location().X;
        if (lResult == 0)
        {
          lResult = aJunction1.GetState_Location().Y - aJunction2.GetState_Location().Y;
        }
      }
      return lResult;
    }

    /// <summary>
    /// Analyze junctions only to report.
    /// </summary>
    /// <param name="aSchDocument">The combined schematic document.</param>
    /// <param name="junctionsToLock">The junctions in import.</param>
    /// <param name="junctionsToRemove">The junction in import.</param>
    /// <param name="aLogSection">The log section.</param>
    private static void AnalyzeJunctions(
      Rt_Schematic.ISch_Document aSchDocument,
      List<Rt_Schematic.ISch_Junction> junctionsToLock,
      List<Rt_Schematic.ISch_Junction> junctionsToRemove,
      RT_Importer.ILogSection aLogSection)
    {
      int i;
      string lMsg;
      // Connection data is read through the sheet interface, so a document that is not a sheet
      // gets no report.
      Rt_Schematic.ISch_Sheet lSheet = aSchDocument as Rt_Schematic.ISch_Sheet;
      if (lSheet == null)
      {
        return;
      }
      // Without a workspace, the whole analysis is skipped, log output included.
      if (EDP.GlobalVars.EDPWorkspace == null)
      {
        return;
      }
      // Combine lists.
      List<Rt_Schematic.ISch_Junction> lAllCurrentJunctions = new List<Rt_Schematic.ISch_Junction>();
      // Both lists are copied so that the sort below does not reorder or merge the caller's lists.
      int lCount = junctionsToLock.Count - 1;
      for (i = 0; i <= lCount; i++)
      {
        lAllCurrentJunctions.Add(junctionsToLock[i]);
      }
      lCount = junctionsToRemove.Count - 1;
      for (i = 0; i <= lCount; i++)
      {
        lAllCurrentJunctions.Add(junctionsToRemove[i]);
      }
      // Sort the combined list.
      lAllCurrentJunctions.Sort(CompareJuncLocation);
      // A scratch junction made by the server factory serves only as the search key. Its location
      // is overwritten for each connection, and it is destroyed at the end.
      Rt_Schematic.ISch_BasicContainer lStubJunction = SCH.GlobalVars.SchServer.SchObjectFactory(
                                                         Rt_Schematic.TObjectId.eSchJunction,
                                                         Rt_Schematic.TObjectCreationMode.eCreateObject);
      Rt_Schematic.ISch_Junction lJunction = (Rt_Schematic.ISch_Junction)lStubJunction;
      // Wire Connections
      int numConnections = lSheet.GetState_WireConnections().GetState_ConnectionsCount();
      // cmp wraps the same comparison that Sort used above; BinarySearch needs that matching order
      // to give correct results on this list.
      Comparer<Rt_Schematic.ISch_Junction> cmp = Comparer<Rt_Schematic.ISch_Junction>.Create(CompareJuncLocation);
      for (i = 0; i < numConnections; i++)
      {
        // Only points with an objects count above 2 are checked. Such a point with no junction at
        // the same X and Y in the sorted list produces an auto-junction warning. Example: a point
        // with an objects count of 3 and no junction there yields one warning.
        if (lSheet.GetState_WireConnections().GetState_Connection(i).GetState_ObjectsCount() > 2)
        {
          lJunction.SetState_Location(lSheet.GetState_WireConnections().GetState_Connection(i).GetState_Location());
          if (lAllCurrentJunctions.BinarySearch(lJunction, cmp) < 0)
          {
            lMsg = "Auto-Junction at (" +
                   SchUtils.CoordUnitToString(lJunction.GetState_Location().X, aSchDocument.GetState_Unit()) +
                   "," +
                   SchUtils.CoordUnitToString(lJunction.GetState_Location().Y, aSchDocument.GetState_Unit()) +
                   ") has been added. Please check if this is desirable.";
            if (aLogSection != null)
            {
              aLogSection.AddLogText(RT_Importer.TLogTextType.Info, lMsg);
            }
            AddZoomLocation(
              "Net Analyzer Warning",
              lMsg,
              lJunction.GetState_Location(),
              aSchDocument);
          }
        }
      }
      // BUS Connections
      numConnections = lSheet.GetState_BusConnections().GetState_ConnectionsCount();
      for (i = 0; i < numConnections; i++)
      {
        // Bus connections are checked the same way, reusing the stub junction and the sorted list.
        if (lSheet.GetState_BusConnections().GetState_Connection(i).GetState_ObjectsCount() > 2)
        {
          lJunction.SetState_Location(lSheet.GetState_BusConnections().GetState_Connection(i).GetState_Location());
          if (lAllCurrentJunctions.BinarySearch(lJunction, cmp) < 0)
          {
            lMsg = "Auto-Junction at (" +
                   SchUtils.CoordUnitToString(lJunction.GetState_Location().X, aSchDocument.GetState_Unit()) +
                   "," +
                   SchUtils.CoordUnitToString(lJunction.GetState_Location().Y, aSchDocument.GetState_Unit()) +
                   ") has been added. Please check if this is desirable.";
            if (aLogSection != null)
            {
              aLogSection.AddLogText(RT_Importer.TLogTextType.Info, lMsg);
            }
            AddZoomLocation(
              "Net Analyzer Warning",
              lMsg,
              lJunction.GetState_Location(),
              aSchDocument);
          }
        }
      }
      // Destroys the stub created for the searches once both loops are done.
      SCH.GlobalVars.SchServer.DestroySchObject(ref lStubJunction);
    }

    #region Nested Type: TSegment

    /// <summary>
    /// Holds the two end vertices of one wire segment. Orientation is not stored; it is known only
    /// from the list the segment was added to. The constructor copies the X and Y of each vertex
    /// into the fields.
    /// </summary>
    private class TSegment
    {
      public rt_basic.TLocation LocationEnd;
      public rt_basic.TLocation LocationStart;

      public TSegment(rt_basic.TLocation aLocationStart, rt_basic.TLocation aLocationEnd)
      {
        LocationStart.X = aLocationStart.X;
        LocationStart.Y = aLocationStart.Y;
        LocationEnd.X = aLocationEnd.X;
        LocationEnd.Y = aLocationEnd.Y;
      }
    }
    #endregion
  }
}
