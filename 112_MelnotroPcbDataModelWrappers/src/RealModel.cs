/*
 * Exposes a native real-model object to managed code; a Model refers to one through its RealModel
 * property. Every member forwards to an IRealModelImplementation stored in the inherited
 * implementation field, which the factory creates when the public constructor runs and
 * InitAfterCreation then initialises. ID, checksum, file name, rotations and Dz can be set one at
 * a time through properties or together through SetState. The mesh, bounds, shape and raw-data
 * accessors only read from the native side. Reference counting is forwarded to the native object,
 * and the wrapper keeps no count of its own.
 */
using Model_intf;
using PCBDataModel.Interfaces.Model;
using ViewWrapperLib_TLB;
using System;
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using RT_ParameterList;
using RT_PCB;
using DX_BoundingBox;
using D3DX9;
using F3Dutils;
using RT_PCB3DInterface;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Derives directly from PCBDataModelWrapper, not from Model, so no Model member is available
    /// on it.
    /// </summary>
    public class RealModel : PCBDataModelWrapper
    {
        public RealModel() : base(false, false)
        {
            // Must run before InitAfterCreation, because Implementation only casts the field that
            // CreateImplementation fills.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Creates no native object; the flags are not read and serve only to separate this
        /// constructor from the public one.
        /// </summary>
        protected RealModel(bool dummy1, bool dummy2) : base(false, false) {}
        internal static RealModel CreateDefault()
        {
            // The returned wrapper has no native object created by this class.
            return new RealModel(false, false);
        }

        private IPCBDM_RealModel GetProperty_DMRealModel()
        {
            return Implementation.GetProperty_DMRealModel();
        }

        private void SetProperty_DMRealModel(IPCBDM_RealModel aValue)
        {
            Implementation.SetProperty_DMRealModel(aValue);
        }

        private uint GetProperty_CheckSumWithoutHeader()
        {
            // Read-only and separate from CheckSum; each comes from its own native getter.
            return Implementation.GetProperty_CheckSumWithoutHeader();
        }

        private long GetProperty_DataSize()
        {
            return Implementation.GetProperty_DataSize();
        }

        private string GetProperty_Hash()
        {
            return Implementation.GetProperty_Hash();
        }

        private uint GetProperty_CheckSum()
        {
            return Implementation.GetProperty_CheckSum();
        }

        private void SetProperty_CheckSum(uint aValue)
        {
            // CheckSum can be written directly; this wrapper stores nothing and recomputes
            // nothing.
            Implementation.SetProperty_CheckSum(aValue);
        }

        private string GetProperty_Filename()
        {
            return Implementation.GetProperty_Filename();
        }

        private void SetProperty_Filename(string aValue)
        {
            Implementation.SetProperty_Filename(aValue);
        }

        private Guid GetProperty_ID()
        {
            return Implementation.GetProperty_ID();
        }

        private void SetProperty_ID(Guid aValue)
        {
            Implementation.SetProperty_ID(aValue);
        }

        private double GetProperty_RotX()
        {
            return Implementation.GetProperty_RotX();
        }

        private void SetProperty_RotX(double aValue)
        {
            Implementation.SetProperty_RotX(aValue);
        }

        private double GetProperty_RotY()
        {
            return Implementation.GetProperty_RotY();
        }

        private void SetProperty_RotY(double aValue)
        {
            Implementation.SetProperty_RotY(aValue);
        }

        private double GetProperty_RotZ()
        {
            return Implementation.GetProperty_RotZ();
        }

        private void SetProperty_RotZ(double aValue)
        {
            Implementation.SetProperty_RotZ(aValue);
        }

        private int GetProperty_Dz()
        {
            return Implementation.GetProperty_Dz();
        }

        private void SetProperty_Dz(int aValue)
        {
            Implementation.SetProperty_Dz(aValue);
        }

        private bool GetProperty_HasModelData()
        {
            return Implementation.GetProperty_HasModelData();
        }

        private Object GetShapeCollection()
        {
            // Private like the GetProperty_ methods and used the same way: ShapeCollection exposes
            // it read-only.
            return Implementation.GetShapeCollection();
        }

        private bool GetProperty_ReportMeshingFail()
        {
            return Implementation.GetProperty_ReportMeshingFail();
        }

        private void SetProperty_ReportMeshingFail(bool aValue)
        {
            Implementation.SetProperty_ReportMeshingFail(aValue);
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Asks the factory for a native real-model object with IntPtr.Zero, keeps it in the
            // inherited field and registers this wrapper on it before returning it.
            implementation = NativeImplementationFactory.Instance.CreateRealModelImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public void Export_ToParameters_General(IParameterList aParameters)
        {
            // The _General export and import pair forward the parameter list unchanged; which
            // entries are written or read is decided by the native side.
            Implementation.Export_ToParameters_General(aParameters);
        }

        public void Import_FromParameters_General(IParameterList aParameters)
        {
            Implementation.Import_FromParameters_General(aParameters);
        }

        public void IncRefCount()
        {
            // IncRefCount, RefCount and DecRefCount go straight to the native object; this wrapper
            // releases nothing whatever the count becomes.
            Implementation.IncRefCount();
        }

        public int RefCount()
        {
            return Implementation.RefCount();
        }

        public void DecRefCount()
        {
            Implementation.DecRefCount();
        }

        public TDXBBox GetBounds() 
		{
			return Implementation.GetBounds();
		}

		/// <summary>
		/// Both mesh accessors return Object, so callers cast the result to the mesh type they
		/// expect.
		/// </summary>
		public Object GetMesh_Blocking()
        {
            return Implementation.GetMesh_Blocking();
        }

        public Object GetMesh_NonBlocking()
        {
            return Implementation.GetMesh_NonBlocking();
        }

        public bool HasShapeCollection()
        {
            return Implementation.HasShapeCollection();
        }

        public bool IsIdentity()
        {
            return Implementation.IsIdentity();
        }

        public void AddTo(IOccWrapper viewWrapper, Object iTransformation, string name)
        {
            Implementation.AddTo(viewWrapper, iTransformation, name);
        }

        /// <summary>
        /// useOverrideColor defaults to false and color to 0, so callers that omit them send false
        /// and 0. color is forwarded even when useOverrideColor is false.
        /// </summary>
        public void AddToAssembly(IOccWrapper viewWrapper, int assemblyIndex, Object iTransformation, string name, bool useOverrideColor = false, uint color = 0)
        {
            Implementation.AddToAssembly(viewWrapper, assemblyIndex, iTransformation, name, useOverrideColor, color);
        }

        public IntPtr GetMechanicalShape()
        {
            // Shape and mesh pointers are returned as raw IntPtr values with no ownership handling
            // in this class.
            return Implementation.GetMechanicalShape();
        }

        public IntPtr GetMechanicalShapeMesh()
        {
            return Implementation.GetMechanicalShapeMesh();
        }
      
        public void GetTransform_ModelToComponent(out TD3DXMatrix m)
        {
            // The overloads differ only in the out matrix type, so the compiler picks one by the
            // caller's variable type.
            Implementation.GetTransform_ModelToComponent(out m);
        }

        public void GetTransform_ModelToComponent(out TMatD4 m)
        {
            Implementation.GetTransform_ModelToComponent(out m);
        }

        public string RawModelData_TempFile()
        {
            // RawModelData_TempFile and DoRawModelData_TempFile call two separate native methods,
            // which this wrapper does not relate.
            return Implementation.RawModelData_TempFile();
        }

        public string DoRawModelData_TempFile()
        {
            return Implementation.DoRawModelData_TempFile();
        }

        public string GetRawModelData_String()
        {
            return Implementation.GetRawModelData_String();
        }

        public string RawModelData_String()
        {
            return Implementation.RawModelData_String();
        }

        public string GetMD5Hash()
        {
            return Implementation.GetMD5Hash();
        }

        public string GetProperty_MD5Hash()
        {
            // Unlike the other GetProperty_ methods, this one is public and has no matching
            // property; it and GetMD5Hash each call their own native method.
            return Implementation.GetProperty_MD5Hash();
        }

        public void SetState(Guid aID, Int64 aDataSize, UInt32 aChecksum, double aRotX, double aRotY, double aRotZ, int aDz, string aFilename)
        {
            // Arguments go to the native side in this order with no checks. DataSize has no
            // property setter in this class, so this is the only member here that passes a data
            // size.
            Implementation.SetState(aID, aDataSize, aChecksum, aRotX, aRotY, aRotZ, aDz, aFilename);
        }

        public IPCBDM_RealModel DMRealModel
        {
            get
            {
                return GetProperty_DMRealModel();
            }
            set
            {
                SetProperty_DMRealModel(value);
            }
        }

        public uint CheckSum
        {
            get
            {
                return GetProperty_CheckSum();
            }
            set
            {
                SetProperty_CheckSum(value);
            }
        }

        public uint CheckSumWithoutHeader
        {
            get
            {
                return GetProperty_CheckSumWithoutHeader();
            }
        }

        /// <summary>
        /// Read-only; see SetState for the only way this class sends a data size.
        /// </summary>
        public long DataSize
        {
            get
            {
                return GetProperty_DataSize();
            }
        }

        public string Filename
        {
            get
            {
                return GetProperty_Filename();
            }
            set
            {
                SetProperty_Filename(value);
            }
        }

        public Guid ID
        {
            get
            {
                return GetProperty_ID();
            }
            set
            {
                SetProperty_ID(value);
            }
        }

        public string Hash
        {
            get
            {
                return GetProperty_Hash();
            }
        }

        public double RotX
        {
            get
            {
                return GetProperty_RotX();
            }
            set
            {
                SetProperty_RotX(value);
            }
        }

        public double RotY
        {
            get
            {
                return GetProperty_RotY();
            }
            set
            {
                SetProperty_RotY(value);
            }
        }

        public double RotZ
        {
            get
            {
                return GetProperty_RotZ();
            }
            set
            {
                SetProperty_RotZ(value);
            }
        }

        public int Dz
        {
            get
            {
                return GetProperty_Dz();
            }
            set
            {
                SetProperty_Dz(value);
            }
        }

        /// <summary>
        /// HasModelData can only be read; it reports the native object's value.
        /// </summary>
        public bool HasModelData
        {
            get
            {
                return GetProperty_HasModelData();
            }
        }

        /// <summary>
        /// Typed Object and read-only, backed by the private GetShapeCollection.
        /// </summary>
        public Object ShapeCollection
        {
            get
            {
                return GetShapeCollection();
            }
        }

        /// <summary>
        /// The flag is stored by the native object; this wrapper only forwards reads and writes.
        /// </summary>
        public bool ReportMeshingFail
        {
            get
            {
                return GetProperty_ReportMeshingFail();
            }
            set
            {
                SetProperty_ReportMeshingFail(value);
            }
        }


        /// <summary>
        /// Not virtual, so code in RealModel always sees the field as IRealModelImplementation; an
        /// InvalidCastException results if it holds another type.
        /// </summary>
        internal IRealModelImplementation Implementation
        {
            get
            {
                return (IRealModelImplementation)implementation;
            }
        }
    }
}
