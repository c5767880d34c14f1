/*
 * Forwards one set of face values (index, U, V and a rotation) and a second set (index, U and V)
 * to a natively created implementation. Each public GetState_/SetState_ method moves one value,
 * and the properties call those methods. SetState_FacePosition writes the first set and its
 * rotation in one call. The group, region and track subclasses chain to the protected constructor
 * and create their own implementation.
 */
using System;
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class T3DData : BaseWrapper
    {
        /// <summary>
        /// Creates the implementation, then initialises it with the owner's implementation; a null
        /// owner becomes null. The parameterless constructor skips this initialisation.
        /// </summary>
        public T3DData(BaseWrapper aOwner)
            : base(false, false)
        {
            this.InvokeCreateImplementation();
            this.Implementation.InitAfterCreation((aOwner == null) ? null : (aOwner.Implementation));
        }

        public T3DData()
            : base(false, false)
        {
            this.InvokeCreateImplementation();
        }

        /// <summary>
        /// Subclasses reach this constructor through base(false, false). It runs only BaseWrapper's
        /// constructor, so a derived constructor does not also create a T3DData implementation.
        /// </summary>
        protected T3DData(bool dummy1, bool dummy2)
            : base(false, false)
        {
        }

        internal static T3DData CreateDefault()
        {
            return new T3DData(false, false);
        }

        /// <summary>
        /// Stores the native implementation in the field and then registers this wrapper with it.
        /// Each subclass overrides this method with its own factory call.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            this.implementation = NativeImplementationFactory.Instance.Create3DDataImplementation(System.IntPtr.Zero);
            this.implementation.SetManagedWrapper(this);
            return this.implementation;
        }

        public int GetState_FaceIdx()
        {
            return this.Implementation.GetState_FaceIdx();
        }

        public int GetState_FaceIdx2()
        {
            return this.Implementation.GetState_FaceIdx2();
        }

        public double GetState_FaceRot()
        {
            return this.Implementation.GetState_FaceRot();
        }

        public void SetState_FaceIdx(int value)
        {
            this.Implementation.SetState_FaceIdx(value);
        }

        public void SetState_FaceIdx2(int value)
        {
            this.Implementation.SetState_FaceIdx2(value);
        }

        public void SetState_FaceRot(double value)
        {
            this.Implementation.SetState_FaceRot(value);
        }

        public int GetState_FaceU()
        {
            return this.Implementation.GetState_FaceU();
        }

        public int GetState_FaceU2()
        {
            return this.Implementation.GetState_FaceU2();
        }

        public int GetState_FaceV()
        {
            return this.Implementation.GetState_FaceV();
        }

        public int GetState_FaceV2()
        {
            return this.Implementation.GetState_FaceV2();
        }

        public void SetState_FaceU(int value)
        {
            this.Implementation.SetState_FaceU(value);
        }

        public void SetState_FaceU2(int value)
        {
            this.Implementation.SetState_FaceU2(value);
        }

        public void SetState_FaceV(int value)
        {
            this.Implementation.SetState_FaceV(value);
        }

        public void SetState_FaceV2(int value)
        {
            this.Implementation.SetState_FaceV2(value);
        }

        /// <summary>
        /// The target is unwrapped to its implementation. A null target is forwarded as null rather
        /// than rejected here.
        /// </summary>
        public virtual void CopyTo(T3DData aDataTo)
        {
            this.Implementation.CopyTo((aDataTo == null) ? null : (aDataTo.Implementation));
        }

        public F3Dutils.TMat4 GetFacedTransform()
        {
            return this.Implementation.GetFacedTransform();
        }

        /// <summary>
        /// All three components are out parameters, so the caller need not initialise them; the
        /// values come from the implementation.
        /// </summary>
        public void GetOrientationVector(out double aX, out double aY, out double aZ)
        {
            this.Implementation.GetOrientationVector(out aX, out aY, out aZ);
        }

        /// <summary>
        /// Writes the first face index, U, V and rotation through a single implementation call,
        /// where the separate setters would take four. The second set has no combined setter.
        /// </summary>
        public void SetState_FacePosition(int aFaceIdx, int aU, int aV, double aRot)
        {
            this.Implementation.SetState_FacePosition(aFaceIdx, aU, aV, aRot);
        }

        public int FaceU
        {
            get
            {
                return this.GetState_FaceU();
            }
            set
            {
                this.SetState_FaceU(value);
            }
        }

        public int FaceV
        {
            get
            {
                return this.GetState_FaceV();
            }
            set
            {
                this.SetState_FaceV(value);
            }
        }

        public double FaceRotation
        {
            get
            {
                return this.GetState_FaceRot();
            }
            set
            {
                this.SetState_FaceRot(value);
            }
        }

        public int FaceIdx
        {
            get
            {
                return this.GetState_FaceIdx();
            }
            set
            {
                this.SetState_FaceIdx(value);
            }
        }

        /// <summary>
        /// The second set has no rotation of its own; FaceRotation is the only rotation property.
        /// </summary>
        public int FaceU2
        {
            get
            {
                return this.GetState_FaceU2();
            }
            set
            {
                this.SetState_FaceU2(value);
            }
        }

        public int FaceV2
        {
            get
            {
                return this.GetState_FaceV2();
            }
            set
            {
                this.SetState_FaceV2(value);
            }
        }

        public int FaceIdx2
        {
            get
            {
                return this.GetState_FaceIdx2();
            }
            set
            {
                this.SetState_FaceIdx2(value);
            }
        }

        /// <summary>
        /// Each subclass hides this property with one of the same name and a narrower interface.
        /// Code in this class still uses this cast, so a subclass's implementation must also
        /// satisfy I3DDataImplementation for the inherited methods to work.
        /// </summary>
        internal AdditionalPrimitive3DInformation_intf.I3DDataImplementation Implementation
        {
            get
            {
                return (AdditionalPrimitive3DInformation_intf.I3DDataImplementation)this.implementation;
            }
        }
    }
}
