/*
 * Sequential structs passed by value to native code: a relief as a double parameter plus an int
 * index, and a computed relief with its location, target and side points.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace PcbCustomReliefDefs
{
  [StructLayout(LayoutKind.Sequential)]
  public struct TCustomRelief
  {
    public double Parameter;
    public int Index;
  }
  [StructLayout(LayoutKind.Sequential)]
  public struct TCalculatedReliefData
  {
    public TCoordPointWrapper Location;
    public TCoordPointWrapper TargetPoint;
    public TCustomRelief CustomRelief;
    public TCoordPointWrapper LeftLocation;
    public TCoordPointWrapper RightLocation;
  }
}
