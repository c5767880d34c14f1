/*
 * Extension helpers that normalise, test, merge and grow CoordRect rectangles, plus a lookup that
 * pairs a dictionary key with its value.
 */
using System;
using System.Collections.Generic;
using PCB;

namespace ActiveRoute;

internal static class Extensions {
  public static CoordRect CorrectPoints(this CoordRect cr) {
    // Swaps edges so Top is at least Bottom and Right at least Left; e.g. Top 0 with Bottom 50
    // becomes Top 50, Bottom 0.
    if (cr.Top < cr.Bottom) {
      (cr.Top, cr.Bottom) = (cr.Bottom, cr.Top);
    }
    if (cr.Right < cr.Left) {
      (cr.Left, cr.Right) = (cr.Right, cr.Left);
    }
    return cr;
  }

  public static bool IsEmpty(this CoordRect cr) {
    return cr.Hx <= cr.Lx || cr.Hy <= cr.Ly;
  }

  /// <summary>
  /// An empty a takes b's edges outright rather than merging with them.
  /// </summary>
  public static void Union(this CoordRect a, CoordRect b) {
    if (IsEmpty(b)) {
      return;
    }
    if (IsEmpty(a)) {
      a.Left = b.Left;
      a.Bottom  = b.Bottom;
      a.Right = b.Right;
      a.Top = b.Top;
      return;
    }
    a.Left = Math.Min(a.Left, b.Left);
    a.Bottom = Math.Min(a.Bottom, b.Bottom);
    a.Right = Math.Max(a.Right, b.Right);
    a.Top = Math.Max(a.Top, b.Top);
  }

  public static CoordRect Inflate(this CoordRect cr, int delta) {
    cr.Left -= delta;
    cr.Bottom -= delta;
    cr.Right += delta;
    cr.Top += delta;
    cr.CorrectPoints();
    return cr;
  }

  public static KeyValuePair<uint, string> GetEntry(this IDictionary<uint, string> dictionary, uint key) {
    // A missing key makes the indexer throw, as IDictionary does.
    return new KeyValuePair<uint, string>(key, dictionary[key]);
  }
}
