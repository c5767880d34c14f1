/*
 * Rectangle-kind shape parameters with a per-corner enabled flag and a per-corner style. C# has no
 * named indexed properties, so the class implements its own nested interfaces _CornerEnabled and
 * _CornerStyle, and the CornerEnabled and CornerStyle properties return this typed as those
 * interfaces. That makes p.CornerEnabled[corner] and p.CornerStyle[corner] call the explicit
 * indexers, which go through protected GetState_ and SetState_ methods to the implementation.
 */
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Provides access to parameters specific to CustomShape Rect kind shape.
    /// </summary>
    public class CustomShapeRectParameters : CustomShapeBaseParameters, CustomShapeRectParameters._CornerEnabled, CustomShapeRectParameters._CornerStyle
    {
        /// <summary>
        ///  Create the associated implementation and call InitAfterCreation.
        /// </summary>
        public CustomShapeRectParameters() : base(false, false)
        {
            InvokeCreateImplementation();
            // Creation must come before InitAfterCreation, since Implementation casts the field
            // that creation fills.
            Implementation.InitAfterCreation();
        }

        /// <summary>
        ///  @internal
        /// </summary>
        protected CustomShapeRectParameters(bool dummy1, bool dummy2) : base(false, false) { }

        /// <summary>
        ///  Create a default instance (without creating / initializing the associated implementation).
        /// </summary>
        internal static CustomShapeRectParameters CreateDefault()
        {
            return new CustomShapeRectParameters(false, false);
        }


        #region PCBDataModel interface ICustomShapeRectParameters Implementation

        /// <summary>
        /// Protected, not private, so derived wrappers can reach the per-corner state without going
        /// through the interface indexers.
        /// </summary>
        protected bool GetState_CornerEnabled(TRectCorner aCorner)
        {
            return Implementation.GetState_CornerEnabled(aCorner);
        }


        protected void SetState_CornerEnabled(TRectCorner aCorner, bool avalue)
        {
            Implementation.SetState_CornerEnabled(aCorner, avalue);
        }


        protected TRectCornerStyle GetState_CornerStyle(TRectCorner aCorner)
        {
            return Implementation.GetState_CornerStyle(aCorner);
        }


        protected void SetState_CornerStyle(TRectCorner aCorner, TRectCornerStyle aValue)
        {
            Implementation.SetState_CornerStyle(aCorner, aValue);
        }
        #endregion

        #region Overridden functions
        /// <summary>
        /// Create the interface implementation (Invoked by the interface wrapper's constructor)
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation() // Invoked by the interface wrapper's constructor
        {
            implementation = NativeImplementationFactory.Instance.CreateCustomShapeRectParametersImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        #endregion

        /// <summary>
        /// Is CornerHasTheSameValue
        /// </summary>
        public bool IsCornerHasTheSameValue(out bool aValue)
        {
            // The bool result and the out value are both produced by the implementation; the
            // wrapper only forwards them.
            return Implementation.IsCornerHasTheSameValue(out aValue);
        }


        /// <summary>
        /// Is AllSameStyle
        /// </summary>
        public bool IsAllSameStyle(out TRectCornerStyle aValue)
        {
            // Same pattern as IsCornerHasTheSameValue, with the shared style returned through
            // aValue.
            return Implementation.IsAllSameStyle(out aValue);
        }

        #region Exported properties
        /// <summary>
        /// Per corner enabled.
        /// </summary>
        public interface _CornerEnabled
        {
            /// <summary>
            /// The indexer is keyed by TRectCorner, so each corner is read and written on its own.
            /// </summary>
            bool this[TRectCorner aCorner]
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Per corner style.
        /// </summary>
        public interface _CornerStyle
        {
            TRectCornerStyle this[TRectCorner aCorner]
            {
                get;
                set;
            }
        }


        /// <summary>
        /// CornerEnabled
        /// </summary>
        public _CornerEnabled CornerEnabled
        {
            // Returns this object itself, not a copy, so writes through the indexer change this
            // instance's implementation state.
            get { return this; }
        }

        /// <summary>
        /// Explicit interface implementation: the indexer is reachable only through a
        /// _CornerEnabled reference, such as the CornerEnabled property, and not as p[corner].
        /// </summary>
        bool _CornerEnabled.this[TRectCorner aCorner]
        {
            get
            {
                return GetState_CornerEnabled(aCorner);
            }
            set
            {
                SetState_CornerEnabled(aCorner, value);
            }
        }


        /// <summary>
        /// CornerStyle
        /// </summary>
        public _CornerStyle CornerStyle
        {
            get { return this; }
        }

        /// <summary>
        /// Same explicit pattern as the enabled indexer, keyed by TRectCorner and returning the
        /// corner's style.
        /// </summary>
        TRectCornerStyle _CornerStyle.this[TRectCorner aCorner]
        {
            get
            {
                return GetState_CornerStyle(aCorner);
            }
            set
            {
                SetState_CornerStyle(aCorner, value);
            }
        }
        #endregion

        internal new CustomShapeRectParameters_intf.ICustomShapeRectParametersImplementation Implementation
        {
            get
            {
                // The cast fails with InvalidCastException if the shared field holds another
                // implementation type.
                return (CustomShapeRectParameters_intf.ICustomShapeRectParametersImplementation)implementation;
            }
        }
    }
}
