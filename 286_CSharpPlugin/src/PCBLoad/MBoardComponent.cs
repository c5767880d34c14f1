using System;
using System.Collections.Generic;
using CSharpPlugin.PCBLoad.Board.Items;
using F3Dutils;
using RT_PCB;
using RT_Workspace;
using SharpDX;

namespace CSharpPlugin.PCBLoad
{
    /// <summary>
    /// A component of a part (a board's component, or the one body of a STEP part): what it is in
    /// its source design and library, where it sits (its transform, its region), its state in the
    /// assembly and its 3D bodies, which the 3D viewer gets (ExportTo3DViewer) and the part's JSON
    /// keeps. Written from its callers.
    /// </summary>
    public class MBoardComponent
    {
        public MBoardComponent() { }

        public MBoardComponent(int internalUID)
        {
            InternalUID = internalUID;
        }

        public int InternalUID { get; set; }
        public int InternalRegionUID { get; set; }
        public string Designator { get; set; }
        public string TreeNodeName { get; set; }
        public string Comment { get; set; }
        public string Description { get; set; }
        public TComponentKind Kind { get; set; }
        public int LayerID { get; set; }
        public TComponentPlacementType ComponentPlacementType { get; set; }

        public string SourceDesignator { get; set; }
        public string SourceUniqueId { get; set; }
        public string SourceHierarchicalPath { get; set; }
        public string UniqueIdHandle { get; set; }

        public string ComponentLibraryName { get; set; }
        public string LibraryItemID { get; set; }
        public string VaultGUID { get; set; }
        public string ItemGUID { get; set; }
        public string ItemRevisionGUID { get; set; }

        public string SourceFootprintLibrary { get; set; }
        public string FootprintName { get; set; }
        public string FootprintDescription { get; set; }
        public string FootprintVaultGUID { get; set; }
        public string FootprintItemGUID { get; set; }
        public string FootprintItemRevisionGUID { get; set; }

        public List<ItemParameter> Parameters { get; set; }

        public bool IsVisible { get; set; } = true;
        public bool IsLocked { get; set; }
        public bool IsSelected { get; set; }
        public bool IsTransparent { get; set; }

        public Matrix Transform { get; set; } = Matrix.Identity;
        /// <summary>
        /// Where the component sat on its board when it was loaded.
        /// </summary>
        public BoardPoint OriginalPosition { get; set; } = new BoardPoint(0, 0);

        public List<MBoardComponentBodyCylinder> Cylinders { get; set; } = new List<MBoardComponentBodyCylinder>();
        public List<MBoardComponentBodySphere> Spheres { get; set; } = new List<MBoardComponentBodySphere>();
        public List<MBoardComponentBodyExtruded> Extrudes { get; set; } = new List<MBoardComponentBodyExtruded>();
        public List<MBoardComponentBodyGeneric> Generics { get; set; } = new List<MBoardComponentBodyGeneric>();

        /// <summary>
        /// Takes the 3D bodies of a STEP part's component (the part's model was reloaded).
        /// </summary>
        public void ImportGeometryFromStepPart(MBoardComponent source)
        {
            Cylinders = new List<MBoardComponentBodyCylinder>(source.Cylinders);
            Spheres = new List<MBoardComponentBodySphere>(source.Spheres);
            Extrudes = new List<MBoardComponentBodyExtruded>(source.Extrudes);
            Generics = new List<MBoardComponentBodyGeneric>(source.Generics);
        }

        public void SetRegion(int internalRegionUID)
        {
            InternalRegionUID = internalRegionUID;
        }

        /// <summary>
        /// The component's name in messages and the tree: its designator, else its tree node name.
        /// </summary>
        public string GetComponentName() => string.IsNullOrEmpty(Designator) ? TreeNodeName : Designator;

        /// <summary>
        /// The component's place on its board: its transform's translation and its rotation about
        /// Z in degrees.
        /// </summary>
        public void GetIntPlacement(out TVecI2 location, out double rotation)
        {
            location = new TVecI2 { x = (int)Math.Round(Transform.M41), y = (int)Math.Round(Transform.M42) };
            rotation = Math.Atan2(Transform.M12, Transform.M11) * 180 / Math.PI;
        }
    }

    public class MBoardComponentBodyCylinder
    {
        public int Radius { get; set; }
        public int Height { get; set; }
        public uint Color { get; set; }
        public float Opacity { get; set; }
        public Matrix Transform { get; set; } = Matrix.Identity;
    }

    public class MBoardComponentBodySphere
    {
        public int Radius { get; set; }
        public uint Color { get; set; }
        public float Opacity { get; set; }
        public Matrix Transform { get; set; } = Matrix.Identity;
    }

    /// <summary>
    /// A body extruded from its outline (lines and arcs) between two heights.
    /// </summary>
    public class MBoardComponentBodyExtruded
    {
        public List<MBoardComponentBodyExtrudedShapeSegment> Segments { get; set; } = new List<MBoardComponentBodyExtrudedShapeSegment>();
        public int MinZ { get; set; }
        public int MaxZ { get; set; }
        public uint Color { get; set; }
        public float Opacity { get; set; }
        public Matrix Transform { get; set; } = Matrix.Identity;
    }

    /// <summary>
    /// A segment of an extruded body's outline: a line to (Vx, Vy), or an arc about (Cx, Cy).
    /// </summary>
    public class MBoardComponentBodyExtrudedShapeSegment
    {
        public enum SegmentKind
        {
            Arc,
            Line
        }

        public SegmentKind Kind { get; set; }
        public int Vx { get; set; }
        public int Vy { get; set; }
        public int Cx { get; set; }
        public int Cy { get; set; }
        public int Radius { get; set; }
        public float Angle1 { get; set; }
        public float Angle2 { get; set; }
    }

    /// <summary>
    /// A body given by a 3D model (STEP, OpenCascade or C3D data of the part, by its model id).
    /// </summary>
    public class MBoardComponentBodyGeneric
    {
        public uint ModelID { get; set; }
        public Matrix Transform { get; set; } = Matrix.Identity;
    }
}
