/*
 * Gives managed access to a board's 3D routing data: the route body, its bounding box, mesh and
 * triangle forms, the core object, and the stored surface source. Every method forwards to the
 * native implementation and returns its value unchanged, and none of these results passes through
 * GetManagedWrapper. Properties are read-only aliases of the Get_ and GetProperty_F…Direct
 * methods, except TemporaryParam_IsOrthographicProjection, which can also be set.
 */
using System;

using PCBDataModel.Interfaces;



namespace Melnotro.Pcb.DataModel.Wrappers
{
public class AdditionalBoardRoutingInformation : BaseWrapper
{

    #region Constructors
    /// <summary>
    /// The board primitive is unwrapped and passed to InitAfterCreation; the parameterless
    /// constructor below passes nothing.
    /// </summary>
    public AdditionalBoardRoutingInformation(Primitive aBoard) : base(false, false) {
        InvokeCreateImplementation();

        Implementation.InitAfterCreation(aBoard? .Implementation);
    }

    public AdditionalBoardRoutingInformation() : base(false, false) {
        InvokeCreateImplementation();
    }

    protected AdditionalBoardRoutingInformation(bool dummy1, bool dummy2) : base(false, false) {}

    internal static AdditionalBoardRoutingInformation CreateDefault()
    {
        return new AdditionalBoardRoutingInformation(false, false);
    }

    /// <summary>
    /// Built by the factory with IntPtr.Zero, linked back to this wrapper, then stored in the
    /// inherited field that Implementation casts.
    /// </summary>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        implementation = NativeImplementationFactory.Instance.CreateAdditionalBoardRoutingInformationImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);
        return implementation;
    }
    #endregion


    #region Methods

    public api3DR.IBody Get_RouteBody() {
        return Implementation.Get_RouteBody();
    }

    public api3DR.TVector3D Get_RouteBodyBoxMax() {
        return Implementation.Get_RouteBodyBoxMax();
    }

    public api3DR.TVector3D Get_RouteBodyBoxMin() {
        return Implementation.Get_RouteBodyBoxMin();
    }

    /// <summary>
    /// The mesh comes back as a plain object, so callers get no static type for it.
    /// </summary>
    public object Get_RouteBodyMesh() {
        return Implementation.Get_RouteBodyMesh();
    }

    public api3DR.ITriBody Get_RouteBodyTris() {
        return Implementation.Get_RouteBodyTris();
    }

    public api3DR.ICore Get_RouteCore() {
        return Implementation.Get_RouteCore();
    }

    /// <summary>
    /// The implementation computes the size; this wrapper does not derive it from RouteBodyBoxMax
    /// and RouteBodyBoxMin.
    /// </summary>
    public api3DR.TVector3D RouteBodyBoxSize() {
        return Implementation.RouteBodyBoxSize();
    }

    /// <summary>
    /// The ray is given as origin X, Y, Z and then direction X, Y, Z. Hit details and the face
    /// index come back through the ref arguments, which C# requires to be assigned before the call.
    /// </summary>
    public bool RouteBodyHitTest(float aRayOriginX, float aRayOriginY, float aRayOriginZ, float aRayDirX, float aRayDirY, float aRayDirZ, ref RT_Mesh3D.TMeshHitInfo aHitResult, ref int aFaceIdx) {
        return Implementation.RouteBodyHitTest(aRayOriginX, aRayOriginY, aRayOriginZ, aRayDirX, aRayDirY, aRayDirZ, ref aHitResult, ref aFaceIdx);
    }

    /// <summary>
    /// aType and aC3DVersion are ref and must hold values on entry, while aShapesCache is out and
    /// is assigned by the call. The returned memory and these three values match, in order, the
    /// four parameters of RouteBody_SetSurfaceSource.
    /// </summary>
    public AdditionalBoardRoutingInformation_intf.INativeMemory RouteBody_GetSurfaceSource(ref bool aType, ref uint aC3DVersion, out AdditionalBoardRoutingInformation_intf.INativeMemory aShapesCache) {
        return Implementation.RouteBody_GetSurfaceSource(ref aType, ref aC3DVersion, out aShapesCache);
    }

    public void RouteBody_SetSurfaceSource(AdditionalBoardRoutingInformation_intf.INativeMemory aData, bool aType, uint aC3DVersion, AdditionalBoardRoutingInformation_intf.INativeMemory aShapesCache) {
        Implementation.RouteBody_SetSurfaceSource(aData, aType, aC3DVersion, aShapesCache);
    }

    /// <summary>
    /// Each position is a UV pair with its face index, the from pair first and the at pair second.
    /// </summary>
    public double RouteEvalDeltaRotation(api3DR.TVectorUV fromUV, int fromFaceIdx, api3DR.TVectorUV atUV, int atFaceIdx) {
        return Implementation.RouteEvalDeltaRotation(fromUV, fromFaceIdx, atUV, atFaceIdx);
    }

    public void ChangeSubstrate() {
        Implementation.ChangeSubstrate();
    }

    public RT_PCB.IPCB_SketchesGridManager SketchesGridOptions() {
        return Implementation.SketchesGridOptions();
    }
    #endregion


    #region Properties

    public api3DR.IBody RouteBody
    {
        get {return Get_RouteBody();}
    }

    public api3DR.TVector3D RouteBodyBoxMax
    {
        get {return Get_RouteBodyBoxMax();}
    }

    public api3DR.TVector3D RouteBodyBoxMin
    {
        get {return Get_RouteBodyBoxMin();}
    }

    public object RouteBodyMesh
    {
        get {return Get_RouteBodyMesh();}
    }

    public api3DR.ITriBody RouteBodyTris
    {
        get {return Get_RouteBodyTris();}
    }

    public api3DR.ICore RouteCore
    {
        get {return Get_RouteCore();}
    }


    /// <summary>
    /// Read-only: no wrapper member sets the underlying field directly.
    /// </summary>
    public AdditionalBoardRoutingInformation_intf.INativeMemory RouteSourceData
    {
        get {return GetProperty_FRouteSourceDataDirect();}
    }

    public uint C3DVersion
    {
        get {return GetProperty_FC3DVersionDirect();}
    }

    public bool InValidateRouteData
    {
        get {return GetProperty_FInValidateRouteDataDirect();}
    }

    /// <summary>
    /// The only property here with a setter; both directions go straight to the implementation.
    /// </summary>
    public bool TemporaryParam_IsOrthographicProjection
    {
        get {return GetProperty_FTemporaryParam_IsOrthographicProjectionDirect();}
        set {SetProperty_FTemporaryParam_IsOrthographicProjectionDirect(value);}
    }


    #endregion


    #region Native access
    public AdditionalBoardRoutingInformation_intf.INativeMemory GetProperty_FRouteSourceDataDirect()
    {
        return Implementation.GetProperty_FRouteSourceDataDirect();
    }

    public uint GetProperty_FC3DVersionDirect()
    {
        return Implementation.GetProperty_FC3DVersionDirect();
    }

    public bool GetProperty_FInValidateRouteDataDirect()
    {
        return Implementation.GetProperty_FInValidateRouteDataDirect();
    }

    public bool GetProperty_FTemporaryParam_IsOrthographicProjectionDirect()
    {
        return Implementation.GetProperty_FTemporaryParam_IsOrthographicProjectionDirect();
    }

    public void SetProperty_FTemporaryParam_IsOrthographicProjectionDirect(bool value)
    {
        Implementation.SetProperty_FTemporaryParam_IsOrthographicProjectionDirect(value);
    }
    #endregion

    /// <summary>
    /// Each read casts the inherited implementation field to this class's implementation interface.
    /// </summary>
    internal AdditionalBoardRoutingInformation_intf.IAdditionalBoardRoutingInformationImplementation Implementation { get { return (AdditionalBoardRoutingInformation_intf.IAdditionalBoardRoutingInformationImplementation)implementation; } }

}
}
