namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// This class has all of the calculated fields pertaining to a pad that are used by BR.
/// </summary>
/// <remarks>
/// These fields are populated when the pad is added to the board and are updated in an
/// incremental manner as pads are added to the board.
/// </remarks>
public class CalculatedPadFields : BaseWrapper {
    /// <summary>
    /// Initializes a new instance of the <see cref="CalculatedPadFields"/> class.
    /// </summary>
    public CalculatedPadFields(Pad aPad) : base(false, false) {
        InvokeCreateImplementation();

        // A null pad is forwarded as a null implementation to the native initialiser.
        Implementation.InitAfterCreation(aPad?.Implementation);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CalculatedPadFields"/> class.
    /// </summary>
    public CalculatedPadFields() : base(false, false) {
        // Creates the implementation but never calls InitAfterCreation, so the fields hold
        // whatever the native side starts with until they are set.
        InvokeCreateImplementation();
    }

    /// <summary>
    /// Prevents a default instance of the <see cref="CalculatedPadFields"/> class from being created.
    /// </summary>
    protected CalculatedPadFields(bool dummy1, bool dummy2) : base(false, false) {
    }

    /// <summary>
    /// Builds a wrapper with no implementation, because the flag constructor skips
    /// InvokeCreateImplementation.
    /// </summary>
    internal static CalculatedPadFields CreateDefault() {
        return new CalculatedPadFields(false, false);
    }

    /// <summary>
    /// Gets or sets a pad.
    /// </summary>
    public Pad Pad { 
        get { return GetProperty_Pad(); }
        set { SetProperty_Pad(value); }
    }

    private Pad GetProperty_Pad() { 
        return GetManagedWrapper<Pad>(Implementation.GetProperty_Pad());
    }

    private void SetProperty_Pad(Pad aValue) {
        // Passing null clears the pad on the native side.
        Implementation.SetProperty_Pad(aValue?.Implementation);
    }

    /// <summary>
    /// Gets or sets the nearest neighbor pad in this row, excluding oneself.
    /// </summary>
    public Pad NearestNeighbourInRow { 
        get { return GetProperty_NearestNeighbourInRow(); }
        set { SetProperty_NearestNeighbourInRow(value); }
    }

    private Pad GetProperty_NearestNeighbourInRow() { 
        return GetManagedWrapper<Pad>(Implementation.GetProperty_NearestNeighbourInRow());
    }

    private void SetProperty_NearestNeighbourInRow(Pad aValue) {
        // Passing null hands a null neighbour to the native side.
        Implementation.SetProperty_NearestNeighbourInRow(aValue?.Implementation);
    }

    /// <summary>
    /// Gets or sets the nearest neighbor pad in this column, excluding oneself.
    /// </summary>
    public Pad NearestNeighbourInColumn { 
        get { return GetProperty_NearestNeighbourInColumn(); }
        set { SetProperty_NearestNeighbourInColumn(value); }
    }

    private Pad GetProperty_NearestNeighbourInColumn() { 
        return GetManagedWrapper<Pad>(Implementation.GetProperty_NearestNeighbourInColumn());
    }

    private void SetProperty_NearestNeighbourInColumn(Pad aValue) {
        Implementation.SetProperty_NearestNeighbourInColumn(aValue?.Implementation);
    }
    
    /// <summary>
    /// Gets or sets the pad closest to the center of this row.
    /// </summary>
    public Pad PadClosestToCenterOfRow { 
        get { return GetProperty_PadClosestToCenterOfRow(); }
        set { SetProperty_PadClosestToCenterOfRow(value); }
    }

    private Pad GetProperty_PadClosestToCenterOfRow() { 
        return GetManagedWrapper<Pad>(Implementation.GetProperty_PadClosestToCenterOfRow());
    }

    private void SetProperty_PadClosestToCenterOfRow(Pad aValue) {
        Implementation.SetProperty_PadClosestToCenterOfRow(aValue?.Implementation);
    }

    /// <summary>
    /// Gets or sets the pad closest to the center of this column.
    /// </summary>
    public Pad PadClosestToCenterOfColumn { 
        get { return GetProperty_PadClosestToCenterOfColumn(); }
        set { SetProperty_PadClosestToCenterOfColumn(value); }
    }

    private Pad GetProperty_PadClosestToCenterOfColumn() { 
        return GetManagedWrapper<Pad>(Implementation.GetProperty_PadClosestToCenterOfColumn());
    }

    private void SetProperty_PadClosestToCenterOfColumn(Pad aValue) {
        Implementation.SetProperty_PadClosestToCenterOfColumn(aValue?.Implementation);
    }

    /// <summary>
    /// Gets or sets the Center of Row.
    /// </summary>
    public int CenterOfRow { 
        get { return GetProperty_CenterOfRow(); }
        set { SetProperty_CenterOfRow(value); }
    }

    private int GetProperty_CenterOfRow() { 
        return Implementation.GetProperty_CenterOfRow();
    }

    private void SetProperty_CenterOfRow(int aValue) { 
        Implementation.SetProperty_CenterOfRow(aValue);
    }

    /// <summary>
    /// Gets or sets the Center Of Column.
    /// </summary>
    public int CenterOfColumn { 
        get { return GetProperty_CenterOfColumn(); }
        set { SetProperty_CenterOfColumn(value); }
    }

    private int GetProperty_CenterOfColumn() { 
        return Implementation.GetProperty_CenterOfColumn();
    }

    private void SetProperty_CenterOfColumn(int aValue) { 
        Implementation.SetProperty_CenterOfColumn(aValue);
    }

    /// <summary>
    /// Gets or sets the First Width.
    /// </summary>
    public int FirstWidth { 
        get { return GetProperty_FirstWidth(); }
        set { SetProperty_FirstWidth(value); }
    }

    private int GetProperty_FirstWidth() { 
        return Implementation.GetProperty_FirstWidth();
    }

    private void SetProperty_FirstWidth(int aValue) { 
        Implementation.SetProperty_FirstWidth(aValue);
    }

    /// <summary>
    /// Gets or sets the Routing Width.
    /// </summary>
    public int RoutingWidth { 
        get { return GetProperty_RoutingWidth(); }
        set { SetProperty_RoutingWidth(value); }
    }

    private int GetProperty_RoutingWidth() { 
        return Implementation.GetProperty_RoutingWidth();
    }

    private void SetProperty_RoutingWidth(int aValue) { 
        Implementation.SetProperty_RoutingWidth(aValue);
    }

    /// <summary>
    /// Gets or sets the clearance.
    /// </summary>
    public int Clearance { 
        get { return GetProperty_Clearance(); }
        set { SetProperty_Clearance(value); }
    }

    private int GetProperty_Clearance() { 
        return Implementation.GetProperty_Clearance();
    }

    private void SetProperty_Clearance(int aValue) { 
        Implementation.SetProperty_Clearance(aValue);
    }

    /// <summary>
    /// Gets or sets the via radius.
    /// </summary>
    public int ViaRadius { 
        get { return GetProperty_ViaRadius(); }
        set { SetProperty_ViaRadius(value); }
    }

    private int GetProperty_ViaRadius() { 
        return Implementation.GetProperty_ViaRadius();
    }

    private void SetProperty_ViaRadius(int aValue) { 
        Implementation.SetProperty_ViaRadius(aValue);
    }

    /// <summary>
    /// Gets or sets the lower X pad coordinate.
    /// </summary>
    public int PadLx { 
        get { return GetProperty_PadLx(); }
        set { SetProperty_PadLx(value); }
    }

    private int GetProperty_PadLx() { 
        return Implementation.GetProperty_PadLx();
    }

    private void SetProperty_PadLx(int aValue) { 
        Implementation.SetProperty_PadLx(aValue);
    }

    /// <summary>
    /// Gets or sets the lower Y pad coordinate.
    /// </summary>
    public int PadLy { 
        get { return GetProperty_PadLy(); }
        set { SetProperty_PadLy(value); }
    }

    private int GetProperty_PadLy() { 
        return Implementation.GetProperty_PadLy();
    }

    private void SetProperty_PadLy(int aValue) { 
        Implementation.SetProperty_PadLy(aValue);
    }

    /// <summary>
    /// Gets or sets the higher X pad coordinate.
    /// </summary>
    public int PadHx { 
        get { return GetProperty_PadHx(); }
        set { SetProperty_PadHx(value); }
    }

    private int GetProperty_PadHx() { 
        return Implementation.GetProperty_PadHx();
    }

    private void SetProperty_PadHx(int aValue) { 
        Implementation.SetProperty_PadHx(aValue);
    }

    /// <summary>
    /// Gets or sets the higher Y pad coordinate.
    /// </summary>
    public int PadHy { 
        get { return GetProperty_PadHy(); }
        set { SetProperty_PadHy(value); }
    }

    private int GetProperty_PadHy() { 
        return Implementation.GetProperty_PadHy();
    }

    private void SetProperty_PadHy(int aValue) { 
        Implementation.SetProperty_PadHy(aValue);
    }

    /// <summary>
    /// Gets or sets the X coordinate of the component's bounding box.
    /// </summary>
    public int ComponentCenterOfPadsX { 
        get { return GetProperty_ComponentCenterOfPadsX(); }
        set { SetProperty_ComponentCenterOfPadsX(value); }
    }

    private int GetProperty_ComponentCenterOfPadsX() { 
        return Implementation.GetProperty_ComponentCenterOfPadsX();
    }

    private void SetProperty_ComponentCenterOfPadsX(int aValue) { 
        Implementation.SetProperty_ComponentCenterOfPadsX(aValue);
    }

    /// <summary>
    /// Gets or sets the Y coordinate of the component's bounding box.
    /// </summary>
    public int ComponentCenterOfPadsY { 
        get { return GetProperty_ComponentCenterOfPadsY(); }
        set { SetProperty_ComponentCenterOfPadsY(value); }
    }

    private int GetProperty_ComponentCenterOfPadsY() { 
        return Implementation.GetProperty_ComponentCenterOfPadsY();
    }

    private void SetProperty_ComponentCenterOfPadsY(int aValue) { 
        Implementation.SetProperty_ComponentCenterOfPadsY(aValue);
    }

    /// <summary>
    /// Gets or sets the absolute X Coordinate of the component's center.
    /// </summary>
    public int ComponentCenterX { 
        get { return GetProperty_ComponentCenterX(); }
        set { SetProperty_ComponentCenterX(value); }
    }

    private int GetProperty_ComponentCenterX() { 
        return Implementation.GetProperty_ComponentCenterX();
    }

    private void SetProperty_ComponentCenterX(int aValue) { 
        Implementation.SetProperty_ComponentCenterX(aValue);
    }

    /// <summary>
    /// Gets or sets the absolute Y Coordinate of the component's center.
    /// </summary>
    public int ComponentCenterY { 
        get { return GetProperty_ComponentCenterY(); }
        set { SetProperty_ComponentCenterY(value); }
    }

    private int GetProperty_ComponentCenterY() { 
        return Implementation.GetProperty_ComponentCenterY();
    }

    private void SetProperty_ComponentCenterY(int aValue) { 
        Implementation.SetProperty_ComponentCenterY(aValue);
    }

    /// <summary>
    /// Gets or sets the Distance to Center Pin.
    /// </summary>
    public int DistanceToCenterPin { 
        get { return GetProperty_DistanceToCenterPin(); }
        set { SetProperty_DistanceToCenterPin(value); }
    }

    private int GetProperty_DistanceToCenterPin() { 
        return Implementation.GetProperty_DistanceToCenterPin();
    }

    private void SetProperty_DistanceToCenterPin(int aValue) { 
        Implementation.SetProperty_DistanceToCenterPin(aValue);
    }

    /// <summary>
    /// gets or sets the flag that indicates if the pad has been fanned out.
    /// </summary>
    public bool PadHasBeenFannedOut { 
        get { return GetProperty_PadHasBeenFannedOut(); }
        set { SetProperty_PadHasBeenFannedOut(value); }
    }

    private bool GetProperty_PadHasBeenFannedOut() { 
        return Implementation.GetProperty_PadHasBeenFannedOut();
    }

    private void SetProperty_PadHasBeenFannedOut(bool aValue) { 
        Implementation.SetProperty_PadHasBeenFannedOut(aValue);
    }

    /// <summary>
    /// gets or sets the flag that indicates if the pad should connect to the plane.
    /// </summary>
    public bool PadShouldConnectToPlane { 
        get { return GetProperty_PadShouldConnectToPlane(); }
        set { SetProperty_PadShouldConnectToPlane(value); }
    }

    private bool GetProperty_PadShouldConnectToPlane() { 
        return Implementation.GetProperty_PadShouldConnectToPlane();
    }

    private void SetProperty_PadShouldConnectToPlane(bool aValue) { 
        Implementation.SetProperty_PadShouldConnectToPlane(aValue);
    }

    /// <summary>
    /// gets or sets the flag that indicates if the pad has been escaped.
    /// </summary>
    public bool PadHasBeenEscaped { 
        get { return GetProperty_PadHasBeenEscaped(); }
        set { SetProperty_PadHasBeenEscaped(value); }
    }

    private bool GetProperty_PadHasBeenEscaped() { 
        return Implementation.GetProperty_PadHasBeenEscaped();
    }

    private void SetProperty_PadHasBeenEscaped(bool aValue) { 
        Implementation.SetProperty_PadHasBeenEscaped(aValue);
    }

    /// <summary>
    /// gets or sets the Dog Bone Via's pointer.
    /// </summary>
    public nint DogBoneVia { 
        // This is a raw native pointer, passed through without any conversion to a managed
        // wrapper.
        get { return GetProperty_DogBoneVia(); }
        set { SetProperty_DogBoneVia(value); }
    }

    private nint GetProperty_DogBoneVia() { 
        return Implementation.GetProperty_DogBoneVia();
    }

    private void SetProperty_DogBoneVia(nint aValue) { 
        Implementation.SetProperty_DogBoneVia(aValue);
    }

    /// <summary>
    /// gets or sets the Dog Bone Track's pointer.
    /// </summary>
    public nint DogBoneTrack { 
        // This is a raw native pointer, passed through unchanged like DogBoneVia.
        get { return GetProperty_DogBoneTrack(); }
        set { SetProperty_DogBoneTrack(value); }
    }

    private nint GetProperty_DogBoneTrack() { 
        return Implementation.GetProperty_DogBoneTrack();
    }

    private void SetProperty_DogBoneTrack(nint aValue) { 
        Implementation.SetProperty_DogBoneTrack(aValue);
    }

    /// <summary>
    /// gets or sets the flag that indicates if it IsInDiffPair.
    /// </summary>
    public bool InDiffPair { 
        get { return GetProperty_InDiffPair(); }
        set { SetProperty_InDiffPair(value); }
    }

    private bool GetProperty_InDiffPair() { 
        return Implementation.GetProperty_InDiffPair();
    }

    private void SetProperty_InDiffPair(bool aValue) { 
        Implementation.SetProperty_InDiffPair(aValue);
    }

    /// <summary>
    /// Create an implementation for this wrapper object.
    /// </summary>
    /// <remarks>
    /// Overrides the base method.
    /// Called by InvokeCreateImplementation in base class constructor.
    /// </remarks>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() {
        // IntPtr.Zero asks the factory for a new native object, and the wrapper registers itself
        // before any initialisation runs.
        implementation = NativeImplementationFactory.Instance.CreateCalculatedPadFieldsImplementation(System.IntPtr.Zero);
        implementation.SetManagedWrapper(this);

        return implementation;
    }

    /// <summary>
    /// Setting the state to a default invalid state.
    /// </summary>
    public void SetState_Default() {
        // By the summary, this resets every field to an invalid default state.
        Implementation.SetState_Default();
    }

    /// <summary>
    /// Return the distanceTo the Nearest Neighbour in Row and Column.
    /// </summary>
    public int DistanceToNearestNeighbour() { 
        // By the summary, this combines the row and column neighbour distances into one value on
        // the native side.
        return Implementation.DistanceToNearestNeighbour();
    }

    /// <summary>
    /// Return the distanceTo the Nearest Neighbour in Row.
    /// </summary>
    public int DistanceToNearestNeighbourInRow() { 
        return Implementation.DistanceToNearestNeighbourInRow();
    }

    /// <summary>
    /// Return the distanceTo the Nearest Neighbour in Column.
    /// </summary>
    public int DistanceToNearestNeighbourInColumn() { 
        return Implementation.DistanceToNearestNeighbourInColumn();
    }

    internal Padobj_intf.ICalculatedPadFieldsImplementation Implementation { 
        get {
            // Throws on a mismatched implementation type and returns null for default instances.
            return (Padobj_intf.ICalculatedPadFieldsImplementation)implementation;
        }
    }
}
