/*
 * Wraps a dimension implementation object as a managed Group, exposing its geometry, text
 * formatting, arrow and extension settings, font flags and reference list. Nearly every property
 * reaches the implementation through a private GetProperty_/SetProperty_ pair that forwards
 * through the Implementation cast, so nothing is stored or validated in managed code. Primitive,
 * Positioner and Text values cross the boundary in two ways. Outgoing, the managed object is
 * unwrapped to its Implementation, with null kept as null; incoming, a returned implementation is
 * wrapped with BaseWrapper.GetManagedWrapper. The nested _References interface, implemented
 * explicitly, gives References an indexer over the implementation's reference list, whose size is
 * read and written through References_Count.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public class Dimension : Group, Dimension._References
    {
        /// <summary>
        /// Passes both flags as false to Group, then creates the dimension implementation here.
        /// InvokeCreateImplementation must run first, because InitAfterCreation is called on the
        /// implementation it produces.
        /// </summary>
        public Dimension(): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation();
        }

        /// <summary>
        /// Uses the same order, but seeds the new implementation from an existing data-model
        /// primitive instead of defaults.
        /// </summary>
        public Dimension(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive): base(false, false)
        {
            InvokeCreateImplementation();
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Adds no creation step. AngularDimension and LinearDimension chain to this constructor,
        /// so only their own overridden CreateImplementation runs and no plain dimension
        /// implementation is made first.
        /// </summary>
        protected Dimension(bool dummy1, bool dummy2): base(false, false)
        {
        }

        /// <summary>
        /// The new modifier hides any inherited CreateDefault so the call yields a Dimension; the
        /// instance comes from the non-creating constructor.
        /// </summary>
        internal static new Dimension CreateDefault()
        {
            return new Dimension(false, false);
        }

        /// <summary>
        /// Reached through InvokeCreateImplementation and overridden again in subclasses, so the
        /// runtime type decides which factory method is used. IntPtr.Zero is passed, and the result
        /// is stored in the shared implementation field and linked back to this wrapper before it
        /// is returned.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateDimensionImplementation(System.IntPtr.Zero);
            implementation.SetManagedWrapper(this);
            return implementation;
        }

        /// <summary>
        /// Backs DimensionKind. The enum value is read from the implementation and returned as is,
        /// with no translation or validation in this layer.
        /// </summary>
        private RT_PCB.TDimensionKind GetProperty_DimensionKind()
        {
            return Implementation.GetProperty_DimensionKind();
        }

        private void SetProperty_DimensionKind(RT_PCB.TDimensionKind aValue)
        {
            Implementation.SetProperty_DimensionKind(aValue);
        }

        /// <summary>
        /// Backs x1 by reading the implementation's value on each call; the wrapper keeps no cached
        /// coordinate.
        /// </summary>
        private int GetProperty_x1()
        {
            return Implementation.GetProperty_x1();
        }

        private void SetProperty_x1(int aValue)
        {
            Implementation.SetProperty_x1(aValue);
        }

        private int GetProperty_y1()
        {
            return Implementation.GetProperty_y1();
        }

        private void SetProperty_y1(int aValue)
        {
            Implementation.SetProperty_y1(aValue);
        }

        private int GetProperty_TextX()
        {
            return Implementation.GetProperty_TextX();
        }

        private void SetProperty_TextX(int aValue)
        {
            Implementation.SetProperty_TextX(aValue);
        }

        private int GetProperty_TextY()
        {
            return Implementation.GetProperty_TextY();
        }

        private void SetProperty_TextY(int aValue)
        {
            Implementation.SetProperty_TextY(aValue);
        }

        /// <summary>
        /// The Last* getters and setters are independent pass-throughs: writing one does not touch
        /// any other field in managed code.
        /// </summary>
        private int GetProperty_LastX()
        {
            return Implementation.GetProperty_LastX();
        }

        private void SetProperty_LastX(int aValue)
        {
            Implementation.SetProperty_LastX(aValue);
        }

        private int GetProperty_Lasty()
        {
            return Implementation.GetProperty_Lasty();
        }

        private void SetProperty_Lasty(int aValue)
        {
            Implementation.SetProperty_Lasty(aValue);
        }

        private int GetProperty_Lastx1()
        {
            return Implementation.GetProperty_Lastx1();
        }

        private void SetProperty_Lastx1(int aValue)
        {
            Implementation.SetProperty_Lastx1(aValue);
        }

        private int GetProperty_Lasty1()
        {
            return Implementation.GetProperty_Lasty1();
        }

        private void SetProperty_Lasty1(int aValue)
        {
            Implementation.SetProperty_Lasty1(aValue);
        }

        /// <summary>
        /// Returns the layer wrapper value exactly as the implementation hands it back; no managed
        /// Layer object is built here.
        /// </summary>
        private RT_PCB.TV7_LayerWrapper GetProperty_LastLayer()
        {
            return Implementation.GetProperty_LastLayer();
        }

        private void SetProperty_LastLayer(RT_PCB.TV7_LayerWrapper aValue)
        {
            Implementation.SetProperty_LastLayer(aValue);
        }

        private int GetProperty_LastTextX()
        {
            return Implementation.GetProperty_LastTextX();
        }

        private void SetProperty_LastTextX(int aValue)
        {
            Implementation.SetProperty_LastTextX(aValue);
        }

        private int GetProperty_LastTextY()
        {
            return Implementation.GetProperty_LastTextY();
        }

        private void SetProperty_LastTextY(int aValue)
        {
            Implementation.SetProperty_LastTextY(aValue);
        }

        private int GetProperty_Size()
        {
            return Implementation.GetProperty_Size();
        }

        private void SetProperty_Size(int aValue)
        {
            Implementation.SetProperty_Size(aValue);
        }

        private int GetProperty_LineWidth()
        {
            return Implementation.GetProperty_LineWidth();
        }

        private void SetProperty_LineWidth(int aValue)
        {
            Implementation.SetProperty_LineWidth(aValue);
        }

        private int GetProperty_TextHeight()
        {
            return Implementation.GetProperty_TextHeight();
        }

        private void SetProperty_TextHeight(int aValue)
        {
            Implementation.SetProperty_TextHeight(aValue);
        }

        private int GetProperty_TextWidth()
        {
            return Implementation.GetProperty_TextWidth();
        }

        private void SetProperty_TextWidth(int aValue)
        {
            Implementation.SetProperty_TextWidth(aValue);
        }

        /// <summary>
        /// TextFont is carried as a short end to end, so callers must stay within short's range
        /// before the value reaches the implementation.
        /// </summary>
        private short GetProperty_TextFont()
        {
            return Implementation.GetProperty_TextFont();
        }

        private void SetProperty_TextFont(short aValue)
        {
            Implementation.SetProperty_TextFont(aValue);
        }

        private RT_PCB.TUnitStyle GetProperty_Style()
        {
            return Implementation.GetProperty_Style();
        }

        private void SetProperty_Style(RT_PCB.TUnitStyle aValue)
        {
            Implementation.SetProperty_Style(aValue);
        }

        /// <summary>
        /// Backs the References indexer. The index goes straight through, so any range check, and
        /// any failure for an index outside the list, comes from the implementation.
        /// </summary>
        private DimenObjDefs.TReference GetProperty_References(int aIndex)
        {
            return Implementation.GetProperty_References(aIndex);
        }

        private void SetProperty_References(int aIndex, DimenObjDefs.TReference aValue)
        {
            Implementation.SetProperty_References(aIndex, aValue);
        }

        /// <summary>
        /// Backs References_Count, which has a setter as well as a getter. The new count is
        /// forwarded to the implementation unchanged.
        /// </summary>
        private int GetProperty_References_Count()
        {
            return Implementation.GetProperty_References_Count();
        }

        private void SetProperty_References_Count(int aValue)
        {
            Implementation.SetProperty_References_Count(aValue);
        }

        private int GetProperty_TextLineWidth()
        {
            return Implementation.GetProperty_TextLineWidth();
        }

        private void SetProperty_TextLineWidth(int aValue)
        {
            Implementation.SetProperty_TextLineWidth(aValue);
        }

        private RT_PCB.TDimensionTextPosition GetProperty_TextPosition()
        {
            return Implementation.GetProperty_TextPosition();
        }

        private void SetProperty_TextPosition(RT_PCB.TDimensionTextPosition aValue)
        {
            Implementation.SetProperty_TextPosition(aValue);
        }

        private int GetProperty_TextGap()
        {
            return Implementation.GetProperty_TextGap();
        }

        private void SetProperty_TextGap(int aValue)
        {
            Implementation.SetProperty_TextGap(aValue);
        }

        /// <summary>
        /// TextFormat, TextPrefix and TextSuffix are separate strings sent as given; a null or
        /// empty value is not replaced with a default here.
        /// </summary>
        private string GetProperty_TextFormat()
        {
            return Implementation.GetProperty_TextFormat();
        }

        private void SetProperty_TextFormat(string aValue)
        {
            Implementation.SetProperty_TextFormat(aValue);
        }

        private RT_PCB.TDimensionUnit GetProperty_TextDimensionUnit()
        {
            return Implementation.GetProperty_TextDimensionUnit();
        }

        private void SetProperty_TextDimensionUnit(RT_PCB.TDimensionUnit aValue)
        {
            Implementation.SetProperty_TextDimensionUnit(aValue);
        }

        /// <summary>
        /// The precision is forwarded as an int with no range check, so negative or very large
        /// values reach the implementation untouched.
        /// </summary>
        private int GetProperty_TextPrecision()
        {
            return Implementation.GetProperty_TextPrecision();
        }

        private void SetProperty_TextPrecision(int aValue)
        {
            Implementation.SetProperty_TextPrecision(aValue);
        }

        private string GetProperty_TextPrefix()
        {
            return Implementation.GetProperty_TextPrefix();
        }

        private void SetProperty_TextPrefix(string aValue)
        {
            Implementation.SetProperty_TextPrefix(aValue);
        }

        private string GetProperty_TextSuffix()
        {
            return Implementation.GetProperty_TextSuffix();
        }

        private void SetProperty_TextSuffix(string aValue)
        {
            Implementation.SetProperty_TextSuffix(aValue);
        }

        /// <summary>
        /// Carries the value as a double, unlike the int coordinate and size properties.
        /// </summary>
        private double GetProperty_TextValue()
        {
            return Implementation.GetProperty_TextValue();
        }

        private void SetProperty_TextValue(double aValue)
        {
            Implementation.SetProperty_TextValue(aValue);
        }

        private int GetProperty_ArrowSize()
        {
            return Implementation.GetProperty_ArrowSize();
        }

        private void SetProperty_ArrowSize(int aValue)
        {
            Implementation.SetProperty_ArrowSize(aValue);
        }

        private int GetProperty_ArrowLineWidth()
        {
            return Implementation.GetProperty_ArrowLineWidth();
        }

        private void SetProperty_ArrowLineWidth(int aValue)
        {
            Implementation.SetProperty_ArrowLineWidth(aValue);
        }

        private int GetProperty_ArrowLength()
        {
            return Implementation.GetProperty_ArrowLength();
        }

        private void SetProperty_ArrowLength(int aValue)
        {
            Implementation.SetProperty_ArrowLength(aValue);
        }

        private RT_PCB.TDimensionArrowPosition GetProperty_ArrowPosition()
        {
            return Implementation.GetProperty_ArrowPosition();
        }

        private void SetProperty_ArrowPosition(RT_PCB.TDimensionArrowPosition aValue)
        {
            Implementation.SetProperty_ArrowPosition(aValue);
        }

        private int GetProperty_ExtensionOffset()
        {
            return Implementation.GetProperty_ExtensionOffset();
        }

        private void SetProperty_ExtensionOffset(int aValue)
        {
            Implementation.SetProperty_ExtensionOffset(aValue);
        }

        private int GetProperty_ExtensionLineWidth()
        {
            return Implementation.GetProperty_ExtensionLineWidth();
        }

        private void SetProperty_ExtensionLineWidth(int aValue)
        {
            Implementation.SetProperty_ExtensionLineWidth(aValue);
        }

        private int GetProperty_ExtensionPickGap()
        {
            return Implementation.GetProperty_ExtensionPickGap();
        }

        private void SetProperty_ExtensionPickGap(int aValue)
        {
            Implementation.SetProperty_ExtensionPickGap(aValue);
        }

        /// <summary>
        /// Wraps the returned implementation so callers only ever see a managed Positioner.
        /// </summary>
        private Positioner GetProperty_Positioner()
        {
            return BaseWrapper.GetManagedWrapper<Positioner>(Implementation.GetProperty_Positioner());
        }

        /// <summary>
        /// A null Positioner is forwarded as null; otherwise the Positioner's own implementation
        /// object is sent.
        /// </summary>
        private void SetProperty_Positioner(Positioner aValue)
        {
            Implementation.SetProperty_Positioner(aValue == null ? null : aValue.Implementation);
        }

        private bool GetProperty_Undo()
        {
            return Implementation.GetProperty_Undo();
        }

        private void SetProperty_Undo(bool aValue)
        {
            Implementation.SetProperty_Undo(aValue);
        }

        private bool GetProperty_UseTTFonts()
        {
            return Implementation.GetProperty_UseTTFonts();
        }

        private void SetProperty_UseTTFonts(bool aValue)
        {
            Implementation.SetProperty_UseTTFonts(aValue);
        }

        private bool GetProperty_Bold()
        {
            return Implementation.GetProperty_Bold();
        }

        private void SetProperty_Bold(bool aValue)
        {
            Implementation.SetProperty_Bold(aValue);
        }

        private bool GetProperty_Italic()
        {
            return Implementation.GetProperty_Italic();
        }

        private void SetProperty_Italic(bool aValue)
        {
            Implementation.SetProperty_Italic(aValue);
        }

        /// <summary>
        /// RebuildTTFPoly is stored and read like the other font flags. Setting UseTTFonts, Bold,
        /// Italic or FontName does not change it in this wrapper.
        /// </summary>
        private bool GetProperty_RebuildTTFPoly()
        {
            return Implementation.GetProperty_RebuildTTFPoly();
        }

        private void SetProperty_RebuildTTFPoly(bool aValue)
        {
            Implementation.SetProperty_RebuildTTFPoly(aValue);
        }

        private string GetProperty_FontName()
        {
            return Implementation.GetProperty_FontName();
        }

        private void SetProperty_FontName(string aValue)
        {
            Implementation.SetProperty_FontName(aValue);
        }

        /// <summary>
        /// Delegates the whole repositioning to the implementation and reports nothing back.
        /// </summary>
        public void RepositionDimensionPrimitives()
        {
            Implementation.RepositionDimensionPrimitives();
        }

        /// <summary>
        /// ax and ay go to the implementation unchanged. MoveTextByXY and MoveTextToXY differ only
        /// in which implementation method receives them.
        /// </summary>
        public void MoveTextByXY(int ax, int ay)
        {
            Implementation.MoveTextByXY(ax, ay);
        }

        public void MoveTextToXY(int ax, int ay)
        {
            Implementation.MoveTextToXY(ax, ay);
        }

        /// <summary>
        /// The move, rotate and mirror operations each come in _Associated and _Disassociated forms
        /// that forward to the matching implementation method. The wrapper makes no choice between
        /// them, so the caller picks the variant.
        /// </summary>
        public void MoveByXY_Associated(int ax, int ay)
        {
            Implementation.MoveByXY_Associated(ax, ay);
        }

        public void MoveByXY_Disassociated(int ax, int ay)
        {
            Implementation.MoveByXY_Disassociated(ax, ay);
        }

        /// <summary>
        /// ax and ay are the pivot and rotationAngle is a double; all three are passed unchanged to
        /// the implementation.
        /// </summary>
        public void SetState_RotateAroundXY_Associated(int ax, int ay, double rotationAngle)
        {
            Implementation.SetState_RotateAroundXY_Associated(ax, ay, rotationAngle);
        }

        public void SetState_RotateAroundXY_Disassociated(int ax, int ay, double rotationAngle)
        {
            Implementation.SetState_RotateAroundXY_Disassociated(ax, ay, rotationAngle);
        }

        /// <summary>
        /// axis and mirrorOperation are forwarded unchanged to the implementation.
        /// </summary>
        public void SetState_Mirror_Associated(int axis, RT_PCB.TMirrorOperation mirrorOperation)
        {
            Implementation.SetState_Mirror_Associated(axis, mirrorOperation);
        }

        public void SetState_Mirror_Disassociated(int axis, RT_PCB.TMirrorOperation mirrorOperation)
        {
            Implementation.SetState_Mirror_Disassociated(axis, mirrorOperation);
        }

        /// <summary>
        /// Returns the implementation's flag directly. State_Changed, State_Update and
        /// State_ForceChange are separate calls, and this wrapper enforces no order among them.
        /// </summary>
        public bool State_Changed()
        {
            return Implementation.State_Changed();
        }

        public void State_Update()
        {
            Implementation.State_Update();
        }

        public void State_ForceChange()
        {
            Implementation.State_ForceChange();
        }

        /// <summary>
        /// Calls the implementation each time, so the answer is never stale relative to the
        /// wrapper.
        /// </summary>
        public bool Disassociated()
        {
            return Implementation.Disassociated();
        }

        /// <summary>
        /// References_Add, References_Delete, References_DeleteLast and References_Clear forward
        /// directly. The wrapper keeps no copy of the list, so the References indexer and
        /// References_Count read the implementation's state.
        /// </summary>
        public void References_Add(DimenObjDefs.TReference r)
        {
            Implementation.References_Add(r);
        }

        /// <summary>
        /// The index is not checked here; an out-of-range value reaches the implementation as
        /// given.
        /// </summary>
        public void References_Delete(int index)
        {
            Implementation.References_Delete(index);
        }

        public void References_DeleteLast()
        {
            Implementation.References_DeleteLast();
        }

        /// <summary>
        /// The primitive is unwrapped to its implementation, with null kept as null, and startIndex
        /// is forwarded. The int returned comes straight from the implementation.
        /// </summary>
        public int References_IndexOf(Primitive p, int startIndex)
        {
            return Implementation.References_IndexOf(p == null ? null : p.Implementation, startIndex);
        }

        public void References_Clear()
        {
            Implementation.References_Clear();
        }

        /// <summary>
        /// Returns the implementation's object-kind set without copying or filtering it.
        /// </summary>
        public RT_PCB.TObjectSet References_ObjectKinds()
        {
            return Implementation.References_ObjectKinds();
        }

        /// <summary>
        /// Returns the implementation's validation result as is; it does not alter the managed
        /// side.
        /// </summary>
        public bool References_Validate()
        {
            return Implementation.References_Validate();
        }

        public void References_PrepareForSave()
        {
            Implementation.References_PrepareForSave();
        }

        /// <summary>
        /// The primitive is unwrapped to its implementation before the check; a null argument is
        /// sent as null.
        /// </summary>
        public bool ReferenceValid(Primitive p)
        {
            return Implementation.ReferenceValid(p == null ? null : p.Implementation);
        }

        /// <summary>
        /// ax and ay are ref parameters, so the implementation can write the coordinate of the
        /// reference at index back into the caller's variables. It also sees whatever values they
        /// held on entry.
        /// </summary>
        public void ReferenceIndexToCoord(int index, ref int ax, ref int ay)
        {
            Implementation.ReferenceIndexToCoord(index, ref ax, ref ay);
        }

        /// <summary>
        /// Works like ReferenceIndexToCoord but starts from a TReference value instead of a list
        /// index; the result again comes back through the ref parameters.
        /// </summary>
        public void ReferenceToCoord(DimenObjDefs.TReference r, ref int ax, ref int ay)
        {
            Implementation.ReferenceToCoord(r, ref ax, ref ay);
        }

        /// <summary>
        /// The primitive is unwrapped before the check, with null sent as null.
        /// </summary>
        public bool Referance_ValidSmartUnion(Primitive p)
        {
            return Implementation.Referance_ValidSmartUnion(p == null ? null : p.Implementation);
        }

        public RT_PCB.TSmartUnionObjectTypeSet References_UnionTypess()
        {
            return Implementation.References_UnionTypess();
        }

        public void Referance_Union_ValidateAfterLoad()
        {
            Implementation.Referance_Union_ValidateAfterLoad();
        }

        public void Update()
        {
            Implementation.Update();
        }

        /// <summary>
        /// Wraps the implementation's text object in a managed Text on each call.
        /// </summary>
        public Text Text()
        {
            return BaseWrapper.GetManagedWrapper<Text>(Implementation.Text());
        }

        /// <summary>
        /// r is passed by ref, so the implementation can replace the caller's reference value in
        /// place. The primitive is unwrapped, with null kept as null.
        /// </summary>
        public void TransformReferance(ref DimenObjDefs.TReference r, Primitive p)
        {
            Implementation.TransformReferance(ref r, p == null ? null : p.Implementation);
        }

        /// <summary>
        /// Returns the implementation's result directly; the wrapper neither reads nor changes
        /// TextPrefix itself.
        /// </summary>
        public bool ResetPrefixIfNeeded()
        {
            return Implementation.ResetPrefixIfNeeded();
        }

        public void SwapX()
        {
            Implementation.SwapX();
        }

        public void SwapY()
        {
            Implementation.SwapY();
        }

        /// <summary>
        /// Sets the reference at index from a coordinate point, an anchor and a primitive in one
        /// call. The primitive is unwrapped, with null kept as null.
        /// </summary>
        public void References_Set(int index, RT_PCB.TCoordPointWrapper coordPoint, int anchor, Primitive primitive)
        {
            Implementation.References_Set(index, coordPoint, anchor, primitive == null ? null : primitive.Implementation);
        }

        /// <summary>
        /// Hands the coordinate point to the implementation unchanged.
        /// </summary>
        public void ChangeLocation(RT_PCB.TCoordPointWrapper coordPoint)
        {
            Implementation.ChangeLocation(coordPoint);
        }

        public RT_PCB.TDimensionKind DimensionKind
        {
            get
            {
                return GetProperty_DimensionKind();
            }

            set
            {
                SetProperty_DimensionKind(value);
            }
        }

        /// <summary>
        /// Nothing is cached: each read and each write of this coordinate crosses to the
        /// implementation.
        /// </summary>
        public int x1
        {
            get
            {
                return GetProperty_x1();
            }

            set
            {
                SetProperty_x1(value);
            }
        }

        public int y1
        {
            get
            {
                return GetProperty_y1();
            }

            set
            {
                SetProperty_y1(value);
            }
        }

        public int TextX
        {
            get
            {
                return GetProperty_TextX();
            }

            set
            {
                SetProperty_TextX(value);
            }
        }

        public int TextY
        {
            get
            {
                return GetProperty_TextY();
            }

            set
            {
                SetProperty_TextY(value);
            }
        }

        public int LastX
        {
            get
            {
                return GetProperty_LastX();
            }

            set
            {
                SetProperty_LastX(value);
            }
        }

        public int Lasty
        {
            get
            {
                return GetProperty_Lasty();
            }

            set
            {
                SetProperty_Lasty(value);
            }
        }

        public int Lastx1
        {
            get
            {
                return GetProperty_Lastx1();
            }

            set
            {
                SetProperty_Lastx1(value);
            }
        }

        public int Lasty1
        {
            get
            {
                return GetProperty_Lasty1();
            }

            set
            {
                SetProperty_Lasty1(value);
            }
        }

        /// <summary>
        /// Read and write pass the layer wrapper value through without any conversion.
        /// </summary>
        public RT_PCB.TV7_LayerWrapper LastLayer
        {
            get
            {
                return GetProperty_LastLayer();
            }

            set
            {
                SetProperty_LastLayer(value);
            }
        }

        public int LastTextX
        {
            get
            {
                return GetProperty_LastTextX();
            }

            set
            {
                SetProperty_LastTextX(value);
            }
        }

        public int LastTextY
        {
            get
            {
                return GetProperty_LastTextY();
            }

            set
            {
                SetProperty_LastTextY(value);
            }
        }

        public int Size
        {
            get
            {
                return GetProperty_Size();
            }

            set
            {
                SetProperty_Size(value);
            }
        }

        public int LineWidth
        {
            get
            {
                return GetProperty_LineWidth();
            }

            set
            {
                SetProperty_LineWidth(value);
            }
        }

        public int TextHeight
        {
            get
            {
                return GetProperty_TextHeight();
            }

            set
            {
                SetProperty_TextHeight(value);
            }
        }

        public int TextWidth
        {
            get
            {
                return GetProperty_TextWidth();
            }

            set
            {
                SetProperty_TextWidth(value);
            }
        }

        public short TextFont
        {
            get
            {
                return GetProperty_TextFont();
            }

            set
            {
                SetProperty_TextFont(value);
            }
        }

        public RT_PCB.TUnitStyle Style
        {
            get
            {
                return GetProperty_Style();
            }

            set
            {
                SetProperty_Style(value);
            }
        }

        /// <summary>
        /// This explicit interface implementation is reachable only through a _References
        /// reference, such as the one References returns. For example, dim.References[2] = r
        /// becomes SetProperty_References(2, r) and then Implementation.SetProperty_References(2,
        /// r).
        /// </summary>
        DimenObjDefs.TReference Dimension._References.this[int aIndex]
        {
            get
            {
                return GetProperty_References(aIndex);
            }

            set
            {
                SetProperty_References(aIndex, value);
            }
        }

        /// <summary>
        /// Returns this object typed as _References, so no separate collection is allocated, and
        /// indexing it reads and writes the implementation's list directly.
        /// </summary>
        public Dimension._References References
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Reads and writes the implementation's count. Writing it does not touch the indexer in
        /// managed code.
        /// </summary>
        public int References_Count
        {
            get
            {
                return GetProperty_References_Count();
            }

            set
            {
                SetProperty_References_Count(value);
            }
        }

        public int TextLineWidth
        {
            get
            {
                return GetProperty_TextLineWidth();
            }

            set
            {
                SetProperty_TextLineWidth(value);
            }
        }

        public RT_PCB.TDimensionTextPosition TextPosition
        {
            get
            {
                return GetProperty_TextPosition();
            }

            set
            {
                SetProperty_TextPosition(value);
            }
        }

        public int TextGap
        {
            get
            {
                return GetProperty_TextGap();
            }

            set
            {
                SetProperty_TextGap(value);
            }
        }

        public string TextFormat
        {
            get
            {
                return GetProperty_TextFormat();
            }

            set
            {
                SetProperty_TextFormat(value);
            }
        }

        public RT_PCB.TDimensionUnit TextDimensionUnit
        {
            get
            {
                return GetProperty_TextDimensionUnit();
            }

            set
            {
                SetProperty_TextDimensionUnit(value);
            }
        }

        public int TextPrecision
        {
            get
            {
                return GetProperty_TextPrecision();
            }

            set
            {
                SetProperty_TextPrecision(value);
            }
        }

        public string TextPrefix
        {
            get
            {
                return GetProperty_TextPrefix();
            }

            set
            {
                SetProperty_TextPrefix(value);
            }
        }

        public string TextSuffix
        {
            get
            {
                return GetProperty_TextSuffix();
            }

            set
            {
                SetProperty_TextSuffix(value);
            }
        }

        public double TextValue
        {
            get
            {
                return GetProperty_TextValue();
            }

            set
            {
                SetProperty_TextValue(value);
            }
        }

        public int ArrowSize
        {
            get
            {
                return GetProperty_ArrowSize();
            }

            set
            {
                SetProperty_ArrowSize(value);
            }
        }

        public int ArrowLineWidth
        {
            get
            {
                return GetProperty_ArrowLineWidth();
            }

            set
            {
                SetProperty_ArrowLineWidth(value);
            }
        }

        public int ArrowLength
        {
            get
            {
                return GetProperty_ArrowLength();
            }

            set
            {
                SetProperty_ArrowLength(value);
            }
        }

        public RT_PCB.TDimensionArrowPosition ArrowPosition
        {
            get
            {
                return GetProperty_ArrowPosition();
            }

            set
            {
                SetProperty_ArrowPosition(value);
            }
        }

        public int ExtensionOffset
        {
            get
            {
                return GetProperty_ExtensionOffset();
            }

            set
            {
                SetProperty_ExtensionOffset(value);
            }
        }

        public int ExtensionLineWidth
        {
            get
            {
                return GetProperty_ExtensionLineWidth();
            }

            set
            {
                SetProperty_ExtensionLineWidth(value);
            }
        }

        public int ExtensionPickGap
        {
            get
            {
                return GetProperty_ExtensionPickGap();
            }

            set
            {
                SetProperty_ExtensionPickGap(value);
            }
        }

        /// <summary>
        /// Routes through GetProperty_Positioner and SetProperty_Positioner, so the caller
        /// exchanges managed Positioner objects while the implementation holds its own.
        /// </summary>
        public Positioner Positioner
        {
            get
            {
                return GetProperty_Positioner();
            }

            set
            {
                SetProperty_Positioner(value);
            }
        }

        /// <summary>
        /// A plain bool pass-through; the wrapper attaches no undo behaviour of its own to it.
        /// </summary>
        public bool Undo
        {
            get
            {
                return GetProperty_Undo();
            }

            set
            {
                SetProperty_Undo(value);
            }
        }

        public bool UseTTFonts
        {
            get
            {
                return GetProperty_UseTTFonts();
            }

            set
            {
                SetProperty_UseTTFonts(value);
            }
        }

        public bool Bold
        {
            get
            {
                return GetProperty_Bold();
            }

            set
            {
                SetProperty_Bold(value);
            }
        }

        public bool Italic
        {
            get
            {
                return GetProperty_Italic();
            }

            set
            {
                SetProperty_Italic(value);
            }
        }

        public bool RebuildTTFPoly
        {
            get
            {
                return GetProperty_RebuildTTFPoly();
            }

            set
            {
                SetProperty_RebuildTTFPoly(value);
            }
        }

        public string FontName
        {
            get
            {
                return GetProperty_FontName();
            }

            set
            {
                SetProperty_FontName(value);
            }
        }

        /// <summary>
        /// Declares only an indexer. Dimension implements it explicitly, which keeps the indexer
        /// off Dimension's own public surface and reachable through References.
        /// </summary>
        public interface _References
        {
            DimenObjDefs.TReference this[int aIndex]
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Each access casts the shared field to the dimension interface. Subclasses declare their
        /// own Implementation of a narrower interface, while members defined in this class keep
        /// using this cast.
        /// </summary>
        internal Dimenobj_intf.IDimensionImplementation Implementation
        {
            get
            {
                return (Dimenobj_intf.IDimensionImplementation)implementation;
            }
        }
    }
}
