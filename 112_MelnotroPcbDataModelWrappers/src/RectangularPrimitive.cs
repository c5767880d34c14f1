using System.Text.Json;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Managed wrapper for a rectangular shape. Unlike the other wrappers here, its implementation
    /// comes from the managed factory.
    /// </summary>
    public class RectangularPrimitive : KeepoutPrimitive
    {
        /// <summary>Constructs a RectangularPrimitive object of the default type as defined by the derived class.</summary>
        public RectangularPrimitive() : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }
        /// <summary>Constructs a wrapper object around the DM PCB interface.</summary>
        /// <param name="aDMPrimitive">the DM PCB interface</param>
        public RectangularPrimitive(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }
        protected RectangularPrimitive(bool dummy1, bool dummy2) : base(false, false)
        {
        }
        internal new static RectangularPrimitive CreateDefault()
        {
            return new RectangularPrimitive(false, false);
        }
        /// <summary>Returns the space information stored in the DM as a RectSizeFixed of one rectangle.</summary>
        /// <remarks>Internal use:  all spatial info is stored internally as a RectSizeFixed so that it can be exchanged with PCB.OCX and the Database.</remarks>
        private int GetProperty_X1()
        {
            return Implementation.GetProperty_X1();
        }

        /// <summary>Returns the space information stored in the DM as a RectSizeFixed of one rectangle.</summary>
        /// <remarks>Internal use:  all spatial info is stored internally as a RectSizeFixed so that it can be exchanged with PCB.OCX and the Database.</remarks>
        private void SetProperty_X1(int aValue)
        {
            Implementation.SetProperty_X1(aValue);
        }

        /// <summary>Returns the space information stored in the DM as a RectSizeFixed of one rectangle.</summary>
        /// <remarks>Internal use:  all spatial info is stored internally as a RectSizeFixed so that it can be exchanged with PCB.OCX and the Database.</remarks>
        private int GetProperty_X2()
        {
            return Implementation.GetProperty_X2();
        }

        /// <summary>Returns the space information stored in the DM as a RectSizeFixed of one rectangle.</summary>
        /// <remarks>Internal use:  all spatial info is stored internally as a RectSizeFixed so that it can be exchanged with PCB.OCX and the Database.</remarks>
        private void SetProperty_X2(int aValue)
        {
            Implementation.SetProperty_X2(aValue);
        }

        /// <summary>Returns the space information stored in the DM as a RectSizeFixed of one rectangle.</summary>
        /// <remarks>Internal use:  all spatial info is stored internally as a RectSizeFixed so that it can be exchanged with PCB.OCX and the Database.</remarks>
        private int GetProperty_Y1()
        {
            return Implementation.GetProperty_Y1();
        }

        /// <summary>Returns the space information stored in the DM as a RectSizeFixed of one rectangle.</summary>
        /// <remarks>Internal use:  all spatial info is stored internally as a RectSizeFixed so that it can be exchanged with PCB.OCX and the Database.</remarks>
        private void SetProperty_Y1(int aValue)
        {
            Implementation.SetProperty_Y1(aValue);
        }

        /// <summary>Returns the space information stored in the DM as a RectSizeFixed of one rectangle.</summary>
        /// <remarks>Internal use:  all spatial info is stored internally as a RectSizeFixed so that it can be exchanged with PCB.OCX and the Database.</remarks>
        private int GetProperty_Y2()
        {
            return Implementation.GetProperty_Y2();
        }

        /// <summary>Returns the space information stored in the DM as a RectSizeFixed of one rectangle.</summary>
        /// <remarks>Internal use:  all spatial info is stored internally as a RectSizeFixed so that it can be exchanged with PCB.OCX and the Database.</remarks>
        private void SetProperty_Y2(int aValue)
        {
            Implementation.SetProperty_Y2(aValue);
        }

        /// <summary>Returns the area of this object.</summary>
        private double GetProperty_Area()
        {
            return Implementation.GetProperty_Area();
        }

        /// <summary>Returns the area of this object.</summary>
        private void SetProperty_Area(double aValue)
        {
            Implementation.SetProperty_Area(aValue);
        }

        /// <summary>Rotation.</summary>
        protected virtual double GetProperty_Rotation()
        {
            return Implementation.GetProperty_Rotation();
        }

        /// <summary>Rotation.</summary>
        protected virtual void SetProperty_Rotation(double aValue)
        {
            Implementation.SetProperty_Rotation(aValue);
        }

        /// <summary>Height.</summary>
        protected int GetProperty_RectHeight()
        {
            return Implementation.GetProperty_RectHeight();
        }

        /// <summary>Width.</summary>
        protected int GetProperty_RectWidth()
        {
            return Implementation.GetProperty_RectWidth();
        }

        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // Unlike the native wrappers, no field is assigned and SetManagedWrapper is not called
            // here; the factory receives this and returns the implementation.
            return ManagedImplementationFactory.Instance.CreateRectangularPrimitiveImplementation(this);
        }
        public void SetState_NativeRectangle(int lowX, int lowY, int highX, int highY)
        {
            Implementation.SetState_NativeRectangle(lowX, lowY, highX, highY);
        }

        /// <summary>
        /// The ref arguments are overwritten with the stored corners. Their input values are passed
        /// through to the implementation unchanged.
        /// </summary>
        public virtual void GetState_NativeRectangle(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            Implementation.GetState_NativeRectangle(ref lowX, ref lowY, ref highX, ref highY);
        }

        /// <summary>Returns the space information stored in the DM as a RectSizeFixed of one rectangle.</summary>
        /// <remarks>Internal use:  all spatial info is stored internally as a RectSizeFixed so that it can be exchanged with PCB.OCX and the Database.</remarks>
        public int X1
        {
            get
            {
                return this.GetProperty_X1();
            }
            set
            {
                this.SetProperty_X1(value);
            }
        }
        /// <summary>Returns the space information stored in the DM as a RectSizeFixed of one rectangle.</summary>
        /// <remarks>Internal use:  all spatial info is stored internally as a RectSizeFixed so that it can be exchanged with PCB.OCX and the Database.</remarks>
        public int X2
        {
            get
            {
                return this.GetProperty_X2();
            }
            set
            {
                this.SetProperty_X2(value);
            }
        }
        /// <summary>Returns the space information stored in the DM as a RectSizeFixed of one rectangle.</summary>
        /// <remarks>Internal use:  all spatial info is stored internally as a RectSizeFixed so that it can be exchanged with PCB.OCX and the Database.</remarks>
        public int Y1
        {
            get
            {
                return this.GetProperty_Y1();
            }
            set
            {
                this.SetProperty_Y1(value);
            }
        }
        /// <summary>Returns the space information stored in the DM as a RectSizeFixed of one rectangle.</summary>
        /// <remarks>Internal use:  all spatial info is stored internally as a RectSizeFixed so that it can be exchanged with PCB.OCX and the Database.</remarks>
        public int Y2
        {
            get
            {
                return this.GetProperty_Y2();
            }
            set
            {
                this.SetProperty_Y2(value);
            }
        }
        /// <summary>Rotation.</summary>
        public double Rotation
        {
            get
            {
                return this.GetProperty_Rotation();
            }
            set
            {
                this.SetProperty_Rotation(value);
            }
        }
        /// <summary>Height.</summary>
        public int RectHeight
        {
            get
            {
                return this.GetProperty_RectHeight();
            }
        }
        /// <summary>Width.</summary>
        public int RectWidth
        {
            get
            {
                return this.GetProperty_RectWidth();
            }
        }
        /// <summary>Returns the area of this object.</summary>
        public double Area
        {
            get
            {
                return this.GetProperty_Area();
            }
            // Area has a setter that forwards a raw value. Only the implementation decides how it
            // relates to X1..Y2, so do not assume a width times height check happens here.
            set
            {
                this.SetProperty_Area(value);
            }
        }

        internal new RectObj_intf.IRectangularPrimitiveImplementation Implementation
        {
            get
            {
                return (RectObj_intf.IRectangularPrimitiveImplementation)implementation;
            }
        }
    }//RectangularPrimitive
}
