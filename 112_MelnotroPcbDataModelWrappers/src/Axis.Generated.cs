/*
 * Wraps an axis described by a name, an origin point and a direction, and forwards every property
 * and method to a natively created implementation. The constructor only creates that
 * implementation; unlike Arc, it does not call InitAfterCreation. Export_ToParameters and
 * Import_FromParameters move the axis into and out of a parameter list under a prefix supplied by
 * the caller.
 */
using System;
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class Axis : BaseWrapper
    {
        public Axis()
            : base(false, false)
        {
            this.InvokeCreateImplementation();
        }

        protected Axis(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static Axis CreateDefault()
        {
            return new Axis(false, false);
        }

        private RT_PCB.TDoublePoint3D GetProperty_Direction()
        {
            return this.Implementation.GetProperty_Direction();
        }

        private string GetProperty_Name()
        {
            return this.Implementation.GetProperty_Name();
        }

        private RT_PCB.TCoordPoint3D GetProperty_Origin()
        {
            return this.Implementation.GetProperty_Origin();
        }

        private void SetProperty_Direction(RT_PCB.TDoublePoint3D aValue)
        {
            this.Implementation.SetProperty_Direction(aValue);
        }

        private void SetProperty_Name(string aValue)
        {
            this.Implementation.SetProperty_Name(aValue);
        }

        private void SetProperty_Origin(RT_PCB.TCoordPoint3D aValue)
        {
            this.Implementation.SetProperty_Origin(aValue);
        }

        /// <summary>
        /// Creates the native implementation with a zero pointer and stores it in the inherited
        /// field. It then registers this wrapper with it and returns it. The store must come first
        /// because SetManagedWrapper is called through the field.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.CreateAxisImplementation(System.IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        public void Export_ToParameters(RT_ParameterList.IParameterList aParameters, string prefix)
        {
            this.Implementation.Export_ToParameters(aParameters, prefix);
        }

        /// <summary>
        /// The bool result comes straight from the implementation. Neither the prefix nor the list
        /// is checked here, so a null list reaches the implementation as null.
        /// </summary>
        public bool Import_FromParameters(RT_ParameterList.IParameterList aParameters, string prefix)
        {
            return this.Implementation.Import_FromParameters(aParameters, prefix);
        }

        public Melnotro.Pcb.Common.RT_Geometry.TVector3D OriginVec()
        {
            return this.Implementation.OriginVec();
        }

        public string Name
        {
            get
            {
                return this.GetProperty_Name();
            }
            set
            {
                this.SetProperty_Name(value);
            }
        }

        public RT_PCB.TCoordPoint3D Origin
        {
            get
            {
                return this.GetProperty_Origin();
            }
            set
            {
                this.SetProperty_Origin(value);
            }
        }

        public RT_PCB.TDoublePoint3D Direction
        {
            get
            {
                return this.GetProperty_Direction();
            }
            set
            {
                this.SetProperty_Direction(value);
            }
        }

        /// <summary>
        /// Casts the field to the axis interface on each access; nothing is cached.
        /// </summary>
        internal AxisObj_intf.IAxisImplementation Implementation
        {
            get
            {
                return (AxisObj_intf.IAxisImplementation)this.implementation;
            }
        }
    }
}
