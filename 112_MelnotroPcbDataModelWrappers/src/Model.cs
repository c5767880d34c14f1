/*
 * Exposes a native 3D model object to managed code. Every property and method forwards to an
 * IModelImplementation held in the inherited implementation field, so this class keeps no model
 * state of its own. A public constructor first has CreateImplementation obtain a native object
 * from NativeImplementationFactory and register this wrapper on it, then runs InitAfterCreation.
 * The protected two-flag constructor skips both steps and is used by CreateDefault and by derived
 * classes. RealModel and Model values cross the boundary by passing a wrapper's implementation
 * down and turning returned implementations back into wrappers with GetManagedWrapper.
 */
using Model_intf;
using PCBDataModel.Interfaces.Model;
using ViewWrapperLib_TLB;
using System;
using System.Runtime.InteropServices;
using System.Runtime;
using BaseImplementation_intf;
using RT_ParameterList;
using RT_PCB;
using RT_PCB3DInterface;
using DX_BoundingBox;
using D3DX9;
using F3Dutils;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Root of the ModelGeneric, ModelCylinder, ModelExtruded and ModelSphere wrappers. Each of
    /// them chains to the protected constructor below, so only the public constructor of the class
    /// actually instantiated creates and initialises a native object.
    /// </summary>
    public class Model : PCBDataModelWrapper
        {
            public Model() : base(false, false)
            {
                // This must run before the next line. Implementation only casts the implementation
                // field, which CreateImplementation fills, so InitAfterCreation would otherwise be
                // called on whatever the field held before.
                InvokeCreateImplementation();
                Implementation.InitAfterCreation();
            }

        /// <summary>
        /// Creates no native object and runs no initialisation. The two flags are not read; they
        /// only give this constructor a signature distinct from the public one, so ModelGeneric can
        /// chain here without creating a second native object.
        /// </summary>
        protected Model(bool dummy1, bool dummy2) : base(false, false) {}
        internal static Model CreateDefault()
        {
            // Nothing in this class assigns implementation on this path. Any member that goes
            // through Implementation therefore needs the field to be set before it is used.
            return new Model(false, false);
        }

        private RealModel GetProperty_RealModel()
        {
            // The native getter returns an implementation object, not a wrapper. GetManagedWrapper
            // turns it into the RealModel wrapper that callers see.
            return GetManagedWrapper<RealModel>(Implementation.GetProperty_RealModel());
        }

        private void SetProperty_RealModel(RealModel aValue)
        {
            // Hands the native side the wrapper's implementation rather than the wrapper itself. A
            // null RealModel becomes a null argument through the ?. operator instead of throwing
            // here.
            Implementation.SetProperty_RealModel(aValue?.Implementation);
        }

        private bool GetProperty_Embed()
        {
            return Implementation.GetProperty_Embed();
        }

        private void SetProperty_Embed(bool aValue)
        {
            Implementation.SetProperty_Embed(aValue);
        }

        private T3DModelType GetProperty_ModelType()
        {
            return Implementation.GetProperty_ModelType();
        }

        private void SetProperty_ModelType(T3DModelType aValue)
        {
            Implementation.SetProperty_ModelType(aValue);
        }

        private IPCBDM_Model GetProperty_DMModel()
        {
            // IPCBDM_Model is passed in and out as-is, with no conversion between wrapper and
            // implementation as RealModel needs.
            return Implementation.GetProperty_DMModel();
        }

        private void SetProperty_DMModel(IPCBDM_Model aValue)
        {
            Implementation.SetProperty_DMModel(aValue);
        }

        private TCoordPointWrapper GetProperty_Origin()
        {
            return Implementation.GetProperty_Origin();
        }

        private void SetProperty_Origin(TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Origin(aValue);
        }

        private bool GetProperty_HasSeenShapeCollection()
        {
            return Implementation.GetProperty_HasSeenShapeCollection();
        }

        private void SetProperty_HasSeenShapeCollection(bool aValue)
        {
            Implementation.SetProperty_HasSeenShapeCollection(aValue);
        }

        private double GetProperty_Rotation()
        {
            return Implementation.GetProperty_Rotation();
        }

        private void SetProperty_Rotation(double aValue)
        {
            Implementation.SetProperty_Rotation(aValue);
        }

        private TModelSource GetProperty_ModelSource()
        {
            return Implementation.GetProperty_ModelSource();
        }

        private void SetProperty_ModelSource(TModelSource aValue)
        {
            Implementation.SetProperty_ModelSource(aValue);
        }

        private string GetProperty_VaultGUID()
        {
            return Implementation.GetProperty_VaultGUID();
        }

        private void SetProperty_VaultGUID(string aValue)
        {
            Implementation.SetProperty_VaultGUID(aValue);
        }

        private string GetProperty_ItemGUID()
        {
            return Implementation.GetProperty_ItemGUID();
        }

        private void SetProperty_ItemGUID(string aValue)
        {
            Implementation.SetProperty_ItemGUID(aValue);
        }

        private string GetProperty_ItemRevisionGUID()
        {
            return Implementation.GetProperty_ItemRevisionGUID();
        }

        private void SetProperty_ItemRevisionGUID(string aValue)
        {
            Implementation.SetProperty_ItemRevisionGUID(aValue);
        }

        private string GetProperty_Hash()
        {
            // Hash has only this getter, so the public Hash property below is read-only. The same
            // holds for DataSize.
            return Implementation.GetProperty_Hash();
        }

        private string GetProperty_Name()
        {
            return Implementation.GetProperty_Name();
        }

        private void SetProperty_Name(string aValue)
        {
            Implementation.SetProperty_Name(aValue);
        }

        private long GetProperty_DataSize()
        {
            return Implementation.GetProperty_DataSize();
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Asks the factory for a native model object, passing IntPtr.Zero. It stores the
            // object in the inherited field and registers this wrapper on it through
            // SetManagedWrapper before returning it. Each derived class overrides this to request
            // its own native type.
            implementation = NativeImplementationFactory.Instance.CreateModelImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public uint GetChecksum()
        {
            // GetChecksum and Checksum further down call two separate native methods. This wrapper
            // does not relate their results.
            return Implementation.GetChecksum();
        }

        public bool HasShapeCollection()
        {
            return Implementation.HasShapeCollection();
        }

        public string GetFileName() 
        { 
            return Implementation.GetFileName();
        }

        public bool IsEmpty()
        {
            return Implementation.IsEmpty();
        }

        public bool IsStale()
        {
            return Implementation.IsStale();
        }

        public bool ForceCheck_IsStale()
        {
            return Implementation.ForceCheck_IsStale();
        }

        public void GetState(out double rotX, out double rotY, out double rotZ, out int dz)
        {
        // All four out values come from one native call. They are handed back as reported, with no
        // checks in this wrapper.
        Implementation.GetState(out rotX, out rotY, out rotZ, out dz);
        }

        public void SetState(double rotX, double rotY, double rotZ, int dz)
        {
        // Rotations and dz are sent together in one call, unvalidated.
        Implementation.SetState(rotX, rotY, rotZ, dz);
        }

        public void Initialise()
        {
        Implementation.Initialise();
        }

        public Guid ID()
        {
            return Implementation.ID();
        }

        public uint Checksum()
        {
            return Implementation.Checksum();
        }

        public void Export_ToParameters(IParameterList aParameters)
        {
            // The parameter list is filled by the native side. Import_FromParameters below reads
            // from one in the same way.
            Implementation.Export_ToParameters(aParameters);
        }

        public void Import_FromParameters(IParameterList aParameters)
        {
            Implementation.Import_FromParameters(aParameters);
        }

        public void WriteToStream(IntPtr stream)
        {
            // The raw stream pointer goes to native code unchanged. This wrapper neither checks
            // nor releases it.
            Implementation.WriteToStream(stream);
        }

        public string RawModelData_TempFile()
        {
            return Implementation.RawModelData_TempFile();
        }

        public void AddTo(IOccWrapper viewWrapper, Object iTransformation, string name)
        {
            // iTransformation is typed Object and forwarded without any check or conversion in
            // this wrapper.
            Implementation.AddTo(viewWrapper, iTransformation, name);
        }

        public void AddToAssembly(IOccWrapper viewWrapper, int assemblyIndex, Object iTransformation, string name)
        {
            Implementation.AddToAssembly(viewWrapper, assemblyIndex, iTransformation, name);
        }

        public void AddToAssembly2(IOccWrapper viewWrapper, int assemblyIndex, Object iTransformation, string name, uint color)
        {
            // Same call as AddToAssembly, with an extra color value passed through as given.
            Implementation.AddToAssembly2(viewWrapper, assemblyIndex, iTransformation, name, color);
        }

        public void ExportToStep(string fileName)
        {
            Implementation.ExportToStep(fileName);
        }

        public string GetRawModelData_String()
        {
            return Implementation.GetRawModelData_String();
        }

        public void SetRawModelData_String(string dataString)
        {
            Implementation.SetRawModelData_String(dataString);
        }

        public string GetMD5Hash()
        {
            return Implementation.GetMD5Hash();
        }

        public void SetFileName(string fileName)
        {
            Implementation.SetFileName(fileName);
        }

        public string GetDataHash(string aHashType)
        {
            return Implementation.GetDataHash(aHashType);
        }

        /// <summary>
        /// Bounds come back as a TDXBBox value straight from the native side.
        /// </summary>
        public TDXBBox GetIdentityBounds()
        {
            return Implementation.GetIdentityBounds();
        }

        public void TransformMesh_ModelToComponent(Object aShapeCollection)
        {
            // aShapeCollection is typed Object and passed to the native transform unchanged.
            Implementation.TransformMesh_ModelToComponent(aShapeCollection);
        }

        public Object CopyIdentityMesh_Blocking()
        {
            // The mesh accessors from here on return Object, so callers cast the result to the
            // mesh type they expect.
            return Implementation.CopyIdentityMesh_Blocking();
        }

        public Object GetIdentityMesh_NonBlocking()
        {
            return Implementation.GetIdentityMesh_NonBlocking();
        }

        public Object GetIdentityMesh_Blocking()
        {
            return Implementation.GetIdentityMesh_Blocking();
        }

        public Object CopyMesh_Blocking()
        {
            return Implementation.CopyMesh_Blocking();
        }

        public Object CopyMesh_NonBlocking()
        {
            return Implementation.CopyMesh_NonBlocking();
        }

        public Object GetMesh_NonBlocking()
        {
            return Implementation.GetMesh_NonBlocking();
        }

        public void GetTransform_ModelToComponent(out TD3DXMatrix m)
        {
            // The two overloads differ only in the out matrix type, so the compiler chooses one by
            // the type of the caller's variable.
            Implementation.GetTransform_ModelToComponent(out m);
        }

        public void GetTransform_ModelToComponent(out TMatD4 m)
        {
            Implementation.GetTransform_ModelToComponent(out m);
        }

        public Model ReplicateToGeneric()
        {
            // The native result is turned into a wrapper through GetManagedWrapper, and the return
            // type is Model.
            return GetManagedWrapper<Model>(Implementation.ReplicateToGeneric());
        }

        public IntPtr GetMechanicalShape() 
		{
            // Both shape accessors return raw IntPtr values with no ownership handling in this
            // class.
            return Implementation.GetMechanicalShape();
        }

        public IntPtr GetMechanicalShapeMesh() 
		{
			return Implementation.GetMechanicalShapeMesh();
        }
		
		public string FileName 
		{
            // FileName is read-only; writing goes through SetFileName.
            get { return GetFileName(); }
        }

        public IPCBDM_Model DMModel
        {
            get
            {
                return GetProperty_DMModel();
            }
            set
            {
                SetProperty_DMModel(value);
            }
        }

        public bool HasSeenShapeCollection
        {
            get
            {
                return GetProperty_HasSeenShapeCollection();
            }
            set
            {
                SetProperty_HasSeenShapeCollection(value);
            }
        }

        public TCoordPointWrapper Origin
        {
            get
            {
                return GetProperty_Origin();
            }
            set
            {
                SetProperty_Origin(value);
            }
        }

        public double Rotation
        {
            get
            {
                return GetProperty_Rotation();
            }
            set
            {
                SetProperty_Rotation(value);
            }
        }

        public string Name
        {
            get
            {
                return GetProperty_Name();
            }
            set
            {
                SetProperty_Name(value);
            }
        }

        public long DataSize
        {
            get
            {
                return GetProperty_DataSize();
            }
        }

        public bool Embed
        {
            get
            {
                return GetProperty_Embed();
            }
            set
            {
                SetProperty_Embed(value);
            }
        }

        public TModelSource ModelSource
        {
            get
            {
                return GetProperty_ModelSource();
            }
            set
            {
                SetProperty_ModelSource(value);
            }
        }

        public T3DModelType ModelType
        {
            get
            {
                return GetProperty_ModelType();
            }
            set
            {
                SetProperty_ModelType(value);
            }
        }

        public RealModel RealModel
        {
            // Reading this property goes through GetManagedWrapper each time, and writing it sends
            // the given wrapper's implementation or null.
            get
            {
                return GetProperty_RealModel();
            }
            set
            {
                SetProperty_RealModel(value);
            }
        }

        public string VaultGUID
        {
            get
            {
                return GetProperty_VaultGUID();
            }
            set
            {
                SetProperty_VaultGUID(value);
            }
        }

        public string ItemGUID
        {
            get
            {
                return GetProperty_ItemGUID();
            }
            set
            {
                SetProperty_ItemGUID(value);
            }
        }

        public string ItemRevisionGUID
        {
            get
            {
                return GetProperty_ItemRevisionGUID();
            }
            set
            {
                SetProperty_ItemRevisionGUID(value);
            }
        }

        public string Hash
        {
            get
            {
                return GetProperty_Hash();
            }
        }

        /// <summary>
        /// This property is not virtual, so code in Model always casts the field to
        /// IModelImplementation. Each derived class declares its own Implementation that hides this
        /// one with a narrower cast. An InvalidCastException results if the field holds an object
        /// that does not implement the interface.
        /// </summary>
        internal IModelImplementation Implementation
        {
            get
            {
                return (IModelImplementation)implementation;
            }
        }
    }
}
