/*
 * Structs that carry board data to native code through interop. Every struct uses sequential
 * layout with Pack = 1, so fields sit back to back with no padding, and the native side must
 * declare the same order and packing. Arrays are passed as a count followed by an IntPtr to
 * unmanaged memory, strings as pointers to null-terminated UTF-16 text, and flags as single bytes.
 * ExportedPCBBoardC3D repeats ExportedPCBBoard without its OCC generics pair, and the two
 * bending-line structs differ only by FoldIndex.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;

namespace CSharpPlugin.PCBLoad.ExportToCpp
{
  using Geometry;
  using Geometry.TopologyExtractor;
  using GraphicalEditor.Implementation.WPF;
  using Import;

  using Contracts;

  using iCApi;
  using iCApi.iCApiSession;
  using iCApi.iCApiSessionCalls;
  using iCApiReply;
  using iCApiSystem;

  using Board;
  using Board.Items;

  using Models.MBA;

  using RT_ClientServerInterface;

  using SimpleIoC;

  using CSharpPlugin.Util;
  

  // USED BY CPP invocation
  // Pack = 1 is absolutely necessary for not having misaligned structure fields on CPP.
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct ExportedGenericData
  {
    public UInt32 ModelID;
    public IntPtr Data;    // pointer to stream of data [unmanaged array]
    public Int32 Length;  // length of MemoryStream data
  }

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct ExportedPCBBoard
  {
    public Int32 InternalUID;
    [MarshalAs(UnmanagedType.LPWStr)] public string DesignFileName;
    [MarshalAs(UnmanagedType.LPWStr)] public string WorkingDirectory;
    public Int32 SizeUnits;
    public IntPtr Transform;
    /// <summary>
    /// Byte instead of bool keeps each flag one byte wide; a bool field would marshal as a
    /// four-byte Win32 BOOL by default.
    /// </summary>
    public Byte IsVisible;
    public Byte IsLocked;
    public Byte IsSelected;
    public Byte IsTransparent;
    
    /// <summary>
    /// Each count gives the number of elements at the pointer that follows it.
    /// </summary>
    public Int32 C3DGenericsCount;
    public IntPtr C3DGenerics;
    
    public Int32 STEPGenericsCount;
    public IntPtr STEPGenerics;
    
    public Int32 OCCGenericsCount;
    public IntPtr OCCGenerics;
    
    public Int32 RegionsMatesCount;
    public IntPtr RegionsMates;
    
    public Int32 BoardNetsCount;
    public IntPtr BoardNets;
    
    public Int32 LayersCount;
    public IntPtr LayerStack;
    
    public Int32 RegionsCount;
    public IntPtr Regions;
    
    public Int32 BoardHolesCount;
    public IntPtr BoardHoles;
    
    public Int32 Geometry2DItemsCount;
    public IntPtr Geometry2DItems;
    
    public Int32 BoardComponentsCount;
    public IntPtr BoardComponents;

    public IntPtr Origin; // PointF (relative board origin per units)
    public IntPtr McadOrigin; // PointF

    public Single ZTop;
    public Single ZBottom;

  }

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct ExportedPCBBoardBendingLine
  {
    public Int32 Radius;
    /// <summary>
    /// With Pack = 1 there is no padding after Radius, so Angle starts at offset 4 and From at
    /// offset 12.
    /// </summary>
    public double Angle;
    public ExportedPCBPoint2D From;
    public ExportedPCBPoint2D To;
    public Int32 FoldIndex;
  }

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct ExportedPCBBoardBendingLineC3D
  {
    public Int32 Radius;
    public double Angle;
    public ExportedPCBPoint2D From;
    public ExportedPCBPoint2D To;
  }

  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  public struct ExportedPCBBoardC3D
  {
    /// <summary>
    /// int here is the same 32-bit type as Int32 in ExportedPCBBoard, so the shared fields keep the
    /// same sizes.
    /// </summary>
    public int InternalUID;
    [MarshalAs(UnmanagedType.LPWStr)] public string DesignFileName;
    [MarshalAs(UnmanagedType.LPWStr)] public string WorkingDirectory;
    public int SizeUnits;
    public IntPtr Transform;
    public Byte IsVisible;
    public Byte IsLocked;
    public Byte IsSelected;
    public Byte IsTransparent;
    
    public int C3DGenericsCount;
    public IntPtr C3DGenerics;
    
    public int STEPGenericsCount;
    public IntPtr STEPGenerics;
    
    /// <summary>
    /// Without the OCC pair, every later field lies one Int32 plus one IntPtr earlier than in
    /// ExportedPCBBoard, which is 12 bytes in a 64-bit process.
    /// </summary>
    public int RegionsMatesCount;
    public IntPtr RegionsMates;
    
    public int BoardNetsCount;
    public IntPtr BoardNets;
    
    public int LayersCount;
    public IntPtr LayerStack;
    
    public int RegionsCount;
    public IntPtr Regions;
    
    public int BoardHolesCount;
    public IntPtr BoardHoles;
    
    public int Geometry2DItemsCount;
    public IntPtr Geometry2DItems;
    
    public int BoardComponentsCount;
    public IntPtr BoardComponents;

    public IntPtr Origin; // PointF (relative board origin per units)
    public IntPtr McadOrigin; // PointF

    public Single ZTop;
    public Single ZBottom;
  }

}
