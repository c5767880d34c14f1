/*
 * Wraps a dielectric layer: every public property forwards through a private getter or setter to
 * the native dielectric implementation, which holds the value, so the wrapper stores none of these
 * values itself. The public constructor creates that implementation through the factory, links it
 * back to this wrapper and then initializes it; the protected constructor and CreateDefault skip
 * both steps.
 */
#nullable disable
namespace Melnotro.Pcb.DataModel.Wrappers
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::RT_PCB;
    using Melnotro.Edp.Classes;
    using PCBDataModel.Interfaces;
    using PCBDataModel.Interfaces.LayerObj;

    public class DielectricLayer : PhysicalLayer
    {
        public DielectricLayer() : base(false, false)
        {
            // Creation must precede InitAfterCreation, which is called on the implementation it
            // sets up; the chained PhysicalLayer protected constructor creates nothing, so
            // creation happens once.
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        protected DielectricLayer(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        /// <summary>
        /// Returns an instance with neither creation nor InitAfterCreation run.
        /// </summary>
        internal static new DielectricLayer CreateDefault()
        {
            return new DielectricLayer(false, false);
        }

        private IPCBDM_DielectricLayer GetDMDielectricLayer()
        {
            return Implementation.GetDMDielectricLayer();
        }

        private int GetHeight()
        {
            return Implementation.GetHeight();
        }

        private string GetMaterial()
        {
            return Implementation.GetMaterial();
        }

        private TDielectricType GetDielectricType()
        {
            return Implementation.GetDielectricType();
        }

        private double GetDielectricConstant()
        {
            return Implementation.GetDielectricConstant();
        }

        private double GetDielectricLossTangent()
        {
            return Implementation.GetDielectricLossTangent();
        }

        private void SetHeight(int aValue)
        {
            Implementation.SetHeight(aValue);
        }

        private void SetMaterial(string aValue)
        {
            Implementation.SetMaterial(aValue);
        }

        private void SetDielectricType(TDielectricType aValue)
        {
            Implementation.SetDielectricType(aValue);
        }

        private void SetDielectricConstant(double aValue)
        {
            Implementation.SetDielectricConstant(aValue);
        }

        private void SetDielectricLossTangent(double aValue)
        {
            Implementation.SetDielectricLossTangent(aValue);
        }

        private void SetState_IsStiffener(bool aValue)
        {
            Implementation.SetState_IsStiffener(aValue);
        }

        private bool GetState_IsStiffener()
        {
            return Implementation.GetState_IsStiffener();
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateDielectricLayerImplementation(IntPtr.Zero);
            // Assigns the shared implementation field, which every Implementation cast in the
            // hierarchy reads, and links it back to this wrapper.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public IPCBDM_DielectricLayer DMDielectricLayer
        {
            get
            {
                return GetDMDielectricLayer();
            }
        }

        /// <summary>
        /// Integer height, read and written through the implementation's Height accessors; no range
        /// check is done here, so any int is passed on.
        /// </summary>
        public int DielectricHeight
        { 
            get
            {
                return GetHeight();
            }
            set
            {
                SetHeight(value);
            }
        }

        /// <summary>
        /// Material text goes to the implementation unchanged; a null value is passed on as well.
        /// </summary>
        public string DielectricMaterial
        {
            get
            {
                return GetMaterial();
            }
            set
            {
                SetMaterial(value);
            }
        }

        /// <summary>
        /// The TDielectricType value is forwarded as is in both directions.
        /// </summary>
        public TDielectricType DielectricType
        {
            get
            {
                return GetDielectricType();
            }
            set
            {
                SetDielectricType(value);
            }
        }

        /// <summary>
        /// Dielectric constant and, below, loss tangent are doubles forwarded without any
        /// validation in this wrapper.
        /// </summary>
        public double DielectricConstant
        {
            get
            {
                return GetDielectricConstant();
            }
            set
            {
                SetDielectricConstant(value);
            }
        }

        public double DielectricLossTangent
        {
            get
            {
                return GetDielectricLossTangent();
            }
            set
            {
                SetDielectricLossTangent(value);
            }
        }

        public bool IsStiffener
        { 
            get
            {
                return GetState_IsStiffener();
            }
            set
            {
                SetState_IsStiffener(value);
            }
        }

        internal new LayerObj_intf.IDielectricLayerImplementation Implementation
        {
            get
            {
                // Narrows the shared implementation field to the dielectric interface; the cast
                // throws if it holds another type, and since SolderMaskLayer derives from this
                // class, its implementation must satisfy this cast too for the inherited
                // properties to work.
                return (LayerObj_intf.IDielectricLayerImplementation)implementation;
            }
        }
    }
}
