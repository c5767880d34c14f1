using MIDL_rt_pcb_0028_v0000;
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>
/// The IPCB_SketchesGridManager interface represents an editor for all the Sketches Drawing Grids of this type in System/Preferences/PCB Editor – Defaults/Sketches Grid Manager. 
/// </summary>
[ComVisible(true)]
[Guid("B8B1FA7D-B477-4151-93FC-DF7002F415FE")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_SketchesGridManager
{
   [return: MarshalAs(UnmanagedType.I1)]
   bool GetState_EnableGrid();
   void SetState_EnableGrid([MarshalAs(UnmanagedType.I1)] bool argValue);

   /// <summary>
   /// The grid values below apply to the sketch plane chosen by PlaneKind; sizes and offsets are
   /// int board units.
   /// </summary>
   TPlaneKind GetState_PlaneKind();
   void SetState_PlaneKind(TPlaneKind argValue);

   int GetState_HorizontalSize();
   void SetState_HorizontalSize(int argValue);

   int GetState_VerticalSize();
   void SetState_VerticalSize(int argValue);

   int GetState_HorizontalOffset();
   void SetState_HorizontalOffset(int argValue);

   int GetState_VerticalOffset();
   void SetState_VerticalOffset(int argValue);

   /// <summary>
   /// Rotation is a double and is applied to the grid as a whole after the sizes and offsets.
   /// </summary>
   double GetState_Rotation();
   void SetState_Rotation(double argValue);
}
