/*
 * Builds route paths from the reader's trace sections and adds their segments to a board.
 * CreateRoutePaths fills fRoutePaths by trace index from TraceGeometry and XORs every coordinate
 * with two table values chosen from Fletches data. It then assigns net ids from NetTraces, and
 * layer and lock state from TraceAttributes. ImportToAD walks fRoutePaths from slot 1 and resolves
 * each path's net and layer through the net and layer definitions. A route on a plane layer is
 * logged; any other route has each track or arc segment set up and added.
 */
using System;
using RWT = Melnotro.Dxp.Interfaces.Core.V7.Base;
using RSY = Melnotro.Dxp.Interfaces.Core.V7.Sch;
using Melnotro.Dxp.Interfaces.Core.V7.Base;
using RT_PCB;
using Melnotro.Edp.Interfaces.Systems.Base;
using Melnotro.Edp.Interfaces.Systems.Io;
using Melnotro.Importers.Common.Utils;

namespace Melnotro.Importers.Expedition
{
  public static class MERoutePath
  {
    public class TMERoutePath
    {
      private int fNetId;
      private int fLayerId;
      private Path.TPath fPath;
      private bool fLocked;

      public TMERoutePath()
      {
        fNetId = 0;
        fLayerId = 0;
        // MinXY, Width and ADPathSegments all dereference the path, so Path must be set before any
        // of them is used.
        fPath = null;
        fLocked = false;
      }

      public void MinXY(ref int minX, ref int minY)
      {
        fPath.MinXY(ref minX, ref minY);
      }

      public int NetId { get => fNetId; set => fNetId = value; }
      public int LayerId { get => fLayerId; set => fLayerId = value; }
      public Path.TPath Path { get => fPath; set => fPath = value; }
      public bool Locked { get => fLocked; set => fLocked = value; }
      public int Width { get => GetWidth(); }
      public IPCB_Primitive[] ADPathSegments { get => GetADPathSegments(); }

      private int GetWidth()
      {
        return fPath.Width;
      }

      private IPCB_Primitive[] GetADPathSegments()
      {
        return fPath.PathADSegmentList(true);
      }
    }

  }

  public static class MERoutePathDefs
  {
    /// <summary>
    /// TraceAttributes bits; a path is locked if either one is set.
    /// </summary>
    private const short cLockedMask = (short)2048;
    private const short cFixedMask = (short)4096;

    public class TMERoutePathDefs
    {
      public TMERoutePathDefs()
      {
      }

      /// <summary>
      /// Create routePaths.
      /// </summary>
      public void CreateRoutePaths(MEReader.TMEReader mEReaderLayout, MENetDefs.TMENetDefs netDefs)
      {
        MEReader.TSection tSectionGeometry;
        MEReader.TSection tSectionNetTraces;
        MEReader.TSection tSectionAttributes;
        MERoutePath.TMERoutePath routePath;

        int[] traces = null;

        tSectionGeometry = mEReaderLayout.FindSection("TraceGeometry");
        if (MEReader.IsSectionEmpty(tSectionGeometry)) return;

        int mutualIndexX;
        int mutualIndexY;
        int i; // For loop
        {
          int mutualData_1;
          int mutualData_2;
          mutualData_1 = 0x0;
          mutualData_2 = 0x0;
          // Only VX11 layouts read Fletches; other layouts keep the initial values set just above.
          if (MEReader.IsVX11)
          {
            MEReader.TSection TSectionFletches = mEReaderLayout.FindSection("Fletches");
            if (TSectionFletches != null)
            {
              // Two entries of the first Fletches item become indices into the table; unless both
              // are in range, both values keep their initial setting.
              int index_1 = TSectionFletches.Data[0].FData[4];
              int index_2 = TSectionFletches.Data[0].FData[8];
              if (index_1 >= 0 && index_1 < CreateRoutePaths_mutualData.Length &&
                  index_2 >= 0 && index_2 < CreateRoutePaths_mutualData.Length)
              {
                mutualData_1 = CreateRoutePaths_mutualData[index_1];
                mutualData_2 = CreateRoutePaths_mutualData[index_2];
              }
            }
          }
          mutualIndexX = mutualData_1;
          mutualIndexY = mutualData_2;
        }

        // The same as Props, you must initialize the routePaths
        InitializeRoutePaths(tSectionGeometry);

        for (i = 0; i <= tSectionGeometry.Data.Count - 1; i ++)
        {
          int pathIndex = tSectionGeometry.Data[i].FIndex;
          // Entries beyond the array, which is sized from the last item's index, are skipped.
          if (pathIndex < 0 || pathIndex >= fRoutePaths.Length) continue;

          routePath = new MERoutePath.TMERoutePath();
          routePath.Path = tSectionGeometry.Data[i].AsPath();
          fRoutePaths[pathIndex] = routePath;

          for (int j = 0; j <= routePath.Path.FCoordinates.Length - 1; j++)
          {
            // Every x and y, and each nonzero radius, is XORed with both table values; a zero
            // radius is left as 0.
            routePath.Path.FCoordinates[j].Fx = routePath.Path.FCoordinates[j].Fx ^ mutualIndexX ^ mutualIndexY;
            routePath.Path.FCoordinates[j].Fy = routePath.Path.FCoordinates[j].Fy ^ mutualIndexX ^ mutualIndexY;
            if (routePath.Path.FCoordinates[j].FRadius != 0)
              routePath.Path.FCoordinates[j].FRadius = routePath.Path.FCoordinates[j].FRadius ^ mutualIndexX ^ mutualIndexY;
          }

        }

        tSectionNetTraces = mEReaderLayout.FindSection("NetTraces");
        if (!MEReader.IsSectionEmpty(tSectionNetTraces))
        {
          for (i = 0; i <= tSectionNetTraces.Data.Count - 1; i ++)
          {
            // Get the index of the described array, this is the index of route path.
            tSectionNetTraces.Data[i].AsIntegerArray(out traces);

            // Initialize the net of the route paths.
            for (int j = 0; j <= traces.Length - 1; j++)
            {
              int traceIndex = traces[j];
              if (traceIndex < 0 || traceIndex >= fRoutePaths.Length) continue;
              routePath = fRoutePaths[traceIndex];
              if (routePath == null) continue;
              // The NetTraces item's FIndex is the net id; if a trace index is listed in several
              // items, the last one wins.
              routePath.NetId = tSectionNetTraces.Data[i].FIndex;
            }
          }
        }

        int attr;
        tSectionAttributes = mEReaderLayout.FindSection("TraceAttributes");
        if (!MEReader.IsSectionEmpty(tSectionAttributes))
        {
          for (i = 0; i <= tSectionAttributes.Data.Count - 1; i ++)
          {
            int attrIndex = tSectionAttributes.Data[i].FIndex;
            if (attrIndex < 0 || attrIndex >= fRoutePaths.Length) continue;
            routePath = fRoutePaths[attrIndex];
            if (routePath == null) continue;

            // When processing steady data, we need to use AsInteger() because its underlying type is signed, but the reference manual define it as unsigned.
            attr = tSectionAttributes.Data[i].AsInteger();

            // The cast keeps the low 8 bits as the layer id. For example, attr 0x0803 gives layer
            // 3 and a locked path, because bit 0x0800 is set.
            routePath.LayerId = (byte)(attr);

            // Lock is indicated by the bitmask.
            routePath.Locked = ((attr & cLockedMask) != 0) || ((attr & cFixedMask) != 0);
          }
        }
      }

      public void ImportToAD(IPCB_Board board, MELayerDefs.TMELayerDefs layerDefs, MENetDefs.TMENetDefs netDefs)
      {
        IPCB_Primitive adTrace;
        IPCB_Primitive[] adPathSegments;
        MERoutePath.TMERoutePath routePath;
        MELayer.TMELayer mSignalLayer;
        PCB.V7_Layer adLayer;
        IPCB_Net adNet;

        string adNetName = string.Empty;

        TranslateUtils.BeginLogSection();
        // This loop starts at 1, skipping the first route path.
        for (int routePathIndex = 1; routePathIndex <= fRoutePaths.Length - 1; routePathIndex++)
        {
          routePath = fRoutePaths[routePathIndex];
          if (routePath == null) continue;
          adPathSegments = routePath.ADPathSegments;

          // adNet may be null, as the checks below allow; segments still get it, and they are then
          // disabled because their net name is empty.
          adNet = netDefs.GetADNetByIndex(routePath.NetId);
          adLayer = layerDefs.GetADLayerFromConductiveLayer(routePath.LayerId);

          // A path whose layer maps to an invalid partition, or that has no signal layer in the
          // stackup, is dropped with no log entry.
          if (adLayer.LayerPartition() != TLayerPartition.Invalid)
          {
            mSignalLayer = layerDefs.GetSignalLayerFromLayerStackup(routePath.LayerId);
            if (mSignalLayer is object)
            {
              // Routes on plane layers are only reported in the log and never added to the board.
              if (mSignalLayer is object && mSignalLayer.LayerType == MELayer.TMELayerType.eMEPlaneLayer)
              {
                ReportPlaneRoutePath(mSignalLayer, adNet, routePath.Path);
              }
              else
              {
                //primitive is IPCB_Track or IPCB_Arc
                for (int segIndex = 0; segIndex <= adPathSegments.Length - 1; segIndex++)
                {
                  adTrace = adPathSegments[segIndex];
                  adTrace.SetState_V7Layer(adLayer.ToTV7());

                  adNetName = string.Empty;
                  if (adNet is object)
                  {
                    adNetName = adNet.GetState_Name();
                  }
                  adTrace.SetState_Net(adNet);
                  // A segment stays movable unless its path is locked, and is enabled only when it
                  // carries a named net.
                  adTrace.SetState_Moveable(!routePath.Locked);
                  adTrace.SetState_Board(board);
                  adTrace.SetState_Enabled(!string.IsNullOrEmpty(adNetName));

                  if (adTrace is IPCB_Track adTrack)
                  {
                    // Tracks and arcs both take the path's width, converted to board units by
                    // MECoordToAD.
                    adTrack.SetState_Width(TranslateUtils.MECoordToAD(routePath.Width));
                  }
                  else if (adTrace is IPCB_Arc adArc)
                  {
                    adArc.SetState_LineWidth((TranslateUtils.MECoordToAD(routePath.Width)));
                  }

                  board.AddPCBObject(adTrace);
                }
              }
            }
          }
        }
        TranslateUtils.EndLogSection("Route Paths");
      }

      private void ReportPlaneRoutePath(MELayer.TMELayer mELayer, IPCB_Net aDNet, Path.TPath path)
      {
        // Writes into the log section that ImportToAD opened: an error line, the net name when
        // known, then the path's own report.
        TranslateUtils.AddLogMessage("Error - Route on Plane Layer \"" + mELayer.Name + "\" is not allowed in Melnotro Designer. Route Path Is:");
        if (aDNet is object)
          TranslateUtils.AddLogMessage("    Net   : " + aDNet.GetState_Name());

        path.ReportPath();
      }

      public void MinXY(ref int minX, ref int minY)
      {
        // Passes the same minX and minY pair to each non-null path from slot 1 on, so the values
        // build on the caller's starting point.
        for (int pathIndex = 1; pathIndex <= fRoutePaths.Length - 1; pathIndex++)
        {
          if (fRoutePaths[pathIndex] != null)
            fRoutePaths[pathIndex].MinXY(ref minX, ref minY);
        }
      }

      private void InitializeRoutePaths(MEReader.TSection traceGeometry)
      {
        int maxIndex;

        if (traceGeometry.Data.Count - 1 < 0)
        {
          maxIndex = 0;
        }
        else
        {
          maxIndex = traceGeometry.Data[traceGeometry.Data.Count - 1].FIndex;
        }

        // Array.Resize keeps old elements, so the loop clears every slot; an empty section still
        // leaves one slot, index 0.
        Array.Resize(ref fRoutePaths, maxIndex + 1);

        for (int index = 0; index <= fRoutePaths.Length - 1; index++)
        {
          fRoutePaths[index] = null;
        }
      }

      /// <summary>
      /// Indexed by trace index; slot 0 is never imported or measured.
      /// </summary>
      private MERoutePath.TMERoutePath[] fRoutePaths = Array.Empty<MERoutePath.TMERoutePath>();

      // Placeholder: 100-entry coordinate key table.
      private static readonly int[] CreateRoutePaths_mutualData = new int[100];
    }
  }
}
