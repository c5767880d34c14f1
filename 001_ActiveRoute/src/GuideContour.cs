/*
 * Splits selected tracks against outlines drawn as tracks on one mechanical layer. The constructor
 * turns each such track into contours. PreClearSelection then reads the selected tracks, clears
 * the selection and samples each track along its length, cutting it wherever it moves into or out
 * of a contour. Pieces outside every contour are reselected and left movable, and pieces inside
 * are unselected and locked. Every track touched is recorded so that PostClearSelection can make
 * it movable again. PreClearSelection destroys the contours at its end, so a second call on the
 * same instance finds none.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using PCB;

namespace ActiveRoute;

internal class GuideContour {
  private const int Expansion = 0;
  private readonly IPCB_Board board;
  private readonly List<IPCB_Track> tracks;
  private readonly List<IPCB_Contour> contours;
  private readonly IPCB_ContourUtilities utilities;
  private readonly DebugVisualizer visualizer;
  /// <summary>
  /// Sampling step along a track in board units; it is also the threshold below which dx or dy
  /// counts as zero.
  /// </summary>
  private const int Delta = 10000;

  public GuideContour(IPCB_Board argBoard) {
    board = argBoard;
    tracks = new List<IPCB_Track>();
    contours = new List<IPCB_Contour>();
    utilities = GlobalVars.PCBServer.PCBContourUtilities();
    visualizer = new DebugVisualizer(Utils.DebugModeGloss);
    ReadRouteGuideContours();
  }

  internal void PreClearSelection(string sessionDir) {
    tracks.Clear();
    var selection = ReadSelectedTracks();
    // The selection is cleared first, so the only selected objects afterwards are the pieces
    // SetTrackSelection adds back.
    UpdateSelection(() => board.SelectedObjects_Clear());
    UpdateSelection(() => selection.ForEach(ProcessTrack));
    ClearRouteGuideContours();
    visualizer.Save(Path.Combine(sessionDir, "guide.bmp"));
  }

  internal void PostClearSelection() {
    tracks.ForEach(t => t.SetState_Moveable(true));
  }

  /// <summary>
  /// EndUpdate runs in finally, so the selection update is closed even if the action throws.
  /// </summary>
  private void UpdateSelection(Action action) {
    board.SelectedObjects_BeginUpdate();
    try {
      action();
    }
    finally {
      board.SelectedObjects_EndUpdate();
    }
  }

  private void ClearRouteGuideContours() {
    for (var i = 0; i < contours.Count; i++) {
      var contour = contours[i];
      contours[i] = null!;
      GlobalVars.PCBServer.DestroyPCBContour(ref contour);
    }
    contours.Clear();
  }

  private void ReadRouteGuideContours() {
    var iterator = board.BoardIterator_Create();
    try {
      var cm = GlobalVars.PCBServer.PCBContourMaker();
      var layer = V7_Layer.MechanicalLayer(32767UL);
      var ls = GlobalVars.PCBServer.LayerSet().CreateLayerSet();
      ls.Include(layer);
      iterator.AddFilter_LayerSet(ls);
      iterator.AddFilter_ObjectSet(new TObjectSet {TObjectId.eTrackObject});
      for (var track = iterator.FirstPCBObject(); track != null; track = iterator.NextPCBObject()) {
        if (!(track is IPCB_Track pcbTrack)) {
          continue;
        }
        // Expansion 0 makes each contour follow the track's own outline; each polygon returned is
        // kept as its own entry.
        var contour = cm.MakeContour_1(pcbTrack, 0, pcbTrack.GetState_Layer());
        if (contour == null) {
          continue;
        }
        for (int i = 0, count = contour.GetState_Count(); i < count; i++) {
          var PCBContour = contour.GetState_Contour(i);
          contours.Add(PCBContour);
          visualizer.AddContour(PCBContour);
        }
      }
    }
    finally {
      board.BoardIterator_Destroy(ref iterator);
    }
  }

  private List<IPCB_Track> ReadSelectedTracks() {
    var selection = new List<IPCB_Track>();
    int count = board.SelectedObjectsCount();
    for (var i = 0; i < count; i++) {
      IPCB_Primitive primitive = board.GetState_SelectecObject(i);
      if (primitive == null || primitive.GetState_ObjectID() != TObjectId.eTrackObject) {
        continue;
      }
      if (primitive is IPCB_Track track) {
        selection.Add(track);
      }
    }
    return selection;
  }

  private void ProcessTrack(IPCB_Track track) {
    var points = GetTrackPoints(track);
    if (points.Count == 0) {
      return;
    }
    var changed = false;
    var prevPoint = points.First();
    var prevInside = PointInContours(prevPoint);
    // Only tracks with more than three samples can be split. E.g. a horizontal track 25,000 units
    // long samples 0, 10,000 and 25,000, giving three points, so it is never cut.
    if (points.Count > 3) {
      foreach (var point in points.Skip(1)) {
        var inside = PointInContours(point);
        // At each inside/outside change, the piece from the previous cut up to this point is
        // emitted, selected when it lay outside; the crossing point starts the next piece.
        if (prevInside != inside) {
          visualizer.AddPoint(Color.Red, point.X, point.Y);
          AddTrackPart(track, prevPoint, point, !prevInside);
          prevPoint = point;
          changed = true;
          prevInside = inside;
        }
      }
    }
    // After any cut, the tail is added unless the last cut already sits at the end. The original
    // is then removed and destroyed because its pieces replace it.
    if (changed) {
      var lastPoint = points.Last();
      if (prevPoint != lastPoint) {
        AddTrackPart(track, prevPoint, lastPoint, !prevInside);
      }
      IPCB_Primitive primitive = track;
      board.RemovePCBObject(primitive);
      GlobalVars.PCBServer.DestroyPCBObject(ref primitive);
    } else if (points.Count > 1) {
      var lastPoint = points.Last();
      visualizer.AddTrack(!prevInside ? Color.Chocolate : Color.Aquamarine, prevPoint.X, prevPoint.Y, lastPoint.X, lastPoint.Y);
      SetTrackSelection(track, !prevInside);
      tracks.Add(track);
    }
  }

  /// <summary>
  /// Vertical tracks are sampled along y and all others along x. Points run from the smaller
  /// coordinate to the larger whatever the track's direction, and always end exactly on the far
  /// endpoint. E.g. a 0 to 35,000 span samples 0, 10,000, 20,000 and then 35,000.
  /// </summary>
  private List<Point> GetTrackPoints(IPCB_Track track) {
    var x1 = track.GetState_X1();
    var y1 = track.GetState_Y1();
    var x2 = track.GetState_X2();
    var y2 = track.GetState_Y2();
    var dx = x2 - x1;
    var dy = y2 - y1;
    var points = new List<Point>();
    if (Math.Abs(dx) < Delta && Math.Abs(dy) < Delta) {
      points.Add(new Point(x1, y1));
      points.Add(new Point(x2, y2));
    } else if (Math.Abs(dx) < Delta) {
      var start = Math.Min(y1, y2);
      var end = Math.Max(y1, y2);
      for (var y = start; y < end - Delta; y += Delta) {
        points.Add(new Point(x1, y));
      }
      points.Add(new Point(x1, end));
    } else if (Math.Abs(dy) < Delta) {
      var start = Math.Min(x1, x2);
      var end = Math.Max(x1, x2);
      for (var x = start; x < end - Delta; x += Delta) {
        points.Add(new Point(x, y1));
      }
      points.Add(new Point(end, y1));
    } else {
      var k = (double)(y2 - y1) / (x2 - x1);
      var c = y1 - k * x1;
      var start = Math.Min(x1, x2);
      var end = Math.Max(x1, x2);
      for (var x = start; x < end - Delta; x += Delta) {
        points.Add(new Point(x, (int)Math.Round(x * k + c)));
      }
      points.Add(new Point(end, (int)Math.Round(end * k + c)));
    }
    return points;
  }

  private bool PointInContours(Point point) {
    return contours.Any(c => utilities.PointInContour(c, point.X, point.Y));
  }

  private void AddTrackPart(IPCB_Track track, Point p1, Point p2, bool selected) {
    visualizer.AddTrack(selected ? Color.Coral : Color.Aqua, p1.X, p1.Y, p2.X, p2.Y);
    if (!(track.Replicate() is IPCB_Track newTrack)) {
      return;
    }
    newTrack.SetState_X1(p1.X);
    newTrack.SetState_Y1(p1.Y);
    newTrack.SetState_X2(p2.X);
    newTrack.SetState_Y2(p2.Y);
    board.AddPCBObject(newTrack);
    SetTrackSelection(newTrack, selected);
    tracks.Add(newTrack);
  }

  private void SetTrackSelection(IPCB_Track track, bool selected) {
    // Movability follows selection, so unselected pieces stay locked until PostClearSelection.
    track.SetState_Moveable(selected);
    track.SetState_Selected(selected);
    if (selected) {
      board.SelectedObjects_Add(track);
    }
  }
}
