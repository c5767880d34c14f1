/*
 * Every plain value, flag and owner link of a primitive lives in one TState object, so copying,
 * resetting and the modify protocol clone or replace that object whole. Setters write FState.
 * Those for layer, ObjectID, rectangle, keepout and membership also pass the value to DMPrimitive
 * when it exists. Geometry changes recompute the rectangle through the virtual
 * SetState_XSizeYSize, which each kind overrides with its own shape. Members with no meaning for a
 * plain primitive return zero, false or null, or do nothing, and are virtual where a kind supplies
 * its own.
 */
using System;
using Melnotro.Pcb.Common;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using RT_ParameterList;
using RT_PCB;
using Container = Melnotro.Pcb.DataModel.Wrappers.Container;
using Group = Melnotro.Pcb.DataModel.Wrappers.Group;
using Pad = Melnotro.Pcb.DataModel.Wrappers.Pad;

namespace Melnotro.Pcb.DataModel.Primitives
{
    /// <summary>
    /// The managed implementation of a board primitive. It holds the primitive's own state: its
    /// location and bounding rectangle, layer, identity (GUID, unique id), its flags in three bit
    /// fields (PrimitiveFlags names the bits), its owners (board, net, component, polygon ...), its
    /// mask settings and timestamps, and the modify protocol (BeginModify pushes the state,
    /// CancelModify pops it back, EndModify drops it). The host's data-model object (DMPrimitive)
    /// is made by CreateDMPrimitive on InitAfterCreation and is told the layer, object kind,
    /// rectangle and membership flags it also keeps. Each kind overrides what it adds.
    /// </summary>
    public class PrimitiveImplementation : ContainedObjectImplementation
    {
        /// <summary>
        /// The plain state a copy carries over (CopyTo copies it whole).
        /// </summary>
        private sealed class TState
        {
            /// <summary>
            /// The x and y properties write these directly, without recomputing BoundingRect.
            /// </summary>
            public int X, Y;
            /// <summary>
            /// Written only by SetState_BoundingRectangle and FastMoveByXY. It does not follow X
            /// and Y by itself, so after a direct location write it is stale until
            /// SetState_XSizeYSize runs.
            /// </summary>
            public TCoordRectWrapper BoundingRect;
            public TV7_LayerWrapper Layer;
            public TObjectId ObjectID;
            public Guid GUID;
            /// <summary>
            /// Starts empty rather than null, and SetProperty_UniqueID maps null back to empty.
            /// </summary>
            public string UniqueID = string.Empty;
            /// <summary>
            /// The flag words behind GetFlag1..3 and SetFlag1..3; PrimitiveFlags gives the masks,
            /// and GetIsModified compares all three.
            /// </summary>
            public ushort BitField1, BitField3;
            public byte Bitfield2, SelectionMemoryFlags;
            public Board OwnerBoard;
            public Group vNet, vComponent, vPolygon, vCoordinate, vDimension, vLibComponent;
            /// <summary>
            /// Neighbour and owner links, stored as given.
            /// </summary>
            public Primitive PadOwner, SharedUnionOwner, vNext, vPrev, vTail, BackConnectedPrim, ForwardConnectedPrim;
            public IPCB_SharedUnion vSharedUnion;
            public Container Violations;
            public IMechanicalLayerKindMap LayerKindMap;
            public int UnionID, SubPolyIndex, vIndexForSave;
            public ushort vIndex, vTag;
            public double PropagationDelay;
            /// <summary>
            /// LocalUniqueID is set by the constructor and kept through CopyTo and
            /// SetState_Default. This class never sets the timestamps itself.
            /// </summary>
            public uint CreationTimestamp, TouchTimestamp, DeletionTimestamp, LocalUniqueID;
            public uint PreviewColor;
            public float PreviewOpacity;
            public bool QueuedForRedraw, InDRCCheck, IsModifying, HandleAllocated;
            /// <summary>
            /// Host pointers, stored as given; ConnectivelyInValidate resets vConnectiveNode to
            /// IntPtr.Zero.
            /// </summary>
            public IntPtr FPGAPin, vConnectiveNode;
            public TKeepoutRestrictionsSet KeepoutRestrictions;
            /// <summary>
            /// The paste mask starts enabled, so a fresh or reset state reports
            /// HasPasteMaskExpansion true.
            /// </summary>
            public bool PasteMaskEnabled = true, PasteMaskManualEnabled, PasteMaskUsePercent, PasteMaskManualUsePercent;
            public int PasteMaskManualExpansion, SolderMaskManualExpansion;
            public double PasteMaskPercent, PasteMaskManualPercent;
            public TMaskExpansionMode PasteMaskExpansionMode, SolderMaskExpansionMode;

            /// <summary>
            /// A shallow copy: value fields are duplicated, while fields of reference type point at
            /// the same objects in both states.
            /// </summary>
            public TState Clone() => (TState)MemberwiseClone();
        }

        /// <summary>
        /// The whole current state. SetState_Default and CopyTo replace this object rather than
        /// editing it field by field.
        /// </summary>
        private TState FState = new TState();
        /// <summary>
        /// Made on the first ExpressionResults_Set and disposed by ExpressionResults_Clear, which
        /// HandleClear and Dispose call.
        /// </summary>
        private ExpressionResultsCache FExpressionResults;
        /// <summary>
        /// Filled from CreateData3D on the first read of Data3D.
        /// </summary>
        private T3DData FData3D;
        /// <summary>
        /// Shared by all primitives. Pre-increment makes the first id 1, and in the default
        /// unchecked context the uint wraps to 0 after uint.MaxValue.
        /// </summary>
        private static uint GLastLocalUniqueID;

        public PrimitiveImplementation()
        {
            // Each instance takes the next counter value; for example, the third primitive made
            // gets 3.
            FState.LocalUniqueID = ++GLastLocalUniqueID;
        }

        public PrimitiveImplementation(object managedWrapper) : base(managedWrapper)
        {
            FState.LocalUniqueID = ++GLastLocalUniqueID;
        }

        /// <summary>
        /// The managed wrapper as a primitive.
        /// </summary>
        public Primitive PrimitiveWrapper => (Primitive)base.ObjectWrapper;

        /// <summary>
        /// Hides the base ObjectWrapper, so callers of this type get the Primitive-typed wrapper.
        /// </summary>
        public new Primitive ObjectWrapper => PrimitiveWrapper;

        /// <summary>
        /// The host's data-model object of this primitive; null until InitAfterCreation.
        /// </summary>
        public IPCBDM_Primitive DMPrimitive { get; private set; }

        #region Creation and copy

        /// <summary>
        /// The host's data-model object of this primitive's kind, made by the host's object
        /// factory for this primitive's client data handler.
        /// </summary>
        protected virtual IPCBDM_Primitive CreateDMPrimitive()
        {
            // Uses the ObjectID present at this moment, which is the TState default unless it was
            // set before InitAfterCreation. A missing factory gives null, and Init then leaves the
            // primitive without a data-model object.
            return EntryPoint.Instance.GetIPCBDMObjectFactory()?.CreatePrimitive(ObjectID, PrimitiveWrapper.ClientDataHandler, null);
        }

        /// <summary>
        /// The 3D data of this primitive's kind; a kind without 3D data has none.
        /// </summary>
        protected virtual T3DData CreateData3D() => null;

        /// <summary>
        /// Forgets the cached casts of DMPrimitive (each kind keeps its own).
        /// </summary>
        protected virtual void RemoveCachedDMPointers()
        {
        }

        public override void InitAfterCreation()
        {
            // The base is initialised first; then the data-model object is made and bound.
            base.InitAfterCreation();
            Init(CreateDMPrimitive());
        }

        /// <summary>
        /// For a data-model object made elsewhere: it is bound without calling CreateDMPrimitive.
        /// </summary>
        public void InitAfterCreation(IPCBDM_Primitive aDMPrimitive)
        {
            base.InitAfterCreation();
            Init(aDMPrimitive);
        }

        /// <summary>
        /// Takes the host's data-model object and tells it this primitive's kind and layer.
        /// </summary>
        public void Init(IPCBDM_Primitive aDMPrimitive)
        {
            // Clearing the cached casts before the swap keeps a kind from using casts of the
            // previous object.
            RemoveCachedDMPointers();
            DMPrimitive = aDMPrimitive;
            // Null is allowed. Every later DMPrimitive call uses ?., so the primitive then works
            // on its own state only.
            if (DMPrimitive == null)
                return;
            // Only ObjectID and layer are pushed here. The rectangle reaches the object on the
            // next SetState_BoundingRectangle, and the flags only through their own setters.
            DMPrimitive.SetProperty_ObjectID(FState.ObjectID);
            DMPrimitive.SetProperty_Layer(FState.Layer);
        }

        /// <summary>
        /// The state of a new primitive: enabled, drawable, movable, not selected, no owners.
        /// </summary>
        public virtual void SetState_Default()
        {
            // ObjectID, layer, GUID, UniqueID and LocalUniqueID survive. Every other field goes
            // back to the TState defaults, including IsModifying, the owners, WasInBoard and the
            // rectangle.
            var objectId = FState.ObjectID;
            var layer = FState.Layer;
            FState = new TState { ObjectID = objectId, Layer = layer, GUID = FState.GUID, UniqueID = FState.UniqueID, LocalUniqueID = FState.LocalUniqueID };
            // These three bits are set on a zeroed BitField1, so a reset primitive is movable,
            // drawn and open to global edit, with every other bit clear.
            SetFlag1(PrimitiveFlags.moveableBitMask, true);
            SetFlag1(PrimitiveFlags.enableDrawBitMask, true);
            SetFlag1(PrimitiveFlags.globalEditAllowedBitMask, true);
            // The data-model object resets itself; it is not told the new rectangle here.
            DMPrimitive?.SetState_Default();
        }

        /// <summary>
        /// The base result is cast to Primitive; a result of another wrapper type throws
        /// InvalidCastException.
        /// </summary>
        public new Primitive Replicate(TCopyMode copyMode) => (Primitive)base.Replicate(copyMode);

        /// <summary>
        /// Copies the primitive's state into p. Its identity (GUID, unique id) goes along only for
        /// a full copy; a field copy also keeps p's own owners.
        /// </summary>
        public override void CopyTo(ContainedObject p, TCopyMode copyMode)
        {
            // The base copies its part first; this override then copies the primitive state.
            base.CopyTo(p, copyMode);
            var target = ImplementationOf<PrimitiveImplementation>(p);
            // Nothing more happens when p has no PrimitiveImplementation or is this very
            // primitive.
            if (target == null || target == this)
                return;
            // The clone carries this primitive's owners, links, flags, mask settings and
            // IsModifying into the target, and both share the referenced objects.
            var state = FState.Clone();
            // The target keeps its own LocalUniqueID in every mode.
            state.LocalUniqueID = target.FState.LocalUniqueID;
            // Every mode other than eFullCopy keeps the target's GUID and UniqueID. For example,
            // an eFieldCopy from A to B leaves B identified as B while it holds A's location and
            // flags.
            if (copyMode != TCopyMode.eFullCopy)
            {
                state.GUID = target.FState.GUID;
                state.UniqueID = target.FState.UniqueID;
            }
            // The target's state object is replaced whole; nothing of the old one is merged.
            target.FState = state;
            // Of the copied values, only the layer reaches the target's data-model object; its
            // ObjectID and rectangle are not pushed.
            target.DMPrimitive?.SetProperty_Layer(state.Layer);
        }

        #endregion

        #region Modify protocol

        /// <summary>
        /// Held in FState, so CopyTo carries it over and SetState_Default clears it.
        /// </summary>
        public bool IsModifying { get => FState.IsModifying; set => FState.IsModifying = value; }

        /// <summary>
        /// Starts a change: the state is pushed so that CancelModify can bring it back.
        /// </summary>
        public virtual void BeginModify(bool doPushState = true)
        {
            // PushState is given eFieldCopy, the mode in which CopyTo keeps a target's GUID and
            // UniqueID. With doPushState false, this call saves nothing.
            if (doPushState)
                PushState(TCopyMode.eFieldCopy);
            // Set after the push, so the pushed copy holds the flag's earlier value.
            IsModifying = true;
        }

        /// <summary>
        /// Ends a change: the pushed state is dropped and the rectangle computed anew.
        /// </summary>
        public virtual void EndModify(IntPtr eventData = default)
        {
            // The flag is cleared before the rectangle is recomputed and passed to the data-model
            // object. This method does not read eventData.
            IsModifying = false;
            SetState_XSizeYSize();
            // Runs last, so the pushed state is still there while SetState_XSizeYSize works.
            ClearLastState();
        }

        /// <summary>
        /// Drops a change: the pushed state comes back.
        /// </summary>
        public virtual void CancelModify(bool doPopState = true)
        {
            // With doPopState false, the current state stays as edited and only the flag is
            // cleared.
            if (doPopState)
                PopState();
            // Cleared after the pop, so the flag ends false whatever the popped state held.
            IsModifying = false;
        }

        public void EndCancelModify(bool aDoFinishModify, bool aDoPopState)
        {
            // aDoPopState matters only when the change is cancelled.
            if (aDoFinishModify)
                EndModify();
            else
                CancelModify(aDoPopState);
        }

        public void CheckBeginModify(bool aDoPushState)
        {
            // Opens a change only when none is open, so an open change does not push a second
            // time.
            if (!IsModifying)
                BeginModify(aDoPushState);
        }

        public void CheckCancelModify(bool aDoPopState)
        {
            if (IsModifying)
                CancelModify(aDoPopState);
        }

        public void CheckEndOrCancelModify(bool aIsFinishModify, bool aDoPopState)
        {
            if (IsModifying)
                EndCancelModify(aIsFinishModify, aDoPopState);
        }

        public void CheckEndModify(IntPtr aEventData)
        {
            // Passes the event data to EndModify only while a change is open.
            if (IsModifying)
                EndModify(aEventData);
        }

        /// <summary>
        /// Modified while a change is open and its state differs from the pushed one.
        /// </summary>
        protected virtual bool GetIsModified()
        {
            // LastState comes from the base. When it is missing, or is not backed by a
            // PrimitiveImplementation, the answer is false.
            var last = LastState == null ? null : ImplementationOf<PrimitiveImplementation>(LastState);
            if (last == null)
                return false;
            // Only location, layer and the three flag words count; the rectangle, owners and mask
            // settings do not. Selecting sets a BitField1 bit, so after BeginModify a selection
            // alone reports modified, as does a move from (100,200) to (110,200).
            return last.FState.X != FState.X || last.FState.Y != FState.Y || last.FState.Layer != FState.Layer
                || last.FState.BitField1 != FState.BitField1 || last.FState.Bitfield2 != FState.Bitfield2 || last.FState.BitField3 != FState.BitField3;
        }

        public bool IsModified => GetIsModified();

        #endregion

        #region Identity and kind

        public TObjectId ObjectID
        {
            get => FState.ObjectID;
            set
            {
                FState.ObjectID = value;
                // The data-model object gets the new ObjectID too; GUID below has no such forward.
                DMPrimitive?.SetProperty_ObjectID(value);
            }
        }

        public Guid GUID { get => FState.GUID; set => FState.GUID = value; }

        protected virtual string GetProperty_UniqueID() => FState.UniqueID;

        /// <summary>
        /// Null is stored as the empty string.
        /// </summary>
        protected virtual void SetProperty_UniqueID(string value) => FState.UniqueID = value ?? string.Empty;

        public string UniqueID { get => GetProperty_UniqueID(); set => SetProperty_UniqueID(value); }

        /// <summary>
        /// A new unique id: eight characters drawn from a new GUID.
        /// </summary>
        protected virtual void GenerateUniqueID()
        {
            // Format "N" writes the GUID as 32 hexadecimal digits without hyphens. The first
            // eight, upper-cased, become the id, written through the virtual setter.
            UniqueID = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        }

        /// <summary>
        /// Goes through the virtual GenerateUniqueID, so a kind's own scheme applies.
        /// </summary>
        public void ResetUniqueIds() => GenerateUniqueID();

        /// <summary>
        /// Gives a new GUID and leaves UniqueID as it is.
        /// </summary>
        public void ResetGuids() => GUID = Guid.NewGuid();

        public uint LocalUniqueID => FState.LocalUniqueID;

        /// <summary>
        /// Casts the ObjectID through int, so the result depends on both enums sharing numeric
        /// values.
        /// </summary>
        public TViewableObjectID GetState_ViewableObjectID() => (TViewableObjectID)(int)ObjectID;

        /// <summary>
        /// A primitive owned by a pad reports the pad's ObjectID; without a pad owner it reports
        /// its own.
        /// </summary>
        public TObjectId GetState_ObjectIdUseOwner() => PadOwner != null ? PadOwner.ObjectID : ObjectID;

        /// <summary>
        /// Locked is the inverse of the Moveable bit; TempLocked plays no part.
        /// </summary>
        public bool GetState_LockedUseOwner() => !Moveable();

        /// <summary>
        /// A type test on the implementation, so any subclass of GroupImplementation counts.
        /// </summary>
        public bool IsGroup() => this is GroupImplementation;

        public bool IsRoom() => false;

        public bool IsSmartUnion() => false;

        public bool IsSplitPlaneRegion() => false;

        /// <summary>
        /// Decided by the layer alone: a signal layer means electrical.
        /// </summary>
        public bool IsElectricalPrim() => Layer.IsSignalLayer();

        /// <summary>
        /// Net membership does not matter: a primitive that is only in a net is still free.
        /// </summary>
        public bool IsFreePrimitive() => !InComponent() && !InPolygon() && !InCoordinate() && !InDimension();

        /// <summary>
        /// The inverse of the EnableDraw bit.
        /// </summary>
        public bool IsHidden() => !EnableDraw();

        public virtual bool IsSaveable(TAdvPCBFileFormatVersion aRequiredVersion) => true;

        public bool IsEqualTo(Primitive p)
        {
            var other = ImplementationOf<PrimitiveImplementation>(p);
            // Equal when kind, location and layer match; the rectangle, flags and owners are not
            // compared. A null or non-primitive p gives false.
            return other != null && other.ObjectID == ObjectID && other.FState.X == FState.X && other.FState.Y == FState.Y && other.Layer == Layer;
        }

        public virtual bool IsRedundent() => false;

        public bool HasOwnPropertiesDialog() => false;

        #endregion

        #region Strings

        public string GetState_ObjectIDString() => ObjectID.ToString();

        public virtual string GetState_Identifier() => GetState_ObjectIDString();

        /// <summary>
        /// Built from the ObjectID string and the layer's string form, as "&lt;id&gt;
        /// (&lt;layer&gt;)".
        /// </summary>
        public virtual string GetState_DescriptorString() => GetState_ObjectIDString() + " (" + Layer + ")";

        /// <summary>
        /// Adds the location; for example, a primitive at 100, 200 gives "&lt;id&gt;
        /// (&lt;layer&gt;) at (100, 200)".
        /// </summary>
        public virtual string GetState_DetailString() => GetState_DescriptorString() + " at (" + x + ", " + y + ")";

        public string GetState_ShortDescriptorString() => GetState_ObjectIDString();

        public string IdentifierString => GetState_Identifier();

        public string DescriptorString => GetState_DescriptorString();

        public string DetailString => GetState_DetailString();

        /// <summary>
        /// The handle string is the UniqueID.
        /// </summary>
        public string GetState_Handle() => UniqueID;

        public string HelpObjectIDStrings() => GetState_ObjectIDString();

        #endregion

        #region Location and geometry

        /// <summary>
        /// Writes the state only; the rectangle and the data-model object stay untouched until
        /// SetState_XSizeYSize runs.
        /// </summary>
        public int x { get => FState.X; set => FState.X = value; }

        public int Getstate_x() => x;

        public int Getstate_y() => y;

        public int y { get => FState.Y; set => FState.Y = value; }

        public TCoordPointWrapper Location
        {
            // Each read builds a new point from x and y.
            get => new TCoordPointWrapper { x = x, y = y };
            // x is set before y, and the rectangle is not recomputed.
            set { x = value.x; y = value.y; }
        }

        /// <summary>
        /// Computes the bounding rectangle anew from the geometry (a plain primitive covers its
        /// location) and tells the host's data-model object; true when it changed.
        /// </summary>
        public virtual bool SetState_XSizeYSize()
        {
            // A plain primitive's rectangle is its point: at (100,200) it is lx=hx=100, ly=hy=200.
            return SetState_BoundingRectangle(new TCoordRectWrapper { lx = x, ly = y, hx = x, hy = y });
        }

        /// <summary>
        /// Stores the rectangle and tells the host's data-model object; true when it changed.
        /// </summary>
        protected bool SetState_BoundingRectangle(TCoordRectWrapper rect)
        {
            // The change is judged before the store, and the data-model object is told even when
            // nothing changed.
            var changed = !FState.BoundingRect.Equals(rect);
            FState.BoundingRect = rect;
            // Converted to the host's Basic.TCoordRect for the data-model object.
            DMPrimitive?.SetProperty_BoundingRectangle((Basic.TCoordRect)rect);
            return changed;
        }

        public override void GetState_BoundingRectangle(ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            // Returns the stored rectangle, which after a direct x or y write still holds the old
            // values.
            lowX = FState.BoundingRect.lx;
            lowY = FState.BoundingRect.ly;
            highX = FState.BoundingRect.hx;
            highY = FState.BoundingRect.hy;
        }

        /// <summary>
        /// For a plain primitive the selection rectangle is the stored one; kinds override it.
        /// </summary>
        public virtual void GetState_BoundingRectangleForSelection(ref int lowX, ref int lowY, ref int highX, ref int highY)
            => GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);

        public virtual void GetState_BoundingRectangleForPainting(ref int lowX, ref int lowY, ref int highX, ref int highY)
            => GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);

        public virtual void GetState_BoundingRectangleWithSolderMask(ref int lowX, ref int lowY, ref int highX, ref int highY)
            => GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);

        /// <summary>
        /// Not virtual, so every kind gets the stored rectangle for jumping.
        /// </summary>
        public void GetState_BoundingRectangle_ForJumping(ref int lowX, ref int lowY, ref int highX, ref int highY)
            => GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);

        public void GetState_BoundingRectangleChildren(ref int lowX, ref int lowY, ref int highX, ref int highY)
            => GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);

        /// <summary>
        /// The rectangle on one layer: the primitive's rectangle on its own layer, false on others.
        /// </summary>
        public virtual bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper l, ref int lowX, ref int lowY, ref int highX, ref int highY)
        {
            // The outputs are filled even for other layers; only the return value says whether
            // they apply.
            GetState_BoundingRectangle(ref lowX, ref lowY, ref highX, ref highY);
            return l == Layer;
        }

        /// <summary>
        /// Hit when the point lies in the bounding rectangle (its edges included).
        /// </summary>
        public virtual bool GetState_StrictHitTest(int hitX, int hitY)
        {
            // Edges count: for the point rectangle at (100,200), only (100,200) itself hits.
            int lx = 0, ly = 0, hx = 0, hy = 0;
            GetState_BoundingRectangle(ref lx, ref ly, ref hx, ref hy);
            return hitX >= lx && hitX <= hx && hitY >= ly && hitY <= hy;
        }

        /// <summary>
        /// Drag testing uses the same hit rule.
        /// </summary>
        public bool GetState_DragTest(int hitX, int hitY) => GetState_StrictHitTest(hitX, hitY);

        public virtual void MoveByXY(int ax, int ay)
        {
            // Moves, then recomputes the rectangle, which also reaches the data-model object.
            x += ax;
            y += ay;
            SetState_XSizeYSize();
        }

        /// <summary>
        /// Moves without computing the rectangle anew: the rectangle moves along.
        /// </summary>
        public virtual void FastMoveByXY(int ax, int ay)
        {
            // Skips the recompute and shifts the stored rectangle by the same offsets:
            // (100,200,100,200) moved by (5,-3) becomes (105,197,105,197). The data-model object
            // keeps the old rectangle until the next SetState_BoundingRectangle.
            x += ax;
            y += ay;
            FState.BoundingRect.lx += ax;
            FState.BoundingRect.hx += ax;
            FState.BoundingRect.ly += ay;
            FState.BoundingRect.hy += ay;
        }

        /// <summary>
        /// Converted to a relative move: going from (100,200) to (150,180) calls MoveByXY(50,-20).
        /// </summary>
        public void MoveToXY(int ax, int ay) => MoveByXY(ax - x, ay - y);

        public virtual void SetState_RotateAroundXY(int ax, int ay, double rotationAngle)
        {
            // Copied into locals because properties cannot be passed by ref;
            // BaseGeometry.RotateCoordsAroundXY changes the locals in place.
            int newX = x, newY = y;
            BaseGeometry.RotateCoordsAroundXY(ref newX, ref newY, ax, ay, rotationAngle);
            x = newX;
            y = newY;
            SetState_XSizeYSize();
        }

        /// <summary>
        /// Rotating about its own location leaves a plain primitive where it is; only the rectangle
        /// is recomputed.
        /// </summary>
        public void SetState_RotateBy(double rotationAngle) => SetState_RotateAroundXY(x, y, rotationAngle);

        /// <summary>
        /// A fixed 90 about the given point.
        /// </summary>
        public void FreeRotate(int ax, int ay) => SetState_RotateAroundXY(ax, ay, 90);

        public virtual void SetState_Mirror(int axis, TMirrorOperation mirrorOperation)
        {
            int newX = x, newY = y;
            // BaseGeometry.MirrorCoords changes the copied location about the axis, and the
            // rectangle is recomputed afterwards.
            BaseGeometry.MirrorCoords(ref newX, ref newY, axis, mirrorOperation);
            x = newX;
            y = newY;
            SetState_XSizeYSize();
        }

        /// <summary>
        /// Mirrors the primitive and puts it on the layer paired with its own.
        /// </summary>
        public void SetState_SwapToOtherSide(int axis, TMirrorOperation mirrorOperation)
        {
            // Geometry first, then layer, so overrides of SetState_Mirror still see the original
            // layer.
            SetState_Mirror(axis, mirrorOperation);
            SetState_SwapLayerPairs();
        }

        public virtual void SetState_SwapLayerPairs()
        {
            // Written through Layer, so the data-model object is told.
            Layer = OtherSideLayer(Layer);
        }

        /// <summary>
        /// The layer of the other board side (top and bottom signal, overlay, paste and solder
        /// layers); any other layer stays.
        /// </summary>
        private static TV7_LayerWrapper OtherSideLayer(TV7_LayerWrapper l)
        {
            // Each side-specific layer maps to its counterpart; for example, top overlay becomes
            // bottom overlay. Inner signal, mechanical and all other layers come back unchanged.
            if (l.IsTopLayer()) return TV7_LayerWrapper.BottomLayer();
            if (l.IsBottomLayer()) return TV7_LayerWrapper.TopLayer();
            if (l.IsTopOverlay()) return TV7_LayerWrapper.BottomOverlay();
            if (l.IsBottomOverlay()) return TV7_LayerWrapper.TopOverlay();
            if (l.IsTopPaste()) return TV7_LayerWrapper.BottomPaste();
            if (l.IsBottomPaste()) return TV7_LayerWrapper.TopPaste();
            if (l.IsTopSolder()) return TV7_LayerWrapper.BottomSolder();
            if (l.IsBottomSolder()) return TV7_LayerWrapper.TopSolder();
            return l;
        }

        public void SwapLayerPairsForCustomMaskLayers() => SetState_SwapLayerPairs();

        public virtual void SetState_LayersUsed()
        {
        }

        /// <summary>
        /// Hot spots and anchors of a plain primitive: its location (index 0).
        /// </summary>
        public bool ClosestHotSpot(int ax, int ay, ref int hotX, ref int hotY)
        {
            // The query point is ignored: the only hot spot is the location, and the answer is
            // always true.
            hotX = x;
            hotY = y;
            return true;
        }

        public bool ClosestAnchor_Coord(int ax, int ay, ref int anchorX, ref int anchorY) => ClosestHotSpot(ax, ay, ref anchorX, ref anchorY);

        public bool ClosestAnchor_Index(int ax, int ay, ref int anchorIndex)
        {
            anchorIndex = 0;
            return true;
        }

        public bool AnchorIndexToCoord(int anchorIndex, ref int anchorX, ref int anchorY)
        {
            // Any index but 0 is rejected, and the outputs keep the values passed in.
            if (anchorIndex != 0)
                return false;
            anchorX = x;
            anchorY = y;
            return true;
        }

        public virtual bool FillCoordinateCollection(ref Coordinates coordinates)
        {
            // The location is added on the primitive's layer; a null collection adds nothing and
            // gives false.
            coordinates?.AddPoint(x, y, Layer);
            return coordinates != null;
        }

        public bool FillCoordinateCollectionInRect(ref Coordinates coordinates, TCoordRectWrapper aRect)
        {
            // Edges count as inside. A point outside adds nothing and returns false; for example,
            // x=50 with lx=100.
            if (x < aRect.lx || x > aRect.hx || y < aRect.ly || y > aRect.hy)
                return false;
            return FillCoordinateCollection(ref coordinates);
        }

        public bool FillAnchorCoordinateCollection(ref Coordinates coordinates) => FillCoordinateCollection(ref coordinates);

        public bool FillAnchorCoordinateCollectionInRect(ref Coordinates coordinates, TCoordRectWrapper aRect) => FillCoordinateCollectionInRect(ref coordinates, aRect);

        public bool FillCoordinateCollectionForHotspot(ref Coordinates coordinates) => FillCoordinateCollection(ref coordinates);

        /// <summary>
        /// 0 when there is no owner board.
        /// </summary>
        public int GetBoardOriginX() => OwnerBoard?.OriginX ?? 0;

        public int GetBoardOriginY() => OwnerBoard?.OriginY ?? 0;

        #endregion

        #region Layer

        /// <summary>
        /// Virtual, so a kind can keep its layer elsewhere.
        /// </summary>
        protected virtual TV7_LayerWrapper GetInstance_Layer() => FState.Layer;

        protected virtual void SetInstance_Layer(TV7_LayerWrapper value)
        {
            // The data-model object is told every new layer.
            FState.Layer = value;
            DMPrimitive?.SetProperty_Layer(value);
        }

        public TV7_LayerWrapper Layer { get => GetInstance_Layer(); set => SetInstance_Layer(value); }

        /// <summary>
        /// For a plain primitive, the placement layer is the current one.
        /// </summary>
        protected virtual TV7_LayerWrapper GetDefaultLayer() => Layer;

        public virtual TV7_LayerWrapper DefaultLayerForPlacement() => GetDefaultLayer();

        /// <summary>
        /// No forbidden layers: the result is null, not an empty set.
        /// </summary>
        public virtual IPCB_LayerSet GetForbiddenLayers() => null;

        public IMechanicalLayerKindMap LayerKindMap { get => FState.LayerKindMap; set => FState.LayerKindMap = value; }

        /// <summary>
        /// Moves a mechanical primitive to the layer that the map gives for the kind.
        /// </summary>
        public bool TryReplaceLayerByKind(IMechanicalLayerKindMap aLayerKindMap, TMechanicalLayerKind aKind, Primitive aBoard)
        {
            // Only primitives on a mechanical layer are moved; a null map gives false.
            if (aLayerKindMap == null || !Layer.IsMechanicalLayer())
                return false;
            // The first map entry of the given kind decides; later entries of the same kind are
            // never looked at.
            for (int i = 0; i < aLayerKindMap.MapSize(); i++)
            {
                var item = aLayerKindMap.GetMapPairItem(i);
                if (item.Kind != aKind)
                    continue;
                // Already on the mapped layer: false, and nothing changes.
                if ((TV7_LayerWrapper)item.Layer == Layer)
                    return false;
                // For example, with map entries (kind A, mechanical 2) and (kind B, mechanical 5),
                // kind B moves a primitive on mechanical 1 to mechanical 5 and returns true.
                Layer = item.Layer;
                return true;
            }
            return false;
        }

        public bool TryReplaceLayerByKindMap(IMechanicalLayerKindMap aLayerKindMap, Primitive aBoard)
        {
            // The primitive's own LayerKindMap gives the kind of its current layer, and
            // aLayerKindMap then gives the layer for that kind. Without an own map the result is
            // false.
            var kindMap = LayerKindMap;
            if (kindMap == null)
                return false;
            for (int i = 0; i < kindMap.MapSize(); i++)
            {
                var item = kindMap.GetMapPairItem(i);
                // For example, the own map says mechanical 3 is kind K and aLayerKindMap maps K to
                // mechanical 7, so a primitive on mechanical 3 moves to mechanical 7.
                if ((TV7_LayerWrapper)item.Layer == Layer)
                    return TryReplaceLayerByKind(aLayerKindMap, item.Kind, aBoard);
            }
            return false;
        }

        public virtual void TryReplaceLayerByLayer(Primitive aBoard, ILayersMap aLayerMap)
        {
            // A null map, or a layer the map does not know, leaves the layer as it is.
            if (aLayerMap != null && aLayerMap.LayerExists(Layer))
                Layer = aLayerMap.GetState_Layer(Layer);
        }

        /// <summary>
        /// A plain primitive defines no mask on any layer, so HasMaskExpansion is false too.
        /// </summary>
        public virtual bool MaskIsDefinedOnLayer(TV7_LayerWrapper aLayer) => false;

        #endregion

        #region Flags

        /// <summary>
        /// True when any of the masked bits is set.
        /// </summary>
        private bool GetFlag1(int mask) => (FState.BitField1 & mask) != 0;

        /// <summary>
        /// Sets or clears the masked bits. For example, 0b0101 with mask 0b0010 set gives 0b0111,
        /// and 0b0101 with mask 0b0100 cleared gives 0b0001.
        /// </summary>
        private void SetFlag1(int mask, bool value) => FState.BitField1 = (ushort)(value ? FState.BitField1 | mask : FState.BitField1 & ~mask);

        private bool GetFlag2(int mask) => (FState.Bitfield2 & mask) != 0;

        /// <summary>
        /// The same for the byte-wide second field; the cast keeps the low eight bits.
        /// </summary>
        private void SetFlag2(int mask, bool value) => FState.Bitfield2 = (byte)(value ? FState.Bitfield2 | mask : FState.Bitfield2 & ~mask);

        private bool GetFlag3(int mask) => (FState.BitField3 & mask) != 0;

        private void SetFlag3(int mask, bool value) => FState.BitField3 = (ushort)(value ? FState.BitField3 | mask : FState.BitField3 & ~mask);

        /// <summary>
        /// Raw access to whole words, which skips the data-model forwards that the single-bit
        /// setters make.
        /// </summary>
        public ushort BitField1 { get => FState.BitField1; set => FState.BitField1 = value; }

        public byte Bitfield2 { get => FState.Bitfield2; set => FState.Bitfield2 = value; }

        public ushort Bitfield3 { get => FState.BitField3; set => FState.BitField3 = value; }

        /// <summary>
        /// These bits live only in BitField1, and their setters tell no one else.
        /// </summary>
        public bool MiscFlag1() => GetFlag1(PrimitiveFlags.miscFlag1BitMask);
        public void SetMiscFlag1(bool b) => SetFlag1(PrimitiveFlags.miscFlag1BitMask, b);
        public bool MiscFlag2() => GetFlag1(PrimitiveFlags.miscFlag2BitMask);
        public void SetMiscFlag2(bool b) => SetFlag1(PrimitiveFlags.miscFlag2BitMask, b);
        public bool MiscFlag3() => GetFlag1(PrimitiveFlags.miscFlag3BitMask);
        public void SetMiscFlag3(bool b) => SetFlag1(PrimitiveFlags.miscFlag3BitMask, b);
        public bool DRCError() => GetFlag1(PrimitiveFlags.dRCErrorBitMask);
        /// <summary>
        /// This bit also decides DRCState and DrawUsingViolationColor.
        /// </summary>
        public void SetRealTimeDRCError(bool b) => SetFlag1(PrimitiveFlags.dRCErrorBitMask, b);
        public bool PrimUsed() => GetFlag1(PrimitiveFlags.usedBitMask);
        public void SetPrimUsed(bool b) => SetFlag1(PrimitiveFlags.usedBitMask, b);
        /// <summary>
        /// GetState_LockedUseOwner reads this bit inverted.
        /// </summary>
        public bool Moveable() => GetFlag1(PrimitiveFlags.moveableBitMask);
        public void SetMoveable(bool b) => SetFlag1(PrimitiveFlags.moveableBitMask, b);
        public bool EnableDraw() => GetFlag1(PrimitiveFlags.enableDrawBitMask);
        public void SetEnableDraw(bool b) => SetFlag1(PrimitiveFlags.enableDrawBitMask, b);
        public bool AllowGlobalEdit() => GetFlag1(PrimitiveFlags.globalEditAllowedBitMask);
        public void SetAllowGlobalEdit(bool b) => SetFlag1(PrimitiveFlags.globalEditAllowedBitMask, b);
        public bool PolygonOutline() => GetFlag1(PrimitiveFlags.polygonOutlineBitMask);
        public void SetPolygonOutline(bool b) => SetFlag1(PrimitiveFlags.polygonOutlineBitMask, b);
        public bool TempLocked() => GetFlag1(PrimitiveFlags.tempLockedBitMask);
        public void SetTempLocked(bool b) => SetFlag1(PrimitiveFlags.tempLockedBitMask, b);
        public bool IsTestPoint_Top() => GetFlag1(PrimitiveFlags.testPoint_TopBitMask);
        /// <summary>
        /// Virtual, so kinds can react; SwapFabricationTestPoint goes through these setters.
        /// </summary>
        public virtual void SetIsTestPoint_Top(bool b) => SetFlag1(PrimitiveFlags.testPoint_TopBitMask, b);
        public bool IsTestPoint_Bottom() => GetFlag1(PrimitiveFlags.testPoint_BottomBitMask);
        public virtual void SetIsTestPoint_Bottom(bool b) => SetFlag1(PrimitiveFlags.testPoint_BottomBitMask, b);
        public bool TearDrop() => GetFlag1(PrimitiveFlags.tearDropBitMask);
        public void SetTearDrop(bool b) => SetFlag1(PrimitiveFlags.tearDropBitMask, b);
        public bool UserRouted { get => GetFlag1(PrimitiveFlags.userRoutedBitMask); set => SetFlag1(PrimitiveFlags.userRoutedBitMask, value); }

        public bool IsKeepout() => GetFlag1(PrimitiveFlags.keepoutBitMask);

        public virtual void SetIsKeepout(bool b)
        {
            SetFlag1(PrimitiveFlags.keepoutBitMask, b);
            // The keepout bit is also passed to the data-model object.
            DMPrimitive?.SetIsKeepout(b);
        }

        /// <summary>
        /// A primitive on the keepout layer is a keepout.
        /// </summary>
        public void SetKeepoutIfPrimOnKeepOutLayer()
        {
            // Only ever sets the keepout bit; a primitive off the keepout layer keeps whatever it
            // had.
            if (Layer.IsKeepOutLayer())
                SetIsKeepout(true);
        }

        /// <summary>
        /// Written through the virtual SetProperty_Selected. The bit sits in BitField1, so
        /// selection counts for GetIsModified.
        /// </summary>
        public bool Selected { get => GetFlag1(PrimitiveFlags.selectedBitMask); set => SetProperty_Selected(value); }

        public virtual void SetProperty_Selected(bool b) => SetSelectedBitField(b);

        /// <summary>
        /// The plain bit write that SetProperty_Selected ends in for a plain primitive.
        /// </summary>
        public virtual void SetSelectedBitField(bool b) => SetFlag1(PrimitiveFlags.selectedBitMask, b);

        public bool InBoard() => GetFlag2(PrimitiveFlags.kBitfield2InBoardBitMask);

        /// <summary>
        /// A primitive that was once in a board keeps WasInBoard.
        /// </summary>
        public void SetInBoard(bool b)
        {
            // WasInBoard is set with InBoard but not cleared with it. Only SetState_Default, a
            // CopyTo from a primitive without it, or a raw Bitfield2 write clears it.
            SetFlag2(PrimitiveFlags.kBitfield2InBoardBitMask, b);
            if (b)
                SetFlag2(PrimitiveFlags.kBitField2WasInBoard, true);
            // The data-model object is told of both setting and clearing.
            DMPrimitive?.SetInBoard(b);
        }

        public bool WasInBoard => GetFlag2(PrimitiveFlags.kBitField2WasInBoard);
        public bool InPolygon() => GetFlag2(PrimitiveFlags.kBitfield2InPolygonBitMask);
        /// <summary>
        /// Polygon, unshelving, coordinate and dimension membership stay local; only board,
        /// component and net membership are passed on.
        /// </summary>
        public void SetInPolygon(bool b) => SetFlag2(PrimitiveFlags.kBitfield2InPolygonBitMask, b);
        public bool InPolygonUnshelving() => GetFlag2(PrimitiveFlags.kBitfield2InPolygonUnshelvingBitMask);
        public void SetInPolygonUnshelving(bool b) => SetFlag2(PrimitiveFlags.kBitfield2InPolygonUnshelvingBitMask, b);
        public bool InComponent() => GetFlag2(PrimitiveFlags.kBitfield2InComponentBitMask);

        public void SetInComponent(bool b)
        {
            SetFlag2(PrimitiveFlags.kBitfield2InComponentBitMask, b);
            DMPrimitive?.SetInComponent(b);
        }

        public bool InNet() => GetFlag2(PrimitiveFlags.kBitfield2InNetBitMask);

        public void SetInNet(bool b)
        {
            SetFlag2(PrimitiveFlags.kBitfield2InNetBitMask, b);
            DMPrimitive?.SetInNet(b);
        }

        public bool InCoordinate() => GetFlag2(PrimitiveFlags.kBitfield2InCoordinateBitMask);
        public void SetInCoordinate(bool b) => SetFlag2(PrimitiveFlags.kBitfield2InCoordinateBitMask, b);
        public bool InDimension() => GetFlag2(PrimitiveFlags.kBitfield2InDimensionBitMask);
        public void SetInDimension(bool b) => SetFlag2(PrimitiveFlags.kBitfield2InDimensionBitMask, b);

        /// <summary>
        /// Tented only when both sides are.
        /// </summary>
        public bool IsTenting() => IsTenting_Top() && IsTenting_Bottom();

        public void SetIsTenting(bool b)
        {
            // Goes through the virtual side setters, so kinds that keep tenting elsewhere are
            // respected.
            SetIsTenting_Top(b);
            SetIsTenting_Bottom(b);
        }

        public virtual bool IsTenting_Top() => GetFlag3(PrimitiveFlags.kBitField3TentingTop);
        public virtual void SetIsTenting_Top(bool b) => SetFlag3(PrimitiveFlags.kBitField3TentingTop, b);
        public virtual bool IsTenting_Bottom() => GetFlag3(PrimitiveFlags.kBitField3TentingBottom);
        public virtual void SetIsTenting_Bottom(bool b) => SetFlag3(PrimitiveFlags.kBitField3TentingBottom, b);

        public void SwapTenting()
        {
            // Read before either write, so the two sides really trade values.
            var top = IsTenting_Top();
            SetIsTenting_Top(IsTenting_Bottom());
            SetIsTenting_Bottom(top);
        }

        public void SwapFabricationTestPoint()
        {
            var top = IsTestPoint_Top();
            SetIsTestPoint_Top(IsTestPoint_Bottom());
            SetIsTestPoint_Bottom(top);
        }

        /// <summary>
        /// Kept outside FState, so CopyTo and SetState_Default leave them as they are. Paste starts
        /// enabled on both sides.
        /// </summary>
        private bool FIsAssyTestPoint_Top, FIsAssyTestPoint_Bottom, FIsPasteEnabled_Top = true, FIsPasteEnabled_Bottom = true;

        public virtual bool IsAssyTestPoint_Top() => FIsAssyTestPoint_Top;
        public virtual void SetIsAssyTestPoint_Top(bool b) => FIsAssyTestPoint_Top = b;
        public virtual bool IsAssyTestPoint_Bottom() => FIsAssyTestPoint_Bottom;
        public virtual void SetIsAssyTestPoint_Bottom(bool b) => FIsAssyTestPoint_Bottom = b;

        public void SwapAssemblyTestPoint()
        {
            var top = IsAssyTestPoint_Top();
            SetIsAssyTestPoint_Top(IsAssyTestPoint_Bottom());
            SetIsAssyTestPoint_Bottom(top);
        }

        public bool IsPasteEnabled_Top() => FIsPasteEnabled_Top;
        public void SetIsPasteEnabled_Top(bool b) => FIsPasteEnabled_Top = b;
        public bool IsPasteEnabled_Bottom() => FIsPasteEnabled_Bottom;
        public void SetIsPasteEnabled_Bottom(bool b) => FIsPasteEnabled_Bottom = b;

        /// <summary>
        /// Enabled only while it is enabled itself and by none of its owners disabled.
        /// </summary>
        public bool Enabled
        {
            // For example, Enabled_Direct true with the net disabled gives false.
            get => Enabled_Direct && Enabled_vNet && Enabled_vPolygon && Enabled_vComponent && Enabled_vCoordinate && Enabled_vDimension;
            // Only the direct part is written, so the getter can still read false after setting
            // true.
            set => Enabled_Direct = value;
        }

        /// <summary>
        /// Stored as "not enabled" bits, so the zeroed BitField3 of a new or reset state means
        /// enabled everywhere.
        /// </summary>
        public bool Enabled_Direct { get => !GetFlag3(PrimitiveFlags.kBitField3NotEnabled_Direct); set => SetFlag3(PrimitiveFlags.kBitField3NotEnabled_Direct, !value); }
        public bool Enabled_vNet { get => !GetFlag3(PrimitiveFlags.kBitField3NotEnabled_vNet); set => SetFlag3(PrimitiveFlags.kBitField3NotEnabled_vNet, !value); }
        public bool Enabled_vPolygon { get => !GetFlag3(PrimitiveFlags.kBitField3NotEnabled_vPolygon); set => SetFlag3(PrimitiveFlags.kBitField3NotEnabled_vPolygon, !value); }
        public bool Enabled_vComponent { get => !GetFlag3(PrimitiveFlags.kBitField3NotEnabled_vComponent); set => SetFlag3(PrimitiveFlags.kBitField3NotEnabled_vComponent, !value); }
        public bool Enabled_vCoordinate { get => !GetFlag3(PrimitiveFlags.kBitField3NotEnabled_vCoordinate); set => SetFlag3(PrimitiveFlags.kBitField3NotEnabled_vCoordinate, !value); }
        public bool Enabled_vDimension { get => !GetFlag3(PrimitiveFlags.kBitField3NotEnabled_vDimension); set => SetFlag3(PrimitiveFlags.kBitField3NotEnabled_vDimension, !value); }
        /// <summary>
        /// SetState_Preview writes this bit.
        /// </summary>
        public bool DrawAsPreview { get => GetFlag3(PrimitiveFlags.kBitField3DrawAsPreview); set => SetFlag3(PrimitiveFlags.kBitField3DrawAsPreview, value); }
        public bool IsPreRoute { get => GetFlag3(PrimitiveFlags.kBitField3IsPreRoute); set => SetFlag3(PrimitiveFlags.kBitField3IsPreRoute, value); }
        public bool DanglingEnd1 { get => GetFlag3(PrimitiveFlags.kBitField3DangingEnd1); set => SetFlag3(PrimitiveFlags.kBitField3DangingEnd1, value); }
        public bool DanglingEnd2 { get => GetFlag3(PrimitiveFlags.kBitField3DangingEnd2); set => SetFlag3(PrimitiveFlags.kBitField3DangingEnd2, value); }
        public bool ForceHollowDashedDraw { get => GetFlag3(PrimitiveFlags.kBitField3ForceHollowDashedDraw); set => SetFlag3(PrimitiveFlags.kBitField3ForceHollowDashedDraw, value); }
        public bool DynamicDraw { get => GetFlag3(PrimitiveFlags.kBitField3DynamicDraw); set => SetFlag3(PrimitiveFlags.kBitField3DynamicDraw, value); }
        public bool ForceHollowHatchedDraw { get => GetFlag3(PrimitiveFlags.kBitField3ForceHollowHatchDraw); set => SetFlag3(PrimitiveFlags.kBitField3ForceHollowHatchDraw, value); }
        public bool PrimitiveInBackground { get => GetFlag3(PrimitiveFlags.kBitField3InBackground); set => SetFlag3(PrimitiveFlags.kBitField3InBackground, value); }

        /// <summary>
        /// The selection memory bits as one byte; InSelectionMemory reads and writes through it.
        /// </summary>
        public byte SelectionMemoryFlags { get => FState.SelectionMemoryFlags; set => FState.SelectionMemoryFlags = value; }

        /// <summary>
        /// The eight selection memories, one bit each of SelectionMemoryFlags.
        /// </summary>
        public TSelectionMemory InSelectionMemory => new TSelectionMemory(this);

        public sealed class TSelectionMemory
        {
            private readonly PrimitiveImplementation FOwner;

            public TSelectionMemory(PrimitiveImplementation aOwner) => FOwner = aOwner;

            public bool this[int aMemoryIndex]
            {
                // The index selects a mask from PrimitiveFlags.kSelectionMemoryMask; true when
                // that bit is set.
                get => (FOwner.SelectionMemoryFlags & PrimitiveFlags.kSelectionMemoryMask[aMemoryIndex]) != 0;
                set
                {
                    var mask = PrimitiveFlags.kSelectionMemoryMask[aMemoryIndex];
                    // Sets or clears only that bit; for example, flags 0 with memory 2 set become
                    // kSelectionMemoryMask[2].
                    FOwner.SelectionMemoryFlags = (byte)(value ? FOwner.SelectionMemoryFlags | mask : FOwner.SelectionMemoryFlags & ~mask);
                }
            }
        }

        #endregion

        #region Owners and links

        /// <summary>
        /// Written through the virtual SetState_Board.
        /// </summary>
        public Board OwnerBoard { get => FState.OwnerBoard; set => SetState_Board(value); }

        public virtual void SetState_Board(Board board) => FState.OwnerBoard = board;

        /// <summary>
        /// Owner groups held in FState: clones share them, CopyTo overwrites them, and
        /// SetState_Default clears them.
        /// </summary>
        public Group vNet { get => FState.vNet; set => FState.vNet = value; }
        public Group vComponent { get => FState.vComponent; set => FState.vComponent = value; }
        public Group vPolygon { get => FState.vPolygon; set => FState.vPolygon = value; }
        public Group vCoordinate { get => FState.vCoordinate; set => FState.vCoordinate = value; }
        public Group vDimension { get => FState.vDimension; set => FState.vDimension = value; }
        public Group vLibComponent { get => FState.vLibComponent; set => FState.vLibComponent = value; }
        /// <summary>
        /// Links to other primitives, stored as given; no back-link is set on the other side.
        /// </summary>
        public Primitive PadOwner { get => FState.PadOwner; set => FState.PadOwner = value; }
        public Primitive SharedUnionOwner { get => FState.SharedUnionOwner; set => FState.SharedUnionOwner = value; }
        public Primitive vNext { get => FState.vNext; set => FState.vNext = value; }
        public Primitive vPrev { get => FState.vPrev; set => FState.vPrev = value; }
        public Primitive vTail { get => FState.vTail; set => FState.vTail = value; }
        public Primitive BackConnectedPrim { get => FState.BackConnectedPrim; set => FState.BackConnectedPrim = value; }
        public Primitive ForwardConnectedPrim { get => FState.ForwardConnectedPrim; set => FState.ForwardConnectedPrim = value; }
        public IPCB_SharedUnion vSharedUnion { get => FState.vSharedUnion; set => FState.vSharedUnion = value; }
        /// <summary>
        /// HandleClear drops this reference.
        /// </summary>
        public Container Violations { get => FState.Violations; set => FState.Violations = value; }

        /// <summary>
        /// 0 when there is no container.
        /// </summary>
        public int ViolationCount() => Violations?.Count() ?? 0;

        public Group GetLogicalNet() => vNet;
        public Group GetLogicalComponent() => vComponent;
        public Group GetLogicalPolygon() => vPolygon;
        public Group GetLogicalDifferentialPair() => null;

        /// <summary>
        /// Adds this primitive's net to the list once.
        /// </summary>
        public void GatherConnectedNets(Container aNetList)
        {
            // Adds nothing when the net or the list is null, or when the net is already listed.
            if (vNet != null && aNetList != null && aNetList.IndexOf(vNet) < 0)
                aNetList.Insert(vNet);
        }

        public bool GetTouchingTracksArcs(Container aTouchingPrims, bool aIsLastState, bool aTreatViasAsTracks) => false;

        public void GetTouchedPadVia(Container aNonNetPrimsToCheck, TV7_LayerWrapper aLayer)
        {
        }

        public bool NeedsToProcessSharedUnion() => vSharedUnion != null;

        public void NewSharedUnion()
        {
            // Clears both the union and its owner.
            vSharedUnion = null;
            SharedUnionOwner = null;
        }

        /// <summary>
        /// A plain primitive expands into itself.
        /// </summary>
        public void ExpandPrimitive(Action<Primitive> aProc) => aProc?.Invoke(PrimitiveWrapper);

        /// <summary>
        /// No transformation: the primitive itself comes back.
        /// </summary>
        public Primitive ApplyPadTransformation(bool aAplyExtendData) => PrimitiveWrapper;

        public void RevertPadTransformation()
        {
        }

        public void ApplyPadSpecificProperties(Pad aPad)
        {
        }

        #endregion

        #region Registration, view and handle hooks

        public virtual void On_RegisterWithPrimaryWarehouse()
        {
        }

        public virtual void On_CancelPrimaryWarehouseRegistration()
        {
        }

        /// <summary>
        /// Goes through SetInBoard, so WasInBoard is set and the data-model object is told;
        /// cancelling clears InBoard only.
        /// </summary>
        public virtual void On_RegisterWithSpatialWarehouse(Primitive aBoard) => SetInBoard(true);

        public virtual void On_CancelSpatialWarehouseRegistration(Primitive aBoard) => SetInBoard(false);

        /// <summary>
        /// Recomputes the rectangle, which also updates the data-model object.
        /// </summary>
        public void RepositionInSpatialTree() => SetState_XSizeYSize();

        /// <summary>
        /// Only marks the redraw flag; RemoveFromGraphicalView clears it.
        /// </summary>
        public void HighLight() => QueuedForRedraw = true;

        /// <summary>
        /// Forgets the connectivity node pointer.
        /// </summary>
        public void ConnectivelyInValidate() => vConnectiveNode = IntPtr.Zero;

        public void HideNetConnects()
        {
        }

        public void ShowNetConnects()
        {
        }

        public void HideNetJumpers()
        {
        }

        public void ShowNetJumpers()
        {
        }

        public void RemoveFromGraphicalView() => QueuedForRedraw = false;

        public void ResetIndex() => vIndex = 0;

        public void NormalizeComponentRotation()
        {
        }

        public virtual bool HandleNeeded() => false;

        /// <summary>
        /// Records whether a handle is needed, which is false for a plain primitive.
        /// </summary>
        public void CreateHandle() => FState.HandleAllocated = HandleNeeded();

        public void DestroyHandle() => FState.HandleAllocated = false;

        /// <summary>
        /// Drops the pushed state through ClearLastState.
        /// </summary>
        public void HandleBeforeClear() => ClearLastState();

        public void HandleClear()
        {
            // Drops the violations reference and disposes the expression-result cache.
            Violations = null;
            ExpressionResults_Clear();
        }

        public bool DisplayOnHiddenLayers() => false;

        /// <summary>
        /// The violation colour is used only while the DRC error bit is set.
        /// </summary>
        public virtual bool DrawUsingViolationColor() => DRCError();

        /// <summary>
        /// The highlight colour and DRCErrorColor both read the preview colour.
        /// </summary>
        public uint GetHighLightColor() => FState.PreviewColor;

        public void SetState_Preview(bool enable, uint color, float opacity, int z, int height, float sX, float sY, float sZ)
        {
            // Only the enable bit, colour and opacity are kept; z, height and the scale factors
            // are not stored.
            DrawAsPreview = enable;
            PreviewColor = color;
            PreviewOpacity = opacity;
        }

        public bool QueuedForRedraw { get => FState.QueuedForRedraw; set => FState.QueuedForRedraw = value; }
        public uint PreviewColor { get => FState.PreviewColor; set => FState.PreviewColor = value; }
        public float PreviewOpacity { get => FState.PreviewOpacity; set => FState.PreviewOpacity = value; }
        public bool InDRCCheck { get => FState.InDRCCheck; set => FState.InDRCCheck = value; }
        /// <summary>
        /// Derived from the DRC error bit, never stored.
        /// </summary>
        public TDRCState DRCState => DRCError() ? TDRCState.drcViolation : TDRCState.drcNone;
        public uint DRCErrorColor => FState.PreviewColor;
        public IntPtr FPGAPin { get => FState.FPGAPin; set => FState.FPGAPin = value; }
        public IntPtr vConnectiveNode { get => FState.vConnectiveNode; set => FState.vConnectiveNode = value; }
        public int vIndexForSave { get => FState.vIndexForSave; set => FState.vIndexForSave = value; }
        public ushort vIndex { get => FState.vIndex; set => FState.vIndex = value; }
        public ushort vTag { get => FState.vTag; set => FState.vTag = value; }
        public int UnionID { get => FState.UnionID; set => FState.UnionID = value; }
        /// <summary>
        /// Another name for UnionID.
        /// </summary>
        public int UnionIndex { get => UnionID; set => UnionID = value; }
        public uint CreationTimestamp { get => FState.CreationTimestamp; set => FState.CreationTimestamp = value; }
        public uint TouchTimestamp { get => FState.TouchTimestamp; set => FState.TouchTimestamp = value; }
        public uint DeletionTimestamp { get => FState.DeletionTimestamp; set => FState.DeletionTimestamp = value; }
        public bool IsEmbeddedComponentCavity => false;

        protected virtual int GetOperState_SubPolyIndex() => FState.SubPolyIndex;
        protected virtual void SetOperState_SubPolyIndex(int value) => FState.SubPolyIndex = value;
        public int SubPolyIndex { get => GetOperState_SubPolyIndex(); set => SetOperState_SubPolyIndex(value); }

        protected virtual double GetState_PropagationDelay() => FState.PropagationDelay;
        protected virtual void SetState_PropagationDelay(double value) => FState.PropagationDelay = value;
        public double PropagationDelay { get => GetState_PropagationDelay(); set => SetState_PropagationDelay(value); }

        /// <summary>
        /// Created on first read. While CreateData3D returns null, every read asks again.
        /// </summary>
        public T3DData Data3D => FData3D ??= CreateData3D();

        /// <summary>
        /// Reading Data3D here triggers the lazy creation.
        /// </summary>
        public bool IsData3DDefined() => Data3D != null;

        /// <summary>
        /// Null when there is no data-model object or it is not a geometric one.
        /// </summary>
        public IPCBDM_GeometricPrimitive DMGeometricPrimitive() => DMPrimitive as IPCBDM_GeometricPrimitive;

        #endregion

        #region Parameters and user import

        /// <summary>
        /// Empty hook; every versioned import below routes here.
        /// </summary>
        public virtual void Import_FromParameters(IParameterList parameters)
        {
        }

        public virtual void Export_ToParameters(IParameterList parameters)
        {
        }

        public void Import_FromParameters_Version3(IParameterList parameters) => Import_FromParameters(parameters);
        /// <summary>
        /// Always reports success.
        /// </summary>
        public bool Export_ToParameters_Version3(IParameterList parameters) { Export_ToParameters(parameters); return true; }
        public void Import_FromParameters_Version4(IParameterList parameters) => Import_FromParameters(parameters);
        public void Export_ToParameters_Version4(IParameterList parameters) => Export_ToParameters(parameters);
        public void Import_FromParameters_Version6(IParameterList parameters) => Import_FromParameters(parameters);
        public void Export_ToParameters_Version6(IParameterList parameters) => Export_ToParameters(parameters);
        public void Import_FromParameters_Version7(IParameterList parameters) => Import_FromParameters(parameters);
        public void Export_ToParameters_Version7(IParameterList parameters) => Export_ToParameters(parameters);
        public void Import_FromParameters_CustomPadShape(IParameterList parameters) => Import_FromParameters(parameters);
        public void Export_ToParameters_CustomPadShape(IParameterList parameters) => Export_ToParameters(parameters);

        public int RequiredParamterSpace() => 0;

        public bool SetState_FromParameters(IParameterList parameters)
        {
            // Always returns true once the import hook has run.
            Import_FromParameters(parameters);
            return true;
        }

        public bool PrepareForParametricPlacement(IParameterList parameters) => SetState_FromParameters(parameters);

        /// <summary>
        /// A change made by the user: pre-process, execute, post-process.
        /// </summary>
        public TChangeScope Import_FromUser(object aGraphicalInterface)
        {
            // BeginModify pushes the state. If Execute throws, post-processing is skipped and the
            // change stays open.
            Import_FromUser_PreProcess();
            var result = Import_FromUser_Execute(aGraphicalInterface);
            Import_FromUser_PostProcess();
            return result;
        }

        public void Import_FromUser_PreProcess() => BeginModify();

        public virtual TChangeScope Import_FromUser_Execute(object aGraphicalInterface) => default;

        /// <summary>
        /// Always ends the change; it never cancels it.
        /// </summary>
        public virtual void Import_FromUser_PostProcess() => EndModify();

        #endregion

        #region Keepout and masks

        protected virtual TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions() => FState.KeepoutRestrictions;
        protected virtual void SetProperty_KeepoutRestrictions(TKeepoutRestrictionsSet value) => FState.KeepoutRestrictions = value;
        public TKeepoutRestrictionsSet KeepoutRestrictions { get => GetProperty_KeepoutRestrictions(); set => SetProperty_KeepoutRestrictions(value); }

        /// <summary>
        /// Keepout is never enabled for a plain primitive.
        /// </summary>
        protected virtual bool Get_KeepoutEnabled() => false;
        public bool KeepoutEnabled => Get_KeepoutEnabled();

        public virtual bool InKeepoutRestriction(TKeepoutRestrictionsSet aKeepoutRestrictionsSet) => false;

        /// <summary>
        /// Any layer that is not a paste-mask layer is treated as solder mask.
        /// </summary>
        public virtual int MaskExpansion(TV7_LayerWrapper maskLayer) => maskLayer.IsPasteMaskLayer() ? PasteMaskExpansion : SolderMaskExpansion;

        public bool HasMaskExpansion(TV7_LayerWrapper maskLayer) => MaskIsDefinedOnLayer(maskLayer);
        /// <summary>
        /// Paste expansion follows the enabled flag, and solder expansion is always reported.
        /// </summary>
        public bool HasPasteMaskExpansion() => PasteMaskEnabled;
        public bool HasSolderMaskExpansion() => true;

        public bool PasteMaskEnabled { get => FState.PasteMaskEnabled; set => FState.PasteMaskEnabled = value; }
        public bool PasteMaskManualEnabled { get => FState.PasteMaskManualEnabled; set => FState.PasteMaskManualEnabled = value; }
        public bool PasteMaskUsePercent { get => FState.PasteMaskUsePercent; set => FState.PasteMaskUsePercent = value; }
        public bool PasteMaskManualUsePercent { get => FState.PasteMaskManualUsePercent; set => FState.PasteMaskManualUsePercent = value; }
        public double PasteMaskPercent { get => FState.PasteMaskPercent; set => FState.PasteMaskPercent = value; }
        public double PasteMaskManualPercent { get => FState.PasteMaskManualPercent; set => FState.PasteMaskManualPercent = value; }
        /// <summary>
        /// The Direct and plain forms share one field here.
        /// </summary>
        public int PasteMaskManualExpansionDirect { get => FState.PasteMaskManualExpansion; set => FState.PasteMaskManualExpansion = value; }
        public int PasteMaskManualExpansion { get => FState.PasteMaskManualExpansion; set => FState.PasteMaskManualExpansion = value; }
        public TMaskExpansionMode PasteMaskExpansionModeDirect { get => FState.PasteMaskExpansionMode; set => FState.PasteMaskExpansionMode = value; }

        protected virtual TMaskExpansionMode GetState_PasteMaskExpansionMode() => FState.PasteMaskExpansionMode;
        protected virtual void SetState_PasteMaskExpansionMode(TMaskExpansionMode value) => FState.PasteMaskExpansionMode = value;
        public TMaskExpansionMode PasteMaskExpansionMode { get => GetState_PasteMaskExpansionMode(); set => SetState_PasteMaskExpansionMode(value); }

        /// <summary>
        /// The manual expansion when the mode is manual, else the one the rules give.
        /// </summary>
        public int PasteMaskExpansion
        {
            // Manual mode reads the stored value; any other mode asks the rules, which give 0
            // here.
            get => PasteMaskExpansionMode == TMaskExpansionMode.eMaskExpansionMode_Manual ? PasteMaskManualExpansion : GetState_Calculated_PasteMaskExpansion();
            // Writes the manual value but leaves the mode as it is, so in rule mode setting 50
            // still reads back 0 here.
            set => PasteMaskManualExpansion = value;
        }

        public int SolderMaskManualExpansionDirect { get => FState.SolderMaskManualExpansion; set => FState.SolderMaskManualExpansion = value; }
        public int SolderMaskManualExpansion { get => FState.SolderMaskManualExpansion; set => FState.SolderMaskManualExpansion = value; }
        public TMaskExpansionMode SolderMaskExpansionModeDirect { get => FState.SolderMaskExpansionMode; set => FState.SolderMaskExpansionMode = value; }

        protected virtual TMaskExpansionMode GetState_SolderMaskExpansionMode() => FState.SolderMaskExpansionMode;
        /// <summary>
        /// The getter is virtual; the setter writes the state directly.
        /// </summary>
        public TMaskExpansionMode SolderMaskExpansionMode { get => GetState_SolderMaskExpansionMode(); set => FState.SolderMaskExpansionMode = value; }

        public int SolderMaskExpansion
        {
            // Outside manual mode, a plain primitive reads
            // Rule_AbstractConsts.cDefault_SolderMaskExpansion.
            get => SolderMaskExpansionMode == TMaskExpansionMode.eMaskExpansionMode_Manual ? SolderMaskManualExpansion : GetState_Calculated_SolderMaskExpansion();
            set => SolderMaskManualExpansion = value;
        }

        /// <summary>
        /// Puts the mask expansions of a layer in manual mode at the value they have now.
        /// </summary>
        public virtual void SwitchOnManualExpansionMode(TV7_LayerWrapper aLayer)
        {
            if (aLayer.IsPasteMaskLayer())
            {
                // The current value, rule-derived or not, is stored before the mode flips, so the
                // expansion does not jump. If the mode changed first, the getter would read back
                // the old manual value.
                PasteMaskManualExpansion = PasteMaskExpansion;
                PasteMaskExpansionMode = TMaskExpansionMode.eMaskExpansionMode_Manual;
            }
            else
            {
                // Every layer that is not paste mask takes the solder branch.
                SolderMaskManualExpansion = SolderMaskExpansion;
                SolderMaskExpansionMode = TMaskExpansionMode.eMaskExpansionMode_Manual;
            }
        }

        protected virtual TPadMode GetState_ValidatedMode() => default;

        protected void SetState_SolderMaskExpansion(int value) => SolderMaskExpansion = value;

        protected void SetState_SolderMaskExpansionMode(TMaskExpansionMode value) => SolderMaskExpansionMode = value;

        protected void SetState_PasteMaskExpansion(int value) => PasteMaskExpansion = value;

        protected void SetState_PasteMaskManualEnabled(bool value) => PasteMaskManualEnabled = value;

        /// <summary>
        /// 0 for a plain primitive, whatever the percentage.
        /// </summary>
        public int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper aLayer, double aPercent) => 0;

        public double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper aLayer, int aExpansion) => 0;

        #endregion

        #region Rule results (a plain primitive falls under no rule; the kinds the rules apply to override these)

        /// <summary>
        /// No routing rule applies to a plain primitive.
        /// </summary>
        public int GetState_Calculated_RoutingMinWidth() => 0;
        public TNetTopology GetState_Calculated_Topology() => default;
        public int GetState_Calculated_RoutingViaWidth() => 0;
        public virtual int GetState_Calculated_ReliefConductorWidth() => 0;
        public virtual int GetState_Calculated_ReliefEntries() => 0;
        public virtual int GetState_Calculated_ReliefAirGap() => 0;
        public int GetState_Calculated_PasteMaskExpansion() => 0;
        /// <summary>
        /// Follows the stored paste flag.
        /// </summary>
        public bool GetState_Calculated_PasteMaskEnabled() => PasteMaskEnabled;
        /// <summary>
        /// The constant that SolderMaskExpansion reads outside manual mode.
        /// </summary>
        public virtual int GetState_Calculated_SolderMaskExpansion() => Rule_AbstractConsts.cDefault_SolderMaskExpansion;
        public virtual int GetState_Calculated_PowerPlaneClearance() => 0;
        public virtual int GetState_Calculated_PowerPlaneReliefExpansion() => 0;
        public TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle() => default;

        /// <summary>
        /// The cached results of the rules' query expressions on this primitive.
        /// </summary>
        public void ExpressionResults_Set(int expressionIndex, bool expressionResult)
        {
            // The cache is made on the first write.
            FExpressionResults ??= new ExpressionResultsCache();
            FExpressionResults.SetValue(expressionIndex, expressionResult);
        }

        public bool ExpressionResults_Get(int expressionIndex, out bool expressionResult)
        {
            // When nothing is cached, both the result and the output are false.
            expressionResult = false;
            return FExpressionResults != null && FExpressionResults.GetValue(expressionIndex, out expressionResult);
        }

        public bool ExpressionResults_Clear()
        {
            // Reports whether a cache existed before it was disposed and dropped.
            var hadResults = FExpressionResults != null;
            FExpressionResults?.Dispose();
            FExpressionResults = null;
            return hadResults;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Runs whatever the value of disposing. The cache, the cached casts and the data-model
            // reference go before the base disposes.
            ExpressionResults_Clear();
            RemoveCachedDMPointers();
            DMPrimitive = null;
            base.Dispose(disposing);
        }
    }
}
