/*
 * Managed wrapper classes that each pair with a native implementation object and forward every
 * property read, property write and method call to it, adding no logic of their own. Each public
 * constructor runs InvokeCreateImplementation. Its CreateImplementation override asks
 * NativeImplementationFactory.Instance for the matching native object, stores it in the shared
 * implementation field and calls SetManagedWrapper on it with the wrapper. Constructors that take
 * an owner then pass that owner's implementation to InitAfterCreation. Each typed Implementation
 * property recasts that one field. Indexed collections return the wrapper itself through a nested
 * interface with an explicitly implemented indexer, so Points[i] ends in a GetProperty call that
 * carries the index.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Positioner variant with a set of named coordinate points, string width and height, a radius,
    /// an indexed Points collection and five Position* actions, all held by a native
    /// ILeaderPositionerImplementation. It implements its own _Points interface so the Points
    /// property can hand back this instance as the indexable view.
    /// </summary>
    public class LeaderPositioner : Positioner, LeaderPositioner._Points
    {
        public
        LeaderPositioner(Dimension aDimension) : base(false, false)
        {
            // The native object must exist before InitAfterCreation runs, because Implementation
            // only recasts the field that CreateImplementation fills; without this call the next
            // line would act on whatever the field held before.
            InvokeCreateImplementation();
            // A null aDimension is not rejected here: the ?. operator turns it into a null
            // argument for the native InitAfterCreation.
            Implementation.InitAfterCreation(aDimension?.Implementation);
        }

        /// <summary>
        /// Creates the native object but skips InitAfterCreation, so this wrapper attaches no
        /// dimension to it.
        /// </summary>
        public
        LeaderPositioner() : base(false, false)
        {
            InvokeCreateImplementation();
        }

        /// <summary>
        /// Runs no InvokeCreateImplementation of its own; the two bool arguments are not read in
        /// this body and only pick this overload over the public ones.
        /// </summary>
        protected
        LeaderPositioner(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static
        LeaderPositioner
        CreateDefault()
        {
            // Goes through the protected constructor, so none of this class's code creates or
            // initializes a native object for the returned instance.
            return new LeaderPositioner(false, false);
        }

        protected
        override
        BaseImplementation_intf.IBaseImplementation
        CreateImplementation()
        {
            // IntPtr.Zero is passed as the factory's pointer argument. The cast to
            // ILeaderPositionerImplementation throws InvalidCastException here, at creation, if
            // the factory returns another type, rather than later in some property call.
            implementation = (Dimenobj_intf.ILeaderPositionerImplementation)NativeImplementationFactory.Instance.CreateLeaderPositionerImplementation(System.IntPtr.Zero);
            // Gives the native object a reference back to this wrapper before the object is
            // returned to InvokeCreateImplementation.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_ArrowHead()
        {
            // Each GetProperty_/SetProperty_ pair below only forwards to the native object. Points
            // and ints are passed exactly as received, so any validation, clamping or
            // recalculation happens in the implementation and not in this class.
            return Implementation.GetProperty_ArrowHead();
        }

        private
        void
        SetProperty_ArrowHead(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_ArrowHead(aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_ArrowTail()
        {
            return Implementation.GetProperty_ArrowTail();
        }

        private
        void
        SetProperty_ArrowTail(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_ArrowTail(aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_PreTail()
        {
            return Implementation.GetProperty_PreTail();
        }

        private
        void
        SetProperty_PreTail(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_PreTail(aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_Tail()
        {
            return Implementation.GetProperty_Tail();
        }

        private
        void
        SetProperty_Tail(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Tail(aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_TextStart()
        {
            return Implementation.GetProperty_TextStart();
        }

        private
        void
        SetProperty_TextStart(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_TextStart(aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_TextEnd()
        {
            return Implementation.GetProperty_TextEnd();
        }

        private
        void
        SetProperty_TextEnd(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_TextEnd(aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_Text_Positive()
        {
            return Implementation.GetProperty_Text_Positive();
        }

        private
        void
        SetProperty_Text_Positive(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Text_Positive(aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_Text_Negative()
        {
            return Implementation.GetProperty_Text_Negative();
        }

        private
        void
        SetProperty_Text_Negative(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Text_Negative(aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_Center()
        {
            return Implementation.GetProperty_Center();
        }

        private
        void
        SetProperty_Center(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Center(aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_TopLeft()
        {
            return Implementation.GetProperty_TopLeft();
        }

        private
        void
        SetProperty_TopLeft(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_TopLeft(aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_TopRight()
        {
            return Implementation.GetProperty_TopRight();
        }

        private
        void
        SetProperty_TopRight(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_TopRight(aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_BottomLeft()
        {
            return Implementation.GetProperty_BottomLeft();
        }

        private
        void
        SetProperty_BottomLeft(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_BottomLeft(aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_BottomRight()
        {
            return Implementation.GetProperty_BottomRight();
        }

        private
        void
        SetProperty_BottomRight(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_BottomRight(aValue);
        }

        private
        int
        GetProperty_StringWidth()
        {
            return Implementation.GetProperty_StringWidth();
        }

        private
        void
        SetProperty_StringWidth(int aValue)
        {
            Implementation.SetProperty_StringWidth(aValue);
        }

        private
        int
        GetProperty_StringHeight()
        {
            return Implementation.GetProperty_StringHeight();
        }

        private
        void
        SetProperty_StringHeight(int aValue)
        {
            Implementation.SetProperty_StringHeight(aValue);
        }

        private
        int
        GetProperty_Radius()
        {
            return Implementation.GetProperty_Radius();
        }

        private
        void
        SetProperty_Radius(int aValue)
        {
            Implementation.SetProperty_Radius(aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_Points(int aIndex)
        {
            // aIndex is passed through without a range check; which indices are valid, and what an
            // invalid one does, is decided by the native implementation.
            return Implementation.GetProperty_Points(aIndex);
        }

        private
        void
        SetProperty_Points(int aIndex, RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Points(aIndex, aValue);
        }

        public
        void
        PositionText()
        {
            // The Position* methods take no arguments and return nothing, so any input they use
            // and any result they produce must live in state held by the native object, such as
            // the points set through the properties below.
            Implementation.PositionText();
        }

        public
        void
        PositionArrows()
        {
            Implementation.PositionArrows();
        }

        public
        void
        PositionLines()
        {
            Implementation.PositionLines();
        }

        public
        void
        PositionCircle()
        {
            Implementation.PositionCircle();
        }

        public
        void
        PositionSquare()
        {
            Implementation.PositionSquare();
        }

        /// <summary>
        /// Each public property maps get to GetProperty_X and set to SetProperty_X. Reading the
        /// same property twice therefore makes two native calls; keep the value in a local when it
        /// is used repeatedly.
        /// </summary>
        public
        RT_PCB.TCoordPointWrapper
        ArrowHead
        {
            get
            {
                return GetProperty_ArrowHead();
            }
            set
            {
                SetProperty_ArrowHead(value);
            }
        }

        public
        RT_PCB.TCoordPointWrapper
        ArrowTail
        {
            get
            {
                return GetProperty_ArrowTail();
            }
            set
            {
                SetProperty_ArrowTail(value);
            }
        }

        public
        RT_PCB.TCoordPointWrapper
        PreTail
        {
            get
            {
                return GetProperty_PreTail();
            }
            set
            {
                SetProperty_PreTail(value);
            }
        }

        public
        RT_PCB.TCoordPointWrapper
        Tail
        {
            get
            {
                return GetProperty_Tail();
            }
            set
            {
                SetProperty_Tail(value);
            }
        }

        public
        RT_PCB.TCoordPointWrapper
        TextStart
        {
            get
            {
                return GetProperty_TextStart();
            }
            set
            {
                SetProperty_TextStart(value);
            }
        }

        public
        RT_PCB.TCoordPointWrapper
        TextEnd
        {
            get
            {
                return GetProperty_TextEnd();
            }
            set
            {
                SetProperty_TextEnd(value);
            }
        }

        public
        RT_PCB.TCoordPointWrapper
        Text_Positive
        {
            get
            {
                return GetProperty_Text_Positive();
            }
            set
            {
                SetProperty_Text_Positive(value);
            }
        }

        public
        RT_PCB.TCoordPointWrapper
        Text_Negative
        {
            get
            {
                return GetProperty_Text_Negative();
            }
            set
            {
                SetProperty_Text_Negative(value);
            }
        }

        public
        RT_PCB.TCoordPointWrapper
        Center
        {
            get
            {
                return GetProperty_Center();
            }
            set
            {
                SetProperty_Center(value);
            }
        }

        public
        RT_PCB.TCoordPointWrapper
        TopLeft
        {
            get
            {
                return GetProperty_TopLeft();
            }
            set
            {
                SetProperty_TopLeft(value);
            }
        }

        public
        RT_PCB.TCoordPointWrapper
        TopRight
        {
            get
            {
                return GetProperty_TopRight();
            }
            set
            {
                SetProperty_TopRight(value);
            }
        }

        public
        RT_PCB.TCoordPointWrapper
        BottomLeft
        {
            get
            {
                return GetProperty_BottomLeft();
            }
            set
            {
                SetProperty_BottomLeft(value);
            }
        }

        public
        RT_PCB.TCoordPointWrapper
        BottomRight
        {
            get
            {
                return GetProperty_BottomRight();
            }
            set
            {
                SetProperty_BottomRight(value);
            }
        }

        /// <summary>
        /// StringWidth, StringHeight and Radius are plain ints; no unit conversion or sign check
        /// happens on the managed side.
        /// </summary>
        public
        int
        StringWidth
        {
            get
            {
                return GetProperty_StringWidth();
            }
            set
            {
                SetProperty_StringWidth(value);
            }
        }

        public
        int
        StringHeight
        {
            get
            {
                return GetProperty_StringHeight();
            }
            set
            {
                SetProperty_StringHeight(value);
            }
        }

        public
        int
        Radius
        {
            get
            {
                return GetProperty_Radius();
            }
            set
            {
                SetProperty_Radius(value);
            }
        }

        /// <summary>
        /// Returns this, typed as _Points, not a separate collection. The view shares all state
        /// with the positioner, and Points[i] reaches the explicit indexer below.
        /// </summary>
        public
        LeaderPositioner._Points
        Points
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Implemented explicitly because the interface indexer is reachable only through a _Points
        /// reference. The same pattern lets DatumPositioner and BaselinePositioner carry several
        /// int indexers, since a class may declare only one public indexer per parameter list.
        /// </summary>
        RT_PCB.TCoordPointWrapper
        LeaderPositioner._Points.this[int aIndex]
        {
            get
            {
                return GetProperty_Points(aIndex);
            }
            set
            {
                SetProperty_Points(aIndex, value);
            }
        }

        /// <summary>
        /// Hides the base Implementation with a typed view of the same implementation field. The
        /// cast repeats on every access. If the field is null the cast yields null, and the
        /// forwarding calls above then throw NullReferenceException.
        /// </summary>
        internal
        new
        Dimenobj_intf.ILeaderPositionerImplementation
        Implementation
        {
            get
            {
                return (Dimenobj_intf.ILeaderPositionerImplementation)implementation;
            }
        }

        /// <summary>
        /// Public so callers can store the view type that Points returns; its only member is the
        /// indexer.
        /// </summary>
        public
        interface
        _Points
        {
            RT_PCB.TCoordPointWrapper this[int aIndex]
            {
                get;
                set;
            }
        }
    }

    /// <summary>
    /// Positioner variant with two indexed point collections, Extensions and ReferencePoints, a
    /// single TextPoint and a double Angle, all held by a native IDatumPositionerImplementation. It
    /// implements both collection interfaces itself so each collection property can return this
    /// instance.
    /// </summary>
    public class DatumPositioner : Positioner, DatumPositioner._Extensions, DatumPositioner._ReferencePoints
    {
        public
        DatumPositioner(Dimension aDimension) : base(false, false)
        {
            InvokeCreateImplementation();
            // Same order as LeaderPositioner: the native object is created first, then given
            // aDimension?.Implementation, which is null when aDimension is null.
            Implementation.InitAfterCreation(aDimension?.Implementation);
        }

        /// <summary>
        /// Parameterless form: the native object is created but InitAfterCreation is not called.
        /// </summary>
        public
        DatumPositioner() : base(false, false)
        {
            InvokeCreateImplementation();
        }

        /// <summary>
        /// Creates no native object; it is used only by CreateDefault.
        /// </summary>
        protected
        DatumPositioner(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static
        DatumPositioner
        CreateDefault()
        {
            return new DatumPositioner(false, false);
        }

        protected
        override
        BaseImplementation_intf.IBaseImplementation
        CreateImplementation()
        {
            // Fills the shared implementation field with the datum-specific native object and
            // links this wrapper to it, in the same way as LeaderPositioner.
            implementation = (Dimenobj_intf.IDatumPositionerImplementation)NativeImplementationFactory.Instance.CreateDatumPositionerImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_Extensions(int aIndex)
        {
            // Extensions and ReferencePoints use separate native getters and setters, so the same
            // index names a different point in each collection.
            return Implementation.GetProperty_Extensions(aIndex);
        }

        private
        void
        SetProperty_Extensions(int aIndex, RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Extensions(aIndex, aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_ReferencePoints(int aIndex)
        {
            return Implementation.GetProperty_ReferencePoints(aIndex);
        }

        private
        void
        SetProperty_ReferencePoints(int aIndex, RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_ReferencePoints(aIndex, aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_TextPoint()
        {
            // TextPoint is a single point, not indexed, unlike the two collections above.
            return Implementation.GetProperty_TextPoint();
        }

        private
        void
        SetProperty_TextPoint(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_TextPoint(aValue);
        }

        private
        double
        GetProperty_Angle()
        {
            // Angle is a double and is passed both ways unchanged; no unit or range is applied
            // here.
            return Implementation.GetProperty_Angle();
        }

        private
        void
        SetProperty_Angle(double aValue)
        {
            Implementation.SetProperty_Angle(aValue);
        }

        public
        void
        PositionText()
        {
            // Only text and lines have position actions in this class; the arrows, circle and
            // square actions exist only on LeaderPositioner.
            Implementation.PositionText();
        }

        public
        void
        PositionLines()
        {
            Implementation.PositionLines();
        }

        /// <summary>
        /// Extensions and ReferencePoints both return this same object, and the static type of the
        /// result picks the indexer. For example, positioner.ReferencePoints[0] calls
        /// GetProperty_ReferencePoints(0) even though the object is identical to
        /// positioner.Extensions.
        /// </summary>
        public
        DatumPositioner._Extensions
        Extensions
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Explicit implementation is required here: _Extensions and _ReferencePoints declare
        /// indexers with the same int signature, which the class could not define twice as public
        /// members.
        /// </summary>
        RT_PCB.TCoordPointWrapper
        DatumPositioner._Extensions.this[int aIndex]
        {
            get
            {
                return GetProperty_Extensions(aIndex);
            }
            set
            {
                SetProperty_Extensions(aIndex, value);
            }
        }

        public
        DatumPositioner._ReferencePoints
        ReferencePoints
        {
            get
            {
                return this;
            }
        }

        RT_PCB.TCoordPointWrapper
        DatumPositioner._ReferencePoints.this[int aIndex]
        {
            get
            {
                return GetProperty_ReferencePoints(aIndex);
            }
            set
            {
                SetProperty_ReferencePoints(aIndex, value);
            }
        }

        public
        RT_PCB.TCoordPointWrapper
        TextPoint
        {
            get
            {
                return GetProperty_TextPoint();
            }
            set
            {
                SetProperty_TextPoint(value);
            }
        }

        public
        double
        Angle
        {
            get
            {
                return GetProperty_Angle();
            }
            set
            {
                SetProperty_Angle(value);
            }
        }

        /// <summary>
        /// Typed view of the shared field; a wrong runtime type throws InvalidCastException on each
        /// access.
        /// </summary>
        internal
        new
        Dimenobj_intf.IDatumPositionerImplementation
        Implementation
        {
            get
            {
                return (Dimenobj_intf.IDatumPositionerImplementation)implementation;
            }
        }

        /// <summary>
        /// _Extensions and _ReferencePoints have identical members. They exist only so that each
        /// collection gets its own type and its own explicit indexer.
        /// </summary>
        public
        interface
        _Extensions
        {
            RT_PCB.TCoordPointWrapper this[int aIndex]
            {
                get;
                set;
            }
        }

        public
        interface
        _ReferencePoints
        {
            RT_PCB.TCoordPointWrapper this[int aIndex]
            {
                get;
                set;
            }
        }
    }

    /// <summary>
    /// Positioner variant with four indexed point collections, Lines and Extensions each on a
    /// positive and a negative side, plus a linked LinearPositioner. All of this state lives in a
    /// native IBaselinePositionerImplementation, and PositionDimension is the class's one action.
    /// </summary>
    public class BaselinePositioner : Positioner, BaselinePositioner._Lines_Positive, BaselinePositioner._Lines_Negative, BaselinePositioner._Extensions_Positive, BaselinePositioner._Extensions_Negative
    {
        public
        BaselinePositioner(Dimension aDimension) : base(false, false)
        {
            InvokeCreateImplementation();
            // Creates the native object before InitAfterCreation; a null aDimension reaches it as
            // null.
            Implementation.InitAfterCreation(aDimension?.Implementation);
        }

        public
        BaselinePositioner() : base(false, false)
        {
            InvokeCreateImplementation();
        }

        protected
        BaselinePositioner(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static
        BaselinePositioner
        CreateDefault()
        {
            return new BaselinePositioner(false, false);
        }

        protected
        override
        BaseImplementation_intf.IBaseImplementation
        CreateImplementation()
        {
            implementation = (Dimenobj_intf.IBaselinePositionerImplementation)NativeImplementationFactory.Instance.CreateBaselinePositionerImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_Lines_Positive(int aIndex)
        {
            // The four collections each have their own native accessor pair, so the sign and the
            // kind both select the storage and the index only picks within it.
            return Implementation.GetProperty_Lines_Positive(aIndex);
        }

        private
        void
        SetProperty_Lines_Positive(int aIndex, RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Lines_Positive(aIndex, aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_Lines_Negative(int aIndex)
        {
            return Implementation.GetProperty_Lines_Negative(aIndex);
        }

        private
        void
        SetProperty_Lines_Negative(int aIndex, RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Lines_Negative(aIndex, aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_Extensions_Positive(int aIndex)
        {
            return Implementation.GetProperty_Extensions_Positive(aIndex);
        }

        private
        void
        SetProperty_Extensions_Positive(int aIndex, RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Extensions_Positive(aIndex, aValue);
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_Extensions_Negative(int aIndex)
        {
            return Implementation.GetProperty_Extensions_Negative(aIndex);
        }

        private
        void
        SetProperty_Extensions_Negative(int aIndex, RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Extensions_Negative(aIndex, aValue);
        }

        private
        LinearPositioner
        GetProperty_LinearPositioner()
        {
            // The native getter returns an implementation object.
            // GetManagedWrapper<LinearPositioner> converts it into the managed wrapper type that
            // callers see, so callers never handle the native object directly.
            return GetManagedWrapper<LinearPositioner>(Implementation.GetProperty_LinearPositioner());
        }

        private
        void
        SetProperty_LinearPositioner(LinearPositioner aValue)
        {
            // Passes the linked positioner's native object, not the wrapper. A null aValue becomes
            // a null native argument instead of throwing NullReferenceException here.
            Implementation.SetProperty_LinearPositioner(aValue?.Implementation);
        }

        public
        void
        PositionDimension()
        {
            // Takes no input and returns nothing, so any data it uses comes from state on the
            // native object, such as the collections and LinearPositioner set through this
            // wrapper.
            Implementation.PositionDimension();
        }

        /// <summary>
        /// Each collection property returns this instance. For example, Lines_Negative[2] and
        /// Lines_Positive[2] on the same positioner reach GetProperty_Lines_Negative(2) and
        /// GetProperty_Lines_Positive(2) respectively.
        /// </summary>
        public
        BaselinePositioner._Lines_Positive
        Lines_Positive
        {
            get
            {
                return this;
            }
        }

        RT_PCB.TCoordPointWrapper
        BaselinePositioner._Lines_Positive.this[int aIndex]
        {
            get
            {
                return GetProperty_Lines_Positive(aIndex);
            }
            set
            {
                SetProperty_Lines_Positive(aIndex, value);
            }
        }

        public
        BaselinePositioner._Lines_Negative
        Lines_Negative
        {
            get
            {
                return this;
            }
        }

        RT_PCB.TCoordPointWrapper
        BaselinePositioner._Lines_Negative.this[int aIndex]
        {
            get
            {
                return GetProperty_Lines_Negative(aIndex);
            }
            set
            {
                SetProperty_Lines_Negative(aIndex, value);
            }
        }

        public
        BaselinePositioner._Extensions_Positive
        Extensions_Positive
        {
            get
            {
                return this;
            }
        }

        RT_PCB.TCoordPointWrapper
        BaselinePositioner._Extensions_Positive.this[int aIndex]
        {
            get
            {
                return GetProperty_Extensions_Positive(aIndex);
            }
            set
            {
                SetProperty_Extensions_Positive(aIndex, value);
            }
        }

        public
        BaselinePositioner._Extensions_Negative
        Extensions_Negative
        {
            get
            {
                return this;
            }
        }

        RT_PCB.TCoordPointWrapper
        BaselinePositioner._Extensions_Negative.this[int aIndex]
        {
            get
            {
                return GetProperty_Extensions_Negative(aIndex);
            }
            set
            {
                SetProperty_Extensions_Negative(aIndex, value);
            }
        }

        /// <summary>
        /// The property has the same name as its type. Inside this class, C# still resolves
        /// LinearPositioner in type positions to the class, which is why
        /// GetProperty_LinearPositioner can name the type.
        /// </summary>
        public
        LinearPositioner
        LinearPositioner
        {
            get
            {
                return GetProperty_LinearPositioner();
            }
            set
            {
                SetProperty_LinearPositioner(value);
            }
        }

        /// <summary>
        /// Typed view of the shared implementation field, recast on each access.
        /// </summary>
        internal
        new
        Dimenobj_intf.IBaselinePositionerImplementation
        Implementation
        {
            get
            {
                return (Dimenobj_intf.IBaselinePositionerImplementation)implementation;
            }
        }

        /// <summary>
        /// The four interfaces have identical int indexers. Separate types let the class give each
        /// collection its own explicit implementation.
        /// </summary>
        public
        interface
        _Extensions_Negative
        {
            RT_PCB.TCoordPointWrapper this[int aIndex]
            {
                get;
                set;
            }
        }

        public
        interface
        _Extensions_Positive
        {
            RT_PCB.TCoordPointWrapper this[int aIndex]
            {
                get;
                set;
            }
        }

        public
        interface
        _Lines_Negative
        {
            RT_PCB.TCoordPointWrapper this[int aIndex]
            {
                get;
                set;
            }
        }

        public
        interface
        _Lines_Positive
        {
            RT_PCB.TCoordPointWrapper this[int aIndex]
            {
                get;
                set;
            }
        }
    }

    /// <summary>
    /// Specialization of LinearPositioner that adds a Center point, an int Radius and
    /// SetState_Complete. Its constructors call LinearPositioner's (false, false) constructor and
    /// then create the diameter-specific native object themselves.
    /// </summary>
    public class LinearDiameterPositioner : LinearPositioner
    {
        public
        LinearDiameterPositioner(Dimension aDimension) : base(false, false)
        {
            InvokeCreateImplementation();
            // Create first, then initialize with the dimension's native object or null, matching
            // the other positioners.
            Implementation.InitAfterCreation(aDimension?.Implementation);
        }

        public
        LinearDiameterPositioner() : base(false, false)
        {
            InvokeCreateImplementation();
        }

        protected
        LinearDiameterPositioner(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static
        LinearDiameterPositioner
        CreateDefault()
        {
            return new LinearDiameterPositioner(false, false);
        }

        protected
        override
        BaseImplementation_intf.IBaseImplementation
        CreateImplementation()
        {
            // Overrides creation so that the shared implementation field holds an
            // ILinearDiameterPositionerImplementation rather than the object LinearPositioner
            // would create.
            implementation = (Dimenobj_intf.ILinearDiameterPositionerImplementation)NativeImplementationFactory.Instance.CreateLinearDiameterPositionerImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        private
        RT_PCB.TCoordPointWrapper
        GetProperty_Center()
        {
            return Implementation.GetProperty_Center();
        }

        private
        void
        SetProperty_Center(RT_PCB.TCoordPointWrapper aValue)
        {
            Implementation.SetProperty_Center(aValue);
        }

        private
        int
        GetProperty_Radius()
        {
            return Implementation.GetProperty_Radius();
        }

        private
        void
        SetProperty_Radius(int aValue)
        {
            Implementation.SetProperty_Radius(aValue);
        }

        public
        void
        SetState_Complete()
        {
            // The native method carries the interface name in its own name; the wrapper exposes it
            // under the shorter SetState_Complete.
            Implementation.SetState_Complete_ILinearDiameterPositionerImplementation();
        }

        /// <summary>
        /// Center and Radius forward to this class's private accessors, which call the diameter
        /// implementation directly.
        /// </summary>
        public
        RT_PCB.TCoordPointWrapper
        Center
        {
            get
            {
                return GetProperty_Center();
            }
            set
            {
                SetProperty_Center(value);
            }
        }

        public
        int
        Radius
        {
            get
            {
                return GetProperty_Radius();
            }
            set
            {
                SetProperty_Radius(value);
            }
        }

        /// <summary>
        /// Hides LinearPositioner's Implementation with the diameter-specific type. Code in this
        /// class that uses Implementation sees the new members through this cast.
        /// </summary>
        internal
        new
        Dimenobj_intf.ILinearDiameterPositionerImplementation
        Implementation
        {
            get
            {
                return (Dimenobj_intf.ILinearDiameterPositionerImplementation)implementation;
            }
        }
    }

    /// <summary>
    /// Declares no members beyond construction and a typed Implementation. Everything else is
    /// inherited from RadialPositioner and runs against the native
    /// IRadialDiameterPositionerImplementation that CreateImplementation puts in the shared field.
    /// </summary>
    public class RadialDiameterPositioner : RadialPositioner
    {
        public
        RadialDiameterPositioner(Dimension aDimension) : base(false, false)
        {
            InvokeCreateImplementation();
            // A null aDimension reaches InitAfterCreation as null.
            Implementation.InitAfterCreation(aDimension?.Implementation);
        }

        public
        RadialDiameterPositioner() : base(false, false)
        {
            InvokeCreateImplementation();
        }

        protected
        RadialDiameterPositioner(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static
        RadialDiameterPositioner
        CreateDefault()
        {
            return new RadialDiameterPositioner(false, false);
        }

        protected
        override
        BaseImplementation_intf.IBaseImplementation
        CreateImplementation()
        {
            // This override decides which native type fills the field whenever this class's public
            // constructors run.
            implementation = (Dimenobj_intf.IRadialDiameterPositionerImplementation)NativeImplementationFactory.Instance.CreateRadialDiameterPositionerImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        internal
        new
        Dimenobj_intf.IRadialDiameterPositionerImplementation
        Implementation
        {
            get
            {
                return (Dimenobj_intf.IRadialDiameterPositionerImplementation)implementation;
            }
        }
    }

    /// <summary>
    /// Wraps a native IElectricalCalculationImplementation. It exposes per-primitive queries
    /// (resistance, current, signal delay), impedance queries at a point or cross section on a
    /// layer, and signal-delay state operations. Methods that return nothing, such as
    /// ResetDelaysCalculator and SignalDelayUpdateAfterLoad, can act only on state held by the
    /// native object.
    /// </summary>
    public class ElectricalCalculation : BaseWrapper
    {
        public
        ElectricalCalculation( Primitive aBoard = null ) : base(false, false)
        {
            InvokeCreateImplementation();
            // aBoard defaults to null, so new ElectricalCalculation() still creates the native
            // object and calls InitAfterCreation with a null argument. For that reason no separate
            // parameterless constructor is declared.
            Implementation.InitAfterCreation(aBoard?.Implementation);
        }

        protected
        ElectricalCalculation(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static
        ElectricalCalculation
        CreateDefault()
        {
            return new ElectricalCalculation(false, false);
        }

        protected
        override
        BaseImplementation_intf.IBaseImplementation
        CreateImplementation()
        {
            implementation = (ElectricalCalculation_intf.IElectricalCalculationImplementation)NativeImplementationFactory.Instance.CreateElectricalCalculationImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public
        double
        GetPrimitiveResistance(Primitive aPrimitive)
        {
            // Every Primitive argument is unwrapped with ?., so a null primitive reaches the
            // native method as null. What is returned in that case is decided there, not here.
            return Implementation.GetPrimitiveResistance(aPrimitive?.Implementation);
        }

        public
        double
        GetPrimitiveCurrent(Primitive aPrimitive)
        {
            return Implementation.GetPrimitiveCurrent(aPrimitive?.Implementation);
        }

        public
        bool
        CanCalculateSignalDelayForPrimitive(Primitive prim)
        {
            // Returns the native answer for this primitive. It can be called before
            // GetSignalDelayForPrim, but nothing in this wrapper enforces that order.
            return Implementation.CanCalculateSignalDelayForPrimitive(prim?.Implementation);
        }

        public
        double
        GetSignalDelayForPrim(Primitive prim)
        {
            return Implementation.GetSignalDelayForPrim(prim?.Implementation);
        }

        public
        double
        GetSignalDelayPerMeter(Primitive prim)
        {
            // Takes the same primitive argument as GetSignalDelayForPrim and is forwarded the same
            // way. Any relation between the two results is computed natively.
            return Implementation.GetSignalDelayPerMeter(prim?.Implementation);
        }

        public
        void
        SaveSimbeorProjectForPrimitive(Primitive prim, string saveFolder)
        {
            // saveFolder is passed as given. No existence, format or null check happens in the
            // wrapper.
            Implementation.SaveSimbeorProjectForPrimitive(prim?.Implementation, saveFolder);
        }

        public
        double
        CalculateImpedanceAtPoint(RT_PCB.TV7_LayerWrapper layer, RT_PCB.TCoordPointWrapper checkPoint, int traceWidth, int diffPairGap, int checkRadius = 0)
        {
            // checkRadius defaults to 0 when omitted. The layer, point, width, gap and radius are
            // all passed unchanged.
            return Implementation.CalculateImpedanceAtPoint(layer, checkPoint, traceWidth, diffPairGap, checkRadius);
        }

        public
        double
        CalculateImpedanceAtCrossSection(RT_PCB.TV7_LayerWrapper layer, RT_PCB.TCoordPointWrapper checkPoint, RT_PCB.TCoordPointWrapper traceDirection, int traceWidth, int diffPairGap)
        {
            // Takes an explicit traceDirection point where CalculateImpedanceAtPoint takes a
            // radius, and has no default for any argument.
            return Implementation.CalculateImpedanceAtCrossSection(layer, checkPoint, traceDirection, traceWidth, diffPairGap);
        }

        public
        void
        ResetDelaysCalculator()
        {
            // Has no managed effect; whatever it resets is native state.
            Implementation.ResetDelaysCalculator();
        }

        public
        void
        SignalDelayExportToParamters(RT_ParameterList.IParameterList aParameters)
        {
            // The caller's IParameterList object itself is passed, not a copy, so any entries the
            // native side adds or reads are on that same list.
            Implementation.SignalDelayExportToParamters(aParameters);
        }

        public
        void
        SignalDelayImportFromParameters(RT_ParameterList.IParameterList aParameters)
        {
            // The counterpart of the export call, taking a parameter list in the same way.
            Implementation.SignalDelayImportFromParameters(aParameters);
        }

        public
        void
        SignalDelayUpdateAfterLoad()
        {
            // Returns nothing and takes no input, so it can only update state held by the native
            // object.
            Implementation.SignalDelayUpdateAfterLoad();
        }

        /// <summary>
        /// Typed view of the field set by CreateImplementation. A null field gives null here, and
        /// every method above would then throw NullReferenceException.
        /// </summary>
        internal
        ElectricalCalculation_intf.IElectricalCalculationImplementation
        Implementation
        {
            get
            {
                return (ElectricalCalculation_intf.IElectricalCalculationImplementation)implementation;
            }
        }
    }

    /// <summary>
    /// Filter settings for primitive iteration: flags for drill table, layer stack table,
    /// dimensions and board shape, a per-layer enable flag and a uint StateID. All of them are
    /// stored in a native ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation, which also
    /// makes the PrimitiveFilter decision and compares settings.
    /// </summary>
    public class CustomPrimitiveIteratorFilterEmbeddedBoard : BaseWrapper, CustomPrimitiveIteratorFilterEmbeddedBoard._Layers
    {
        public
        CustomPrimitiveIteratorFilterEmbeddedBoard() : base(false, false)
        {
            InvokeCreateImplementation();
            // InitAfterCreation is called here with no owner, unlike the positioner and
            // ElectricalCalculation constructors.
            Implementation.InitAfterCreation();
        }

        protected
        CustomPrimitiveIteratorFilterEmbeddedBoard(bool dummy1, bool dummy2) : base(false, false)
        {
        }

        internal static
        CustomPrimitiveIteratorFilterEmbeddedBoard
        CreateDefault()
        {
            // Uses the protected constructor, so this class creates no native object for the
            // returned instance.
            return new CustomPrimitiveIteratorFilterEmbeddedBoard(false, false);
        }

        /// <summary>
        /// Each flag has two setters, SetState_X and SetState_XDirect. The wrapper forwards both
        /// the same way, so any difference in their side effects comes from the native object.
        /// </summary>
        private
        void
        SetState_DrillTable(bool value)
        {
            Implementation.SetState_DrillTable(value);
        }

        private
        void
        SetState_LayerStackTable(bool value)
        {
            Implementation.SetState_LayerStackTable(value);
        }

        private
        void
        SetState_Dimensions(bool value)
        {
            Implementation.SetState_Dimensions(value);
        }

        /// <summary>
        /// Keyed by a layer wrapper rather than an index; the layer is passed through unchanged.
        /// </summary>
        private
        bool
        GetState_LayersEnabled(RT_PCB.TV7_LayerWrapper aLayer)
        {
            return Implementation.GetState_LayersEnabled(aLayer);
        }

        private
        void
        SetState_LayersEnabled(RT_PCB.TV7_LayerWrapper aLayer, bool value)
        {
            Implementation.SetState_LayersEnabled(aLayer, value);
        }

        private
        void
        SetState_BoardShape(bool value)
        {
            Implementation.SetState_BoardShape(value);
        }

        private
        bool
        GetState_DrillTable()
        {
            return Implementation.GetState_DrillTable();
        }

        private
        void
        SetState_DrillTableDirect(bool value)
        {
            Implementation.SetState_DrillTableDirect(value);
        }

        private
        bool
        GetState_LayerStackTable()
        {
            return Implementation.GetState_LayerStackTable();
        }

        private
        void
        SetState_LayerStackTableDirect(bool value)
        {
            Implementation.SetState_LayerStackTableDirect(value);
        }

        private
        bool
        GetState_Dimensions()
        {
            return Implementation.GetState_Dimensions();
        }

        private
        void
        SetState_DimensionsDirect(bool value)
        {
            Implementation.SetState_DimensionsDirect(value);
        }

        /// <summary>
        /// GetState_Layers returns a native object that
        /// GetManagedWrapper&lt;LayerToBooleanWrapper&gt; turns into a managed wrapper. This is a
        /// separate native call from the GetState_LayersEnabled call behind the Layers indexer.
        /// </summary>
        private
        LayerToBooleanWrapper
        GetState_Layers()
        {
            return GetManagedWrapper<LayerToBooleanWrapper>(Implementation.GetState_Layers());
        }

        /// <summary>
        /// StateID is a uint stored natively; this class keeps no managed copy.
        /// </summary>
        private
        uint
        GetState_StateID()
        {
            return Implementation.GetState_StateID();
        }

        private
        void
        SetState_StateID(uint value)
        {
            Implementation.SetState_StateID(value);
        }

        private
        bool
        GetState_BoardShape()
        {
            return Implementation.GetState_BoardShape();
        }

        private
        void
        SetState_BoardShapeDirect(bool value)
        {
            Implementation.SetState_BoardShapeDirect(value);
        }

        protected
        override
        BaseImplementation_intf.IBaseImplementation
        CreateImplementation()
        {
            // Creates the native filter object and links this wrapper to it. The public
            // constructor calls InitAfterCreation only after this has run.
            implementation = (EmbeddedBoardobj_intf.ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation)NativeImplementationFactory.Instance.CreateCustomPrimitiveIteratorFilterEmbeddedBoardImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        public
        void
        NextStateID()
        {
            // Has no managed effect. Any change to StateID happens in the native object, so read
            // StateID afterwards rather than tracking the value here.
            Implementation.NextStateID();
        }

        public
        void
        CopyTo(CustomPrimitiveIteratorFilterEmbeddedBoard q)
        {
            // Passes q's native object as the target. A null q reaches the native method as null.
            Implementation.CopyTo(q?.Implementation);
        }

        public
        void
        SetState_Default()
        {
            // Whatever values it applies are chosen by the native object; read the flags back
            // through the properties to see them.
            Implementation.SetState_Default();
        }

        public
        bool
        PrimitiveFilter(Primitive aPrimitive)
        {
            // Returns the native decision for aPrimitive. The flags above are not consulted on the
            // managed side.
            return Implementation.PrimitiveFilter(aPrimitive?.Implementation);
        }

        public
        bool
        AreSettingsEqual(CustomPrimitiveIteratorFilterEmbeddedBoard aIteratorFilter)
        {
            // The comparison happens in the native implementations. A null argument is passed as
            // null.
            return Implementation.AreSettingsEqual(aIteratorFilter?.Implementation);
        }

        /// <summary>
        /// get and set use different native calls: GetState_DrillTable and SetState_DrillTable. The
        /// same pattern holds for LayerStackTable, Dimensions and BoardShape.
        /// </summary>
        public
        bool
        DrillTable
        {
            get
            {
                return GetState_DrillTable();
            }
            set
            {
                SetState_DrillTable(value);
            }
        }

        /// <summary>
        /// Write-only. Reading goes through DrillTable, which uses GetState_DrillTable whichever
        /// setter was used last.
        /// </summary>
        public
        bool
        DrillTableDirect
        {
            set
            {
                SetState_DrillTableDirect(value);
            }
        }

        public
        bool
        LayerStackTable
        {
            get
            {
                return GetState_LayerStackTable();
            }
            set
            {
                SetState_LayerStackTable(value);
            }
        }

        public
        bool
        LayerStackTableDirect
        {
            set
            {
                SetState_LayerStackTableDirect(value);
            }
        }

        public
        bool
        Dimensions
        {
            get
            {
                return GetState_Dimensions();
            }
            set
            {
                SetState_Dimensions(value);
            }
        }

        public
        bool
        DimensionsDirect
        {
            set
            {
                SetState_DimensionsDirect(value);
            }
        }

        /// <summary>
        /// Returns this, typed as _Layers, so Layers[layer] reaches the explicit indexer below.
        /// </summary>
        public
        CustomPrimitiveIteratorFilterEmbeddedBoard._Layers
        Layers
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Explicit so the bool indexer is reachable only through the _Layers view. Get and set
        /// forward to GetState_LayersEnabled and SetState_LayersEnabled with the given layer.
        /// </summary>
        bool
        CustomPrimitiveIteratorFilterEmbeddedBoard._Layers.this[RT_PCB.TV7_LayerWrapper aLayer]
        {
            get
            {
                return GetState_LayersEnabled(aLayer);
            }
            set
            {
                SetState_LayersEnabled(aLayer, value);
            }
        }

        public
        bool
        BoardShape
        {
            get
            {
                return GetState_BoardShape();
            }
            set
            {
                SetState_BoardShape(value);
            }
        }

        public
        bool
        BoardShapeDirect
        {
            set
            {
                SetState_BoardShapeDirect(value);
            }
        }

        /// <summary>
        /// Readable and writable here, and also changed through NextStateID. Both paths act on the
        /// same native value.
        /// </summary>
        public
        uint
        StateID
        {
            get
            {
                return GetState_StateID();
            }
            set
            {
                SetState_StateID(value);
            }
        }

        /// <summary>
        /// Read-only. Each read makes a fresh native call and a GetManagedWrapper lookup.
        /// </summary>
        public
        LayerToBooleanWrapper
        LayerToBoolean
        {
            get
            {
                return GetState_Layers();
            }
        }

        /// <summary>
        /// Hides the base Implementation with the filter-specific type, recast from the shared
        /// field on each access.
        /// </summary>
        internal
        new
        EmbeddedBoardobj_intf.ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation
        Implementation
        {
            get
            {
                return (EmbeddedBoardobj_intf.ICustomPrimitiveIteratorFilterEmbeddedBoardImplementation)implementation;
            }
        }

        /// <summary>
        /// The indexer is keyed by TV7_LayerWrapper, so this view maps layers to enable flags
        /// rather than positions to points.
        /// </summary>
        public
        interface
        _Layers
        {
            bool this[RT_PCB.TV7_LayerWrapper aLayer]
            {
                get;
                set;
            }
        }
    }
}
