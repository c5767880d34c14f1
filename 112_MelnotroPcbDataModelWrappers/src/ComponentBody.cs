/*
 * Wraps a native component-body implementation object in a managed class so callers can work with
 * a 3D body, its model, axes, snap points, per-part opacity and DRC settings, textures and
 * transforms through ordinary C# members. Every method and property hands its arguments to the
 * Implementation object, which is created through a factory and cast from the inherited
 * implementation field, and returns what that object returns. Native objects that come back, such
 * as models, axes and owner primitives, are turned into managed wrappers with GetManagedWrapper.
 * Managed wrappers passed in are unwrapped to their Implementation, with a null wrapper sent on as
 * null. Construction must create the implementation before it is initialised, because every later
 * call reads it.
 */
using System;
using DX_BoundingBox.Interfaces;
using DXTypes.Interfaces;
using GraphicalViewConfigurationInterface;
using InterfaceUtils;
using ObjectCollectionCommon.Interfaces;
using ObjectWareCommon.Interfaces;
using melnotro.v7c.Wrappers;
using Melnotro.Pcb.DataModel.Wrappers;
using PCBDataModel.Interfaces.DataModel;
using PCBDataModel.Interfaces.Primitive;
using ArrayWrapperRT_PCB;
using D3DX9;
using D3DX9Interfaces;
using F3Dutils;
using Layer_v0;
using Parameter.Interfaces;
using RT;
using RTArrays;
using RenderStateInterfaces;
using RTPCBDataArrays;
using StkObjWrap;
using TV6_Layer;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// The seven nested indexer interfaces are implemented explicitly, so their indexers are
    /// reached only through the properties that return this object typed as the interface, for
    /// example body.PartOpacity["name"] or body.Axis[0].
    /// </summary>
    public class ComponentBody : PolyRegion,
        ComponentBody._Axis,
        ComponentBody._PartDRCEnabled,
        ComponentBody._PartDRCDisabledName,
        ComponentBody._PartDRCDisabledValue,
        ComponentBody._PartOpacity,
        ComponentBody._PartOpacityName,
        ComponentBody._PartOpacityValue
    {
        /// <summary>
        /// Builds a new body whose native state is initialised with no source primitive.
        /// </summary>
        public ComponentBody() : base(false, false)
        {
            // The implementation must be created first: InitAfterCreation is called through the
            // Implementation property, which casts the implementation field, and that cast yields
            // null until the field is set.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Same two-step order as the default constructor, but the native initialisation receives
        /// an existing data-model primitive to start from.
        /// </summary>
        public ComponentBody(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Neither flag is used, and this constructor does not call InvokeCreateImplementation, so
        /// a body built this way has no implementation from this class until the implementation
        /// field is set by some other path.
        /// </summary>
        protected ComponentBody(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Returns a body built through the empty constructor, so no native implementation is
        /// created or initialised here; members that read Implementation fail with a null reference
        /// until one is assigned.
        /// </summary>
        internal static ComponentBody CreateDefault()
        {
            return new ComponentBody(false, false);
        }

        // Properties
        private float GetProperty_MinZ() => Implementation.GetProperty_MinZ();
        /// <summary>
        /// Each private GetProperty_/SetProperty_ pair forwards a single value to the
        /// implementation unchanged; the public properties and explicit indexers near the end of
        /// the class call them.
        /// </summary>
        private void SetProperty_MinZ(float aValue) => Implementation.SetProperty_MinZ(aValue);

        private float GetProperty_MaxZ() => Implementation.GetProperty_MaxZ();
        private void SetProperty_MaxZ(float aValue) => Implementation.SetProperty_MaxZ(aValue);

        /// <summary>
        /// The index goes to the implementation and the returned native axis is wrapped before it
        /// leaves; this backs the read-only _Axis indexer.
        /// </summary>
        private Axis GetProperty_Axis(int aIndex) => GetManagedWrapper<Axis>(Implementation.GetProperty_Axis(aIndex));

        private D3DX9.TD3DXMatrix GetProperty_Displacement() => Implementation.GetProperty_Displacement();
        private void SetProperty_Displacement(D3DX9.TD3DXMatrix aValue) => Implementation.SetProperty_Displacement(aValue);

        /// <summary>
        /// The native model is wrapped on each read, and this class keeps no copy of the wrapper.
        /// </summary>
        private Model GetProperty_Model() => GetManagedWrapper<Model>(Implementation.GetProperty_Model());

        private int GetProperty_StandoffHeight() => Implementation.GetProperty_StandoffHeight();
        private void SetProperty_StandoffHeight(int aValue) => Implementation.SetProperty_StandoffHeight(aValue);

        private int GetProperty_OverallHeight() => Implementation.GetProperty_OverallHeight();
        private void SetProperty_OverallHeight(int aValue) => Implementation.SetProperty_OverallHeight(aValue);

        private RT_PCB.TBoardSide GetProperty_BodyProjection() => Implementation.GetProperty_BodyProjection();
        private void SetProperty_BodyProjection(RT_PCB.TBoardSide aValue) => Implementation.SetProperty_BodyProjection(aValue);

        /// <summary>
        /// The colour travels as a raw uint in both directions; the public property that uses this
        /// pair is named CompBodyColor3D, not BodyColor3D.
        /// </summary>
        private uint GetProperty_BodyColor3D() => Implementation.GetProperty_BodyColor3D();
        private void SetProperty_BodyColor3D(uint aValue) => Implementation.SetProperty_BodyColor3D(aValue);

        private float GetProperty_BodyOpacity3D() => Implementation.GetProperty_BodyOpacity3D();
        private void SetProperty_BodyOpacity3D(float aValue) => Implementation.SetProperty_BodyOpacity3D(aValue);

        private bool GetProperty_ModelHasChanged() => Implementation.GetProperty_ModelHasChanged();
        private void SetProperty_ModelHasChanged(bool aValue) => Implementation.SetProperty_ModelHasChanged(aValue);

        private string GetProperty_Texture() => Implementation.GetProperty_Texture();
        private void SetProperty_Texture(string aValue) => Implementation.SetProperty_Texture(aValue);

        private RT_PCB.TCoordPointWrapper GetProperty_TextureCenter() => Implementation.GetProperty_TextureCenter();
        private void SetProperty_TextureCenter(RT_PCB.TCoordPointWrapper aValue) => Implementation.SetProperty_TextureCenter(aValue);

        private RT_PCB.TCoordPointWrapper GetProperty_TextureSize() => Implementation.GetProperty_TextureSize();
        private void SetProperty_TextureSize(RT_PCB.TCoordPointWrapper aValue) => Implementation.SetProperty_TextureSize(aValue);

        private double GetProperty_TextureRotation() => Implementation.GetProperty_TextureRotation();
        private void SetProperty_TextureRotation(double aValue) => Implementation.SetProperty_TextureRotation(aValue);

        /// <summary>
        /// Looked up by mesh part name rather than by index; this pair backs the string indexer of
        /// _PartDRCEnabled.
        /// </summary>
        private bool GetProperty_PartDRCEnabled(string aName) => Implementation.GetProperty_PartDRCEnabled(aName);
        private void SetProperty_PartDRCEnabled(string aName, bool aValue) => Implementation.SetProperty_PartDRCEnabled(aName, aValue);

        private float GetProperty_PartOpacity(string aName) => Implementation.GetProperty_PartOpacity(aName);
        private void SetProperty_PartOpacity(string aName, float aValue) => Implementation.SetProperty_PartOpacity(aName, aValue);

        private bool GetProperty_OverrideColor() => Implementation.GetProperty_OverrideColor();
        private void SetProperty_OverrideColor(bool aValue) => Implementation.SetProperty_OverrideColor(aValue);

        private bool GetProperty_Highlighted() => Implementation.GetProperty_Highlighted();
        private void SetProperty_Highlighted(bool aValue) => Implementation.SetProperty_Highlighted(aValue);

        private bool GetProperty_IsModifyingByUser() => Implementation.GetProperty_IsModifyingByUser();
        private void SetProperty_IsModifyingByUser(bool aValue) => Implementation.SetProperty_IsModifyingByUser(aValue);

        /// <summary>
        /// Has no setter here, so the matching LastCoordCollectionFilledSnapPointStartIndex
        /// property is read-only.
        /// </summary>
        private int GetProperty_LastCoordCollectionFilledSnapPointStartIndex() => Implementation.GetProperty_LastCoordCollectionFilledSnapPointStartIndex();

        /// <summary>
        /// The wrapper is unwrapped before the call, and a null Model sends a null implementation
        /// instead of throwing in this method.
        /// </summary>
        private void SetProperty_Model(Model aValue) => Implementation.SetProperty_Model(aValue?.Implementation);

        private bool GetProperty_LoadModel() => Implementation.GetProperty_LoadModel();
        private void SetProperty_LoadModel(bool aValue) => Implementation.SetProperty_LoadModel(aValue);

        /// <summary>
        /// Part opacities are reachable both by name through GetProperty_PartOpacity and by
        /// position through these index accessors; the count is exposed next to the name and value
        /// indexers, which take the same int index.
        /// </summary>
        private int GetProperty_PartOpacityCount() => Implementation.GetProperty_PartOpacityCount();
        private string GetProperty_PartOpacityName(int aIndex) => Implementation.GetProperty_PartOpacityName(aIndex);
        private void SetProperty_PartOpacityName(int aIndex, string aValue) => Implementation.SetProperty_PartOpacityName(aIndex, aValue);
        private float GetProperty_PartOpacityValue(int aIndex) => Implementation.GetProperty_PartOpacityValue(aIndex);
        private void SetProperty_PartOpacityValue(int aIndex, float aValue) => Implementation.SetProperty_PartOpacityValue(aIndex, aValue);

        // --- PartDRCDisabled accessors ---
        private int GetProperty_PartDRCDisabledCount() => Implementation.GetProperty_PartDRCDisabledCount();
        /// <summary>
        /// The DRC-disabled entries mirror the opacity ones: a name and a bool value per int index
        /// plus a separate count, next to the by-name PartDRCEnabled pair.
        /// </summary>
        private string GetProperty_PartDRCDisabledName(int aIndex) => Implementation.GetProperty_PartDRCDisabledName(aIndex);
        private void SetProperty_PartDRCDisabledName(int aIndex, string aValue) => Implementation.SetProperty_PartDRCDisabledName(aIndex, aValue);
        private bool GetProperty_PartDRCDisabledValue(int aIndex) => Implementation.GetProperty_PartDRCDisabledValue(aIndex);
        private void SetProperty_PartDRCDisabledValue(int aIndex, bool aValue) => Implementation.SetProperty_PartDRCDisabledValue(aIndex, aValue);

        /// <summary>
        /// The Direct height accessors go to separate implementation calls from StandoffHeight and
        /// OverallHeight, so choosing between the plain and Direct properties picks different
        /// native behaviour; this wrapper adds no logic to either.
        /// </summary>
        private int GetProperty_StandoffHeightDirect() => Implementation.GetProperty_StandoffHeightDirect();
        private void SetProperty_StandoffHeightDirect(int aValue) => Implementation.SetProperty_StandoffHeightDirect(aValue);
        private int GetProperty_OverallHeightDirect() => Implementation.GetProperty_OverallHeightDirect();
        private void SetProperty_OverallHeightDirect(int aValue) => Implementation.SetProperty_OverallHeightDirect(aValue);
        private DX_BoundingBox.TDXBBox GetProperty_SnapBounds() => Implementation.GetProperty_SnapBounds();
        private void SetProperty_SnapBounds(DX_BoundingBox.TDXBBox aValue) => Implementation.SetProperty_SnapBounds(aValue);
        private bool GetProperty_SnapBoundsDirty() => Implementation.GetProperty_SnapBoundsDirty();
        private void SetProperty_SnapBoundsDirty(bool aValue) => Implementation.SetProperty_SnapBoundsDirty(aValue);
        private int GetProperty_NumSnapPoints() => Implementation.GetProperty_NumSnapPoints();
        /// <summary>
        /// Reads wrap the native owner as a general Primitive; writes unwrap it and pass null when
        /// the argument is null.
        /// </summary>
        private Primitive GetProperty_OwnerPrimitive() => GetManagedWrapper<Primitive>(Implementation.GetProperty_OwnerPrimitive());
        private void SetProperty_OwnerPrimitive(Primitive aPrim) => Implementation.SetProperty_OwnerPrimitive(aPrim?.Implementation);

        /// <summary>
        /// Creates the native component-body object, stores it in the inherited implementation
        /// field and returns it.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // A zero handle is passed to the factory.
            implementation = NativeImplementationFactory.Instance.CreateComponentBodyImplementation(IntPtr.Zero);
            // Links the native object back to this wrapper so each side refers to the other.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// aCheckMode defaults to false, and the result comes straight from the implementation for
        /// the given view configuration.
        /// </summary>
        public bool IsVisibleIn3D(GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 viewConfiguration, bool aCheckMode = false)
            => Implementation.IsVisibleIn3D(viewConfiguration, aCheckMode);
        public void SetState_FromModel()
            => Implementation.SetState_FromModel();

        public void RecomputeBounds()
            => Implementation.RecomputeBounds();
        public void ValidateMesh()
            => Implementation.ValidateMesh();
        public void FreeAndNilModel()
            => Implementation.FreeAndNilModel();
        /// <summary>
        /// Export and Import use the same parameter-list type, so a model written by one can be
        /// passed to the other.
        /// </summary>
        public void Export_ToParameters_Model(RT_ParameterList.IParameterList parameters)
            => Implementation.Export_ToParameters_Model(parameters);
        public void Import_FromParameters_Model(RT_ParameterList.IParameterList parameters)
            => Implementation.Import_FromParameters_Model(parameters);
        // Utility Methods

        public string GetState_ModelDescriptorString()
            => Implementation.GetState_ModelDescriptorString();
        public string GetState_ModelTypeString()
            => Implementation.GetState_ModelTypeString();
        public string GetState_ModelPropertiesString()
            => Implementation.GetState_ModelPropertiesString();

        public void SetState_Identifier(string aValue)
            => Implementation.SetState_Identifier(aValue);
        /// <summary>
        /// The bool result from the implementation is returned unchanged.
        /// </summary>
        public bool Import_FromGenericModel()
            => Implementation.Import_FromGenericModel();

        /// <summary>
        /// Returns a Model with the specified parameters.  The Model will be an existing
        /// model if the Vault parameters match an existing model.  A new model is created
        /// if there is no existing one.  Do not Free this model unless you know what you
        /// are doing.
        /// </summary>
        /// <param name="filename">Fully qualified path and name</param>
        public Model ModelFactory_FromFilename(System.String filename, System.Boolean watchDirectory)
            => GetManagedWrapper<Model>(Implementation.ModelFactory_FromFilename(filename, watchDirectory));

        /// <summary>
        /// Returns a Model with the specified parameters.  The Model will be an existing
        /// model if the Vault parameters match an existing model.  A new model is created
        /// if there is no existing one.  Do not Free this model unless you know what you
        /// are doing.
        /// </summary>
        public Model ModelFactory_FromVault(System.String aVaultGUID, System.String aItemGUID, System.String aItemRevisionGUID)
            => GetManagedWrapper<Model>(Implementation.ModelFactory_FromVault(aVaultGUID, aItemGUID, aItemRevisionGUID));

        /// <summary>
        /// Returns a Cylinder Model with the specified radius, height and color.  This
        /// model will not show in the preferences nor can it be exported.  Normally
        /// used by the Server Document to create cylinders for KO's
        /// </summary>
        public Model ModelFactory_CreateCylinder(System.Int32 radius, System.Int32 height, System.UInt32 color)
            => GetManagedWrapper<Model>(Implementation.ModelFactory_CreateCylinder(radius, height, color));

        /// <summary>
        /// Returns a Sphere Model with the specified radius and color.  This model will
        /// not show in the preferences nor can it be exported.  Normally used by the Server
        /// Document to create spheres for KOs
        /// </summary>
        public Model ModelFactory_CreateSphere(System.Int32 radius, System.UInt32 color)
            => GetManagedWrapper<Model>(Implementation.ModelFactory_CreateSphere(radius, color));

        /// <summary>
        /// Returns a extruded Model with the minz, maxz and color specified.  This model
        /// will not show in the preferences nor cna it be exported.  Save and restore
        /// will not work with this model.  This should be used only for selection projection.
        /// </summary>
        public Model ModelFactory_CreateExtruded(System.Int32 minZ, System.Int32 maxZ, System.UInt32 color)
            => GetManagedWrapper<Model>(Implementation.ModelFactory_CreateExtruded(minZ, maxZ, color));

        /// <summary>
        /// Updates the existing Model with the specified info
        /// </summary>
        public System.Boolean ModelFactory_UpdateModel(System.Int32 radius, System.Int32 height, RT_PCB.T3DModelType modelType)
            => Implementation.ModelFactory_UpdateModel(radius, height, modelType);

        /// <summary>
        /// Basically creates an empty Model for the Type specified.  This mode will not
        /// show in the preferences. Save and restore should still work  and therefore, should
        /// be able to be exported.
        /// </summary>
        public Model ModelFactory_Create(RT_PCB.T3DModelType modelType)
            => GetManagedWrapper<Model>(Implementation.ModelFactory_Create(modelType));

        /// <summary>
        /// Creates a model of type ModelType and replaces the existing model.  Do not
        /// Free the input Model unless you know what you are doing.
        /// </summary>
        public void ModelFactory_Replace(RT_PCB.T3DModelType modelType, ref Model value)
        {
            // Unwraps the caller's model into a local variable, which can be passed by ref to the
            // implementation; a null model gives a null local.
            Model_intf.IModelImplementation aValue = value?.Implementation;
            Implementation.ModelFactory_Replace(modelType, ref aValue);
            // Whatever the implementation left in the local variable is wrapped again and written
            // back to the caller's variable, so after this call value reflects the replacement.
            value = GetManagedWrapper<Model>(aValue);
        }

        /// <summary>
        /// Destroys the existing Model.  Do not Free the input Model unless you know what
        /// you are doing.
        /// </summary>
        public void ModelFactory_Destroy(ref Model value)
        {
            // Same unwrap, pass-by-ref and rewrap steps as ModelFactory_Replace.
            Model_intf.IModelImplementation aValue = value?.Implementation;
            Implementation.ModelFactory_Destroy(ref aValue);
            // The caller's variable is overwritten with the wrapper for whatever native reference
            // the destroy call left behind.
            value = GetManagedWrapper<Model>(aValue);
        }

        /// <summary>
        /// Creates a model (Cube, Cylinder, Embedded, Generic)
        /// </summary>
        public Model ModelFactory_CreateModelByModelType(Guid iD, System.UInt32 checkSum, RT_PCB.T3DModelType modelType, double rotX = 0.0d, double rotY = 0.0d, double rotZ = 0.0d, System.Int32 dz = 0)
            => GetManagedWrapper<Model>(Implementation.ModelFactory_CreateModelByModelType(iD, checkSum, modelType, rotX, rotY, rotZ, dz));

        public Model GetModel()
            => GetManagedWrapper<Model>(Implementation.GetModel());
        /// <summary>
        /// updateGeometry defaults to true; SetModelDirect below has no such flag and goes to a
        /// separate implementation call.
        /// </summary>
        public void SetModel(Model value, System.Boolean updateGeometry = true) => Implementation.SetModel(value?.Implementation, updateGeometry);
        public void SetModelDirect(Model aValue) => Implementation.SetModelDirect(aValue?.Implementation);

        /// <summary>
        /// The offset is an Int32 and is passed unchanged.
        /// </summary>
        public void MoveByZ(System.Int32 az) => Implementation.MoveByZ(az);

        public System.Int32 GetState_SnapPointX() => Implementation.GetState_SnapPointX();
        public System.Int32 GetState_SnapPointY() => Implementation.GetState_SnapPointY();
        public void SetState_SnapPointX(System.Int32 ax) => Implementation.SetState_SnapPointX(ax);
        public void SetState_SnapPointY(System.Int32 ay) => Implementation.SetState_SnapPointY(ay);
        public int GetLastChosenSnapPointAsHotSpot() => Implementation.GetLastChosenSnapPointAsHotSpot();
        public RT_PCB.TCoordPoint3D GetSnapPointWorldCoord(System.Int32 index) => Implementation.GetSnapPointWorldCoord(index);
        public System.Int32 GetState_SnapCount() => Implementation.GetState_SnapCount();
        public void SetState_SnapCount(System.Int32 count) => Implementation.SetState_SnapCount(count);
        /// <summary>
        /// The implementation methods used here carry an _IComponentBodyImplementation suffix, so
        /// these two calls do not reach methods named GetState_SnapPoint or SetState_SnapPoint on
        /// the implementation.
        /// </summary>
        public RT_PCB.TCoordPoint3D GetState_SnapPoint(System.Int32 index) => Implementation.GetState_SnapPoint_IComponentBodyImplementation(index);
        public void SetState_SnapPoint(System.Int32 index, RT_PCB.TCoordPoint3D point) => Implementation.SetState_SnapPoint_IComponentBodyImplementation(index, point);


        /// <summary>
        /// The new native axis is wrapped before it is returned; AxisCount, GetAxis and the _Axis
        /// indexer reach the same axes through the implementation.
        /// </summary>
        public Axis AddAxis()
            => GetManagedWrapper<Axis>(Implementation.AddAxis());
        public System.Int32 AxisCount()
            => Implementation.AxisCount();
        public void ClearAxes()
            => Implementation.ClearAxes();
        public Axis GetAxis(System.Int32 i)
            => GetManagedWrapper<Axis>(Implementation.GetAxis(i));
        /// <summary>
        /// A null axis sends a null implementation to RemoveAxis.
        /// </summary>
        public void RemoveAxis(Axis axis)
            => Implementation.RemoveAxis(axis?.Implementation);

        /// <summary>
        /// This overload takes an untyped render-state object and returns float heights.
        /// </summary>
        public void GetTopBottom(System.Object aDxState, out System.Single ztop, out System.Single zbottom)
            => Implementation.GetTopBottom(aDxState, out ztop, out zbottom);
        /// <summary>
        /// This overload takes a layer stack, unwraps it (null stays null) and returns integer
        /// heights.
        /// </summary>
        public void GetTopBottom(LayerStack layerStack, out System.Int32 ztop, out System.Int32 zbottom)
            => Implementation.GetTopBottom(layerStack?.Implementation, out ztop, out zbottom);

        /// <summary>
        /// Transforms come in two matrix types, TD3DXMatrix and TMatD4, with each overload
        /// forwarding to the implementation overload for its type.
        /// </summary>
        public void GetTransform_ModelToComponent(out D3DX9.TD3DXMatrix mat)
            => Implementation.GetTransform_ModelToComponent(out mat);
        public void GetTransform_ModelToComponent(out F3Dutils.TMatD4 mat)
            => Implementation.GetTransform_ModelToComponent(out mat);
        public void GetTransform_BaseModelToComponent(out D3DX9.TD3DXMatrix mat)
            => Implementation.GetTransform_BaseModelToComponent(out mat);
        /// <summary>
        /// The component-to-world overloads differ only in how the board context is given: an
        /// untyped render-state object, a layer stack wrapper that is unwrapped, or a layer map
        /// passed as is.
        /// </summary>
        public void GetTransform_ComponentToWorld(out D3DX9.TD3DXMatrix mat, System.Object aDxState)
            => Implementation.GetTransform_ComponentToWorld(out mat, aDxState);
        public void GetTransform_ComponentToWorld(out D3DX9.TD3DXMatrix mat, LayerStack layerStack)
            => Implementation.GetTransform_ComponentToWorld(out mat, layerStack?.Implementation);
        public void GetTransform_ComponentToWorld(out D3DX9.TD3DXMatrix mat, RT_PCB.IPCB_GeometryMakerLayerMap aLayerMap)
            => Implementation.GetTransform_ComponentToWorld(out mat, aLayerMap);
        public void GetTransform_ComponentToWorld(out F3Dutils.TMatD4 mat, LayerStack layerStack)
            => Implementation.GetTransform_ComponentToWorld(out mat, layerStack?.Implementation);
        /// <summary>
        /// Returns the parts of the component-to-world transform as separate out values (side flag,
        /// Z and rotation) instead of a matrix.
        /// </summary>
        public void GetTransform_ComponentToWorldParams(out System.Boolean aIsOnTop, out System.Double aZ, out System.Double aMRot, LayerStack layerStack)
            => Implementation.GetTransform_ComponentToWorldParams(out aIsOnTop, out aZ, out aMRot, layerStack?.Implementation);
        public void GetTransform_ModelToWorld(out D3DX9.TD3DXMatrix mat, System.Object aDxState)
            => Implementation.GetTransform_ModelToWorld(out mat, aDxState);
        public void GetTransform_ModelToWorld(out D3DX9.TD3DXMatrix mat, LayerStack layerStack)
            => Implementation.GetTransform_ModelToWorld(out mat, layerStack?.Implementation);
        public void GetTransform_ModelToWorld(out D3DX9.TD3DXMatrix mat, RT_PCB.IPCB_GeometryMakerLayerMap aLayerMap)
            => Implementation.GetTransform_ModelToWorld(out mat, aLayerMap);
        public void GetTransform_ModelToWorld(out F3Dutils.TMatD4 mat, LayerStack layerStack)
            => Implementation.GetTransform_ModelToWorld(out mat, layerStack?.Implementation);
        public void GetTransform_WorldDisplacement(out D3DX9.TD3DXMatrix mat, System.Object aDxState)
            => Implementation.GetTransform_WorldDisplacement(out mat, aDxState);

        public System.Int32 GetNumVertices()
            => Implementation.GetNumVertices();

        /// <summary>
        /// Copies the vertices into the caller's array starting at startIndex, passing a wrapped
        /// dynamic array to the implementation by ref.
        /// </summary>
        public void GetAllVertices(ref RT_PCB.TCoordPoint3D[] points, System.Int32 startIndex, System.Object dxState)
        {
            // Wraps the caller's array so the implementation can fill it through the dynamic-array
            // interface.
            DynCoordPoint3DArray_intf.IDynCoordPoint3DArray pointArray = new DynCoordPoint3DArrayWrapper(points);
            Implementation.GetAllVertices(ref pointArray, startIndex, dxState);
            // points is reassigned from the dynamic array after the call, so callers should use
            // the returned reference and not rely on the array they passed in.
            points = IDynamicArrayConvertor.ToDynamicArray<RT_PCB.TCoordPoint3D>(pointArray);
        }
        public System.Int32 GetNumMeshSnapPoints()
            => Implementation.GetNumMeshSnapPoints();

        /// <summary>
        /// Works like GetAllVertices but fills mesh snap points; the same wrap, fill-by-ref and
        /// convert-back steps apply.
        /// </summary>
        public void GetAllMeshSnapPoints(ref RT_PCB.TCoordPoint3D[] points, System.Int32 startIndex, System.Object dxState)
        {
            DynCoordPoint3DArray_intf.IDynCoordPoint3DArray pointArray = new DynCoordPoint3DArrayWrapper(points);
            Implementation.GetAllMeshSnapPoints(ref pointArray, startIndex, dxState);
            points = IDynamicArrayConvertor.ToDynamicArray<RT_PCB.TCoordPoint3D>(pointArray);
        }

        /// <summary>
        /// Both shape getters return raw IntPtr handles from the implementation with no managed
        /// wrapper around them.
        /// </summary>
        public System.IntPtr GetMechanicalShape() => Implementation.GetMechanicalShape();
        public System.IntPtr GetMechanicalShapeMesh() => Implementation.GetMechanicalShapeMesh();

        public System.Single GetOpacity() => Implementation.GetOpacity();

        public void ResetPartOpacities()
            => Implementation.ResetPartOpacities();
        public void ResetPartDRCEnabled()
            => Implementation.ResetPartDRCEnabled();

        /// <summary>
        /// Goes to GetPartOpacity on the implementation, which is a different call from the
        /// GetProperty_PartOpacity used by the PartOpacity indexer.
        /// </summary>
        public System.Single GetPartOpacity(System.String meshPartName)
            => Implementation.GetPartOpacity(meshPartName);
        public void SetPartOpacity(System.String meshPartName, System.Single opacity)
            => Implementation.SetPartOpacity(meshPartName, opacity);

        public System.Boolean IsHiddenByVariant()
            => Implementation.IsHiddenByVariant();
        public void UpdateHiddenStatus(System.Object dXState)
            => Implementation.UpdateHiddenStatus(dXState);

        public void CreateIdentifierFromModel()
            => Implementation.CreateIdentifierFromModel();
        public string ModelTextureName() // WideString
            => Implementation.ModelTextureName();
        public void PositionFillFromTexture(Fill fill)
            => Implementation.PositionFillFromTexture(fill?.Implementation);
        public void PositionTextureFromFill(Fill fill)
            => Implementation.PositionTextureFromFill(fill?.Implementation);

        public void ClearPartOpacities()
            => Implementation.ClearPartOpacities();
        /// <summary>
        /// The matrix is passed by ref, so the implementation can change the caller's copy.
        /// </summary>
        public void Displace(ref D3DX9.TD3DXMatrix displacement)
            => Implementation.Displace(ref displacement);
        public void ResetDisplacement()
            => Implementation.ResetDisplacement();
        /// <summary>
        /// Takes a single float; ResetFade is a separate call with no argument.
        /// </summary>
        public void Fade(System.Single value)
            => Implementation.Fade(value);
        public void ResetFade()
            => Implementation.ResetFade();
        public string UniqueName() // WideString
            => Implementation.UniqueName();
        public void ValidateTexture(System.Object renderer)
            => Implementation.ValidateTexture(renderer);

        public System.Boolean SaveModelToFile(System.String fileName)
            => Implementation.SaveModelToFile(fileName);
        public void ConvertToGeneric()
            => Implementation.ConvertToGeneric();

        public void ResetForPlacement()
            => Implementation.ResetForPlacement();

        /// <summary>
        /// Returns the implementation's bool for the given board point and fills the layer and Z
        /// offset as out values.
        /// </summary>
        public System.Boolean GetModelLayerAndZPosAtPoint(System.Int32 aX, System.Int32 aY, out RT_PCB.TV7_LayerWrapper layer, out System.Int32 zOffset)
            => Implementation.GetModelLayerAndZPosAtPoint(aX, aY, out layer, out zOffset);

        /// <summary>
        /// MinBounds and MaxBounds each return a vector for the given render-state object.
        /// </summary>
        public DXTypes.D3DVECTOR MinBounds(System.Object aDxState)
            => Implementation.MinBounds(aDxState);
        public DXTypes.D3DVECTOR MaxBounds(System.Object aDxState)
            => Implementation.MaxBounds(aDxState);

        // Collections wrapper interfaces

        // _IAxis
        public interface _Axis
        {
            /// <summary>
            /// Read-only index by int into the body's axes; it is implemented explicitly further
            /// down.
            /// </summary>
            Axis this [int aIndex] { get; }
        }

        // _IPartDRCEnabled
        public interface _PartDRCEnabled
        {
            /// <summary>
            /// Gets or sets a DRC flag by mesh part name.
            /// </summary>
            bool this [string aName] { get; set; }
        }


        // _IPartDRCDisabledName
        public interface _PartDRCDisabledName
        {
            /// <summary>
            /// Gets or sets the part name at an int index of the DRC-disabled entries.
            /// </summary>
            string this [int aIndex] { get; set; }
        }

        // _IPartDRCDisabledValue
        public interface _PartDRCDisabledValue
        {
            /// <summary>
            /// Gets or sets the bool at an int index of the DRC-disabled entries.
            /// </summary>
            bool this [int aIndex] { get; set; }
        }


        // _IPartOpacity
        public interface _PartOpacity
        {
            /// <summary>
            /// Gets or sets the opacity of a mesh part by name.
            /// </summary>
            float this [string aName] { get; set; }
        }


        // _IPartOpacityName
        public interface _PartOpacityName
        {
            /// <summary>
            /// Gets or sets the part name at an int index of the opacity entries.
            /// </summary>
            string this [int aIndex] { get; set; }
        }

        // _IPartOpacityValue
        public interface _PartOpacityValue
        {
            /// <summary>
            /// Gets or sets the opacity value at an int index of the opacity entries.
            /// </summary>
            float this [int aIndex] { get; set; }
        }

        /// <summary>
        /// MinZ and MaxZ are floats that pass straight through to the implementation.
        /// </summary>
        public float MinZ
        {
            get { return (GetProperty_MinZ()); }
            set { SetProperty_MinZ(value); }
        }
        public float MaxZ
        {
            get { return (GetProperty_MaxZ()); }
            set { SetProperty_MaxZ(value); }
        }
        /// <summary>
        /// Returns this object typed as _Axis, so Axis[i] calls the explicit indexer below; no
        /// collection object is created.
        /// </summary>
        public _Axis Axis
        {
            get { return (this); }
        }
        /// <summary>
        /// Read-only: axes are added or removed with AddAxis, RemoveAxis and ClearAxes, not through
        /// this indexer.
        /// </summary>
        Axis _Axis.this[int aIndex]
        {
            get { return (GetProperty_Axis(aIndex)); }
        }
        public D3DX9.TD3DXMatrix Displacement
        {
            get { return (GetProperty_Displacement()); }
            set { SetProperty_Displacement(value); }
        }
        /// <summary>
        /// Getting wraps the native model on each read; setting sends the unwrapped implementation,
        /// or null for a null value.
        /// </summary>
        public Model Model
        {
            get { return (GetProperty_Model()); }
            set { SetProperty_Model(value); }
        }
        public int StandoffHeight
        {
            get { return (GetProperty_StandoffHeight()); }
            set { SetProperty_StandoffHeight(value); }
        }
        /// <summary>
        /// Goes to the Direct accessor pair, which calls different implementation methods from
        /// StandoffHeight.
        /// </summary>
        public int StandoffHeightDirect
        {
            get { return (GetProperty_StandoffHeightDirect()); }
            set { SetProperty_StandoffHeightDirect(value); }
        }
        public int OverallHeight
        {
            get { return (GetProperty_OverallHeight()); }
            set { SetProperty_OverallHeight(value); }
        }
        public int OverallHeightDirect
        {
            get { return (GetProperty_OverallHeightDirect()); }
            set { SetProperty_OverallHeightDirect(value); }
        }
        /// <summary>
        /// The getter calls GetState_Identifier inherited from the base class, while the setter
        /// calls SetState_Identifier declared in this class.
        /// </summary>
        public string Identifier
        {
            get { return (GetState_Identifier()); }
            set { SetState_Identifier(value); }
        }
        public RT_PCB.TBoardSide BodyProjection
        {
            get { return (GetProperty_BodyProjection()); }
            set { SetProperty_BodyProjection(value); }
        }
        /// <summary>
        /// Uses the BodyColor3D accessors, so the property name differs from the implementation
        /// method names.
        /// </summary>
        public uint CompBodyColor3D
        {
            get { return (GetProperty_BodyColor3D()); }
            set { SetProperty_BodyColor3D(value); }
        }
        public float CompBodyOpacity3D
        {
            get { return (GetProperty_BodyOpacity3D()); }
            set { SetProperty_BodyOpacity3D(value); }
        }
        public bool ModelHasChanged
        {
            get { return (GetProperty_ModelHasChanged()); }
            set { SetProperty_ModelHasChanged(value); }
        }
        public string Texture
        {
            get { return (GetProperty_Texture()); }
            set { SetProperty_Texture(value); }
        }
        public RT_PCB.TCoordPointWrapper TextureCenter
        {
            get { return (GetProperty_TextureCenter()); }
            set { SetProperty_TextureCenter(value); }
        }
        public RT_PCB.TCoordPointWrapper TextureSize
        {
            get { return (GetProperty_TextureSize()); }
            set { SetProperty_TextureSize(value); }
        }
        public double TextureRotation
        {
            get { return (GetProperty_TextureRotation()); }
            set { SetProperty_TextureRotation(value); }
        }
        /// <summary>
        /// Returns this object as _PartDRCEnabled, so PartDRCEnabled["name"] reads and writes
        /// through the explicit indexer below.
        /// </summary>
        public _PartDRCEnabled PartDRCEnabled
        {
            get { return (this); }
        }
        bool _PartDRCEnabled.this[string aName]
        {
            get { return (GetProperty_PartDRCEnabled(aName)); }
            set { SetProperty_PartDRCEnabled(aName, value); }
        }
        /// <summary>
        /// PartDRCDisabledName and PartDRCDisabledValue both return this object under different
        /// interfaces, giving two int indexers that reach names and values separately.
        /// </summary>
        public _PartDRCDisabledName PartDRCDisabledName
        {
            get { return (this); }
        }
        string _PartDRCDisabledName.this[int aIndex]
        {
            get { return (GetProperty_PartDRCDisabledName(aIndex)); }
            set { SetProperty_PartDRCDisabledName(aIndex, value); }
        }
        public _PartDRCDisabledValue PartDRCDisabledValue
        {
            get { return (this); }
        }
        bool _PartDRCDisabledValue.this[int aIndex]
        {
            get { return (GetProperty_PartDRCDisabledValue(aIndex)); }
            set { SetProperty_PartDRCDisabledValue(aIndex, value); }
        }
        /// <summary>
        /// Read-only count reported by the implementation for the DRC-disabled entries.
        /// </summary>
        public int PartDRCDisabledCount
        {
            get { return (GetProperty_PartDRCDisabledCount()); }
        }
        /// <summary>
        /// Returns this object as _PartOpacity, so PartOpacity["name"] gets or sets a float through
        /// the explicit indexer below.
        /// </summary>
        public _PartOpacity PartOpacity
        {
            get { return (this); }
        }
        float _PartOpacity.this[string aName]
        {
            get { return (GetProperty_PartOpacity(aName)); }
            set { SetProperty_PartOpacity(aName, value); }
        }
        /// <summary>
        /// PartOpacityName and PartOpacityValue work like the DRC-disabled pair: the same object
        /// behind two int indexers.
        /// </summary>
        public _PartOpacityName PartOpacityName
        {
            get { return (this); }
        }
        string _PartOpacityName.this[int aIndex]
        {
            get { return (GetProperty_PartOpacityName(aIndex)); }
            set { SetProperty_PartOpacityName(aIndex, value); }
        }
        public _PartOpacityValue PartOpacityValue
        {
            get { return (this); }
        }
        float _PartOpacityValue.this[int aIndex]
        {
            get { return (GetProperty_PartOpacityValue(aIndex)); }
            set { SetProperty_PartOpacityValue(aIndex, value); }
        }
        /// <summary>
        /// Read-only count reported by the implementation for the opacity entries.
        /// </summary>
        public int PartOpacityCount
        {
            get { return (GetProperty_PartOpacityCount()); }
        }
        public bool OverrideColor
        {
            get { return (GetProperty_OverrideColor()); }
            set { SetProperty_OverrideColor(value); }
        }
        public bool Highlighted
        {
            get { return (GetProperty_Highlighted()); }
            set { SetProperty_Highlighted(value); }
        }
        public bool IsModifyingByUser
        {
            get { return (GetProperty_IsModifyingByUser()); }
            set { SetProperty_IsModifyingByUser(value); }
        }
        /// <summary>
        /// Read-only because no setter accessor is declared for it.
        /// </summary>
        public int LastCoordCollectionFilledSnapPointStartIndex
        {
            get { return (GetProperty_LastCoordCollectionFilledSnapPointStartIndex()); }
        }
        public bool LoadModel
        {
            get { return (GetProperty_LoadModel()); }
            set { SetProperty_LoadModel(value); }
        }
        /// <summary>
        /// Read-only, while SnapBounds and SnapBoundsDirty below can be both read and written.
        /// </summary>
        public int NumSnapPoints
        {
            get { return (GetProperty_NumSnapPoints()); }
        }
        public DX_BoundingBox.TDXBBox SnapBounds
        {
            get { return (GetProperty_SnapBounds()); }
            set { SetProperty_SnapBounds(value); }
        }
        public bool SnapBoundsDirty
        {
            get { return (GetProperty_SnapBoundsDirty()); }
            set { SetProperty_SnapBoundsDirty(value); }
        }
        /// <summary>
        /// Reads wrap the native owner as a Primitive, and writes unwrap it, with null passed
        /// through as null.
        /// </summary>
        public Primitive OwnerPrimitive
        {
            get { return (GetProperty_OwnerPrimitive()); }
            set { SetProperty_OwnerPrimitive(value); }
        }

        /// <summary>
        /// Casts the inherited implementation field on every access: a null field gives null, so
        /// the next member call throws a null reference, and a field holding another type throws
        /// InvalidCastException.
        /// </summary>
        internal ComponentBodyObj_intf.IComponentBodyImplementation Implementation
            => (ComponentBodyObj_intf.IComponentBodyImplementation)implementation;
    }
}
