using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using RT_Comparison.Interfaces;
using Melnotro.Edp.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel;

/// <summary>
/// Class representing the PCB board
/// </summary>
internal class CMP_Board : CMP_PCBObject, ICMP_Board
{
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="id"> Id </param>
    public CMP_Board(ulong id = 0) : base(id) 
    {
        // The layer stack is created here rather than by an initializer so that its parent can be
        // set to this board in the next step.
        this.LayerStack = new Layers.CMP_LayerStack();
        // Linking the parent lets GetTopParent on any layer walk up to this board.
        this.LayerStack.ParentObject = this;
    }
    
    /// <summary>
    /// Stackup
    /// </summary>
    public Layers.CMP_LayerStack LayerStack { get; }
    /// <summary>
    /// The board Origin
    /// </summary>
    public TCMP_Point Origin { get; set; }
    /// <summary>
    /// Board shape
    /// </summary>
    public ICMP_CurvedPolygonGeometry BoardShape { get; } = new Geometry.CMP_CurvedPolygonGeometry();
    /// <summary>
    /// Net list
    /// </summary>
    public ICMP_NetList Nets { get; } = new Lists.CMP_NetList();
    /// <summary>
    /// List of all primitives
    /// </summary>
    public ICMP_PrimitiveList Primitives { get; } = new Lists.CMP_PrimitiveList();
    #region IBoardObject Members
    #region IAPIBoardObjectList Members
    /// <summary>
    /// Returns Stackup
    /// </summary>
    /// <returns>Stackup</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    public ICMP_LayerStack GetLayerStack()
    {
        // The same instance is returned on every call, so callers edit the board's own stack
        // rather than a copy.
        return this.LayerStack;
    }
    /// <summary>
    /// Returns net list
    /// </summary>
    /// <returns>Net list</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    public ICMP_NetList GetNets()
    {
        return this.Nets;
    }
    /// <summary>
    /// Returns primitives list
    /// </summary>
    /// <returns>Primitives list</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    public ICMP_PrimitiveList GetPrimitives()
    {
        return this.Primitives;
    }
    /// <summary>
    /// Returns the Board Origin
    /// </summary>
    /// <returns>Origin</returns>
    public TCMP_Point GetOrigin()
    {
        return this.Origin;
    }
    /// <summary>
    /// Sets the Board Origin
    /// </summary>
    /// <param name="argValue">Origin</param>
    public void SetOrigin([In]TCMP_Point argValue)
    {
        // TCMP_Point is stored as passed; no validation or normalization of the origin is done.
        this.Origin = argValue;
    }
    /// <summary>
    /// Returns board shape
    /// </summary>
    /// <returns>Board shape</returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    public ICMP_CurvedPolygonGeometry GetBoardShape()
    {
        return this.BoardShape;
    }
    #endregion
    #endregion
    #region IObject Members
    /// <summary>
    /// Serialized with the object, so JSON output marks this node as a board rather than the base
    /// "PCBObject".
    /// </summary>
    public override string ObjectKind { get ; } = "Board";
    #endregion
}
