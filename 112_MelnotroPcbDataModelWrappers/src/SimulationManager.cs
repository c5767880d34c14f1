/*
 * Manages simulation meshes through a native implementation, with calls to add, load, delete,
 * change view mode and pick meshes. The public constructor creates the native object and calls
 * InitAfterCreation; the protected one used by CreateDefault does neither. The mesh-adding calls
 * and LoadMeshFile return an int from the native side, while DeleteMesh, GetMesh and the view-mode
 * accessors take an int id. MeshHash is rebuilt on each read as an enumerable of ISimulationMesh
 * over the native collection.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Generic;

namespace Melnotro.Pcb.DataModel.Wrappers
{
  public class SimulationManager : BaseWrapper
  {
    public SimulationManager()
    : base(false, false)
    {
      // InvokeCreateImplementation must come first, since InitAfterCreation is reached through
      // Implementation, which reads the field set during creation.
      InvokeCreateImplementation();
      Implementation.InitAfterCreation(
        );
    }

    /// <summary>
    /// Needed to avoid conflict with parameterless wizard constructors in derived classes
    /// </summary>
    protected SimulationManager(bool dummy1, bool dummy2)
    : base(false, false)
    {
    }

    internal static SimulationManager CreateDefault()
    {
      return new SimulationManager(false, false);
    }

    #region Mandatory wrapper implementation for public methods

    /// <summary>
    /// Wraps the native collection with SimulationMeshEnumerable.Create; MeshHash calls this on
    /// every access.
    /// </summary>
    private System.Collections.Generic.IEnumerable<PCBSimulationDefs.ISimulationMesh> GetProperty_MeshHash()
    {
      return SimulationMeshEnumerable.Create(Implementation.GetProperty_MeshHash());
    }

    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
      // IntPtr.Zero is passed to the factory. The result is stored in the inherited field and
      // linked to this wrapper before it is returned.
      implementation = NativeImplementationFactory.Instance.CreateSimulationManagerImplementation(IntPtr.Zero);
      implementation.SetManagedWrapper(this);
      return implementation;
    }

    public void ClearMeshes()
    {
      Implementation.ClearMeshes();
    }

    /// <summary>
    /// The mesh string and the layer are forwarded unchanged, and the native int result is returned
    /// as is.
    /// </summary>
    public int AddMesh(string meshString, RT_PCB.TV7_LayerWrapper aLayer)
    {
      int result = (Implementation.AddMesh(
        meshString, aLayer));
      return result;
    }

    public int AddMeshObject(RT_PCB.IPCB_MeshObject meshObject, RT_PCB.TV7_LayerWrapper aLayer)
    {
      int result = (Implementation.AddMeshObject(
        meshObject, aLayer));
      return result;
    }

    /// <summary>
    /// z and color are forwarded as given, with color typed as an unsigned int.
    /// </summary>
    public int AddPolygonMesh(RT_PCB.IPCB_Contour shape, int z, uint color, RT_PCB.TV7_LayerWrapper aLayer)
    {
      int result = (Implementation.AddPolygonMesh(
        shape, z, color, aLayer));
      return result;
    }

    public int LoadMeshFile(string meshFile)
    {
      int result = (Implementation.LoadMeshFile(
        meshFile));
      return result;
    }

    public bool DeleteMesh(int id)
    {
      bool result = (Implementation.DeleteMesh(
        id));
      return result;
    }

    /// <summary>
    /// The getter and setter both key on the same int id and pass the TPCBMeshViewMode through
    /// unchanged.
    /// </summary>
    public RT_PCB.TPCBMeshViewMode GetState_MeshViewMode(int id)
    {
      RT_PCB.TPCBMeshViewMode result = (Implementation.GetState_MeshViewMode(
        id));
      return result;
    }

    public void SetState_MeshViewMode(int id, RT_PCB.TPCBMeshViewMode viewMode)
    {
      Implementation.SetState_MeshViewMode(
        id, viewMode);
    }

    /// <summary>
    /// GetMesh and BuildPatchesTree return the native result as a plain object, without
    /// GetManagedWrapper.
    /// </summary>
    public object GetMesh(int id)
    {
      object result = (Implementation.GetMesh(
        id));
      return result;
    }

    public object BuildPatchesTree()
    {
      object result = (Implementation.BuildPatchesTree(
        ));
      return result;
    }

    /// <summary>
    /// The ref values go into the native call, and whatever it writes back becomes visible to the
    /// caller: the mesh id, three patch indexes and the intersection x, y and z. The bool result is
    /// returned unchanged.
    /// </summary>
    public bool GetMeshPatchFromPoint(int x, int y, GraphicalInterface.IPCBGraphicalViewInterface graphicalView, ref int meshID, ref int patchIndex0, ref int patchIndex1, ref int patchIndex2, ref int intersectionX, ref int intersectionY, ref int intersectionZ)
    {
      bool result = (Implementation.GetMeshPatchFromPoint(
        x, y, graphicalView, ref meshID, ref patchIndex0, ref patchIndex1, ref patchIndex2, ref intersectionX, ref intersectionY, ref intersectionZ));
      return result;
    }

    /// <summary>
    /// Same as GetMeshPatchFromPoint, with a layer argument added at the end.
    /// </summary>
    public bool GetMeshPatchFromPointWithLayer(int x, int y, GraphicalInterface.IPCBGraphicalViewInterface graphicalView, ref int meshID, ref int patchIndex0, ref int patchIndex1, ref int patchIndex2, ref int intersectionX, ref int intersectionY, ref int intersectionZ, RT_PCB.TV7_LayerWrapper aLayer)
    {
      bool result = (Implementation.GetMeshPatchFromPointWithLayer(
        x, y, graphicalView, ref meshID, ref patchIndex0, ref patchIndex1, ref patchIndex2, ref intersectionX, ref intersectionY, ref intersectionZ, aLayer));
      return result;
    }

    /// <summary>
    /// Combines the two forms above by taking a useLayer flag next to aLayer; all twelve values
    /// pass straight through.
    /// </summary>
    public bool GetMeshPatchFromPointImpl(int x, int y, GraphicalInterface.IPCBGraphicalViewInterface graphicalView, ref int meshID, ref int patchIndex0, ref int patchIndex1, ref int patchIndex2, ref int intersectionX, ref int intersectionY, ref int intersectionZ, bool useLayer, RT_PCB.TV7_LayerWrapper aLayer)
    {
      bool result = (Implementation.GetMeshPatchFromPointImpl(
        x, y, graphicalView, ref meshID, ref patchIndex0, ref patchIndex1, ref patchIndex2, ref intersectionX, ref intersectionY, ref intersectionZ, useLayer, aLayer));
      return result;
    }

    #endregion

    #region Wrapper implementation for C# properties

    public System.Collections.Generic.IEnumerable<PCBSimulationDefs.ISimulationMesh> MeshHash
    {
      get { return GetProperty_MeshHash(); }
    }

    #endregion


    [CLSCompliant(false)]
    internal PCBSimulation_intf.ISimulationManagerImplementation Implementation
    {
      // Casts the base implementation field to the simulation manager interface; any other type
      // would throw InvalidCastException.
      get { return (PCBSimulation_intf.ISimulationManagerImplementation)implementation; }
    }
  }
}
