/*
 * Wraps native positioner objects used for dimension layout in managed classes. Positioner and its
 * subclass LinearPositioner each hold a native implementation in the inherited implementation
 * field, created through NativeImplementationFactory and given a link back to the wrapper with
 * SetManagedWrapper. Neither class declares fields of its own: every property and method forwards
 * at once to that native object through an Implementation cast, so each read fetches the current
 * native value. Wrapper arguments become their native Implementation on the way in, with null
 * staying null, and native objects coming back are mapped to managed wrappers with
 * BaseWrapper.GetManagedWrapper. The public constructors create the native object before anything
 * is sent to it, while the protected two-flag constructors create nothing, which lets the subclass
 * and CreateDefault decide when creation happens.
 */
using System;

using PCBDataModel.Interfaces;



namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Managed face of an IPositionerImplementation. Its text, arrow, extension and font settings
	/// are not stored here but live in the native object the inherited implementation field refers
	/// to.
	/// </summary>
	public class Positioner : BaseWrapper
	{
		/// <summary>
		/// Creates the native object first and only then binds it to the given dimension. The order
		/// matters because Implementation reads the implementation field that CreateImplementation
		/// assigns, so InitAfterCreation cannot be sent before creation. A null aDimension is
		/// passed on as a null native interface instead of failing in the wrapper.
		/// </summary>
		public Positioner(Dimension aDimension)
			: base(false, false)
		{
			InvokeCreateImplementation();
			this.Implementation.InitAfterCreation((aDimension == null) ? (Dimenobj_intf.IDimensionImplementation)null : aDimension.Implementation);
		}

		/// <summary>
		/// Creates the native object but skips InitAfterCreation, so no dimension is handed to the
		/// native side here. A dimension can still be supplied later through the Dimension
		/// property.
		/// </summary>
		public Positioner()
			: base(false, false)
		{
			InvokeCreateImplementation();
		}

		/// <summary>
		/// Creates no native object and ignores both flags, always passing false, false to the
		/// base. LinearPositioner chains here so that only its own constructor triggers creation.
		/// Its CreateImplementation override then yields a linear native object, and no plain
		/// positioner object is created before it.
		/// </summary>
		protected Positioner(bool dummy1, bool dummy2)
			: base(false, false)
		{
		}

		/// <summary>
		/// This method is used to emulate default values initialization which is not possible in C#. It DOES NOT call InitAfterCreation method.
		/// </summary>
		internal static Positioner CreateDefault()
		{
			// Goes through the no-creation constructor, so neither InvokeCreateImplementation nor
			// InitAfterCreation runs here. Implementation stays whatever the base leaves in the
			// implementation field until something assigns it.
			return new Positioner(false, false);
		}

		/// <summary>This method is used to create native implementation object and set the ManagedWrapperIntf property of this wrapper to the our .Net wrapper.</summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// IntPtr.Zero is the factory's pointer argument. The result goes into the inherited
			// implementation field, which both this class's and LinearPositioner's Implementation
			// properties cast.
			implementation = NativeImplementationFactory.Instance.CreatePositionerImplementation(System.IntPtr.Zero);
			// Gives the native object a reference back to this wrapper. The getters that return
			// Dimension, Text or Track rely on that back link through GetManagedWrapper.
			implementation.SetManagedWrapper (this);
			return implementation;
		}

		#region Properties

		#region Properties Native Implementation

		/// <summary>
		/// The native getter returns a native dimension interface. GetManagedWrapper turns it into
		/// the managed Dimension, with the type argument fixing the wrapper type.
		/// </summary>
		private Dimension GetProperty_Dimension()
		{
			return BaseWrapper.GetManagedWrapper<Dimension>(Implementation.GetProperty_Dimension());
		}

		/// <summary>
		/// Null maps to a null IDimensionImplementation, so assigning null reaches the native
		/// setter rather than throwing in the wrapper. Any other value passes its own native
		/// Implementation, not the managed object.
		/// </summary>
		private void SetProperty_Dimension(Dimension aValue)
		{
			Implementation.SetProperty_Dimension((aValue == null) ? (Dimenobj_intf.IDimensionImplementation)null : aValue.Implementation);
		}

		/// <summary>
		/// The value settings from here down are plain forwards. Ints, shorts, doubles, bools,
		/// strings and enums cross unchanged with no range or sign checks on the managed side, so
		/// any limits are left to the native implementation.
		/// </summary>
		private int GetProperty_TextHeight()
		{
			return Implementation.GetProperty_TextHeight();
		}

		private void SetProperty_TextHeight(int aValue)
		{
			Implementation.SetProperty_TextHeight(aValue);
		}

		private short GetProperty_TextFont()
		{
			return Implementation.GetProperty_TextFont();
		}

		private void SetProperty_TextFont(short aValue)
		{
			Implementation.SetProperty_TextFont(aValue);
		}

		private int GetProperty_TextLineWidth()
		{
			return Implementation.GetProperty_TextLineWidth();
		}

		private void SetProperty_TextLineWidth(int aValue)
		{
			Implementation.SetProperty_TextLineWidth(aValue);
		}

		/// <summary>
		/// TDimensionTextPosition is passed as the enum value given. An out-of-range cast value is
		/// not filtered here.
		/// </summary>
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
		/// Strings, null included, go to native code exactly as given; the wrapper neither trims
		/// nor validates them. The same holds for TextPrefix, TextSuffix and FontName.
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
		/// TextValue is a double, unlike the integer distance settings around it, and is forwarded
		/// without rounding.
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
		/// The three font flags below are independent bools. Setting one does not touch the others
		/// in the wrapper.
		/// </summary>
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

		private string GetProperty_FontName()
		{
			return Implementation.GetProperty_FontName();
		}

		private void SetProperty_FontName(string aValue)
		{
			Implementation.SetProperty_FontName(aValue);
		}


		#endregion


		/// <summary>
		/// Every public property is a thin pair over the private GetProperty_ and SetProperty_
		/// methods above. Because nothing is cached, two reads can differ if native code changed
		/// the value in between, and a write is in effect natively as soon as the setter returns.
		/// </summary>
		public Dimension Dimension
		{
			get
			{
				// Returns the managed wrapper for the dimension the native object currently holds,
				// obtained through GetManagedWrapper.
				return GetProperty_Dimension();
            }
			set
			{
				SetProperty_Dimension(value);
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

		#endregion


		#region Methods Implementation

		/// <summary>
		/// Forwards with no arguments. The wrapper holds no state of its own to reset, so the
		/// effect is entirely that of the native SetState_Default.
		/// </summary>
		public void SetState_Default()
		{
			Implementation.SetState_Default( );
			return;
		}

		/// <summary>
		/// Each setter above forwards immediately, so every property assigned before this call is
		/// already stored natively and needs no separate flush before Execute.
		/// </summary>
		public void Execute()
		{
			Implementation.Execute( );
			return;
		}

		/// <summary>
		/// The track goes through the null-conditional operator, so a null track becomes a null
		/// native argument. The four coordinates and the width pass unchanged.
		/// </summary>
		public void SetTrackParameters(Track track, int tx1, int ty1, int tx2, int ty2, int width)
		{
			Implementation.SetTrackParameters(track?.Implementation, tx1, ty1, tx2, ty2, width);
			return;
		}

		/// <summary>
		/// The arc is converted the same way as the track above. The centre, radius and width are
		/// ints, while both angles stay doubles with no normalisation in the wrapper.
		/// </summary>
		public void SetArcParameters(Arc arc, int x, int y, int radius, double angle1, double angle2, int width)
		{
			Implementation.SetArcParameters(arc?.Implementation, x, y, radius, angle1, angle2, width);
			return;
		}

		/// <summary>
		/// A null text wrapper becomes a null native argument. The string s and the angle are
		/// passed as given.
		/// </summary>
		public void SetTextParameters(Text text, string s, int tx, int ty, double angle)
		{
			Implementation.SetTextParameters(text?.Implementation, s, tx, ty, angle);
			return;
		}

		/// <summary>
		/// Each track may be null independently of the other. Head and tail are passed without ref,
		/// unlike the clipping methods, so the native call cannot replace the caller's variables.
		/// </summary>
		public void PositionArrow(Track posTrack, Track negTrack, RT_PCB.TCoordPointWrapper head, RT_PCB.TCoordPointWrapper tail)
		{
			Implementation.PositionArrow(posTrack?.Implementation, negTrack?.Implementation, head, tail);
			return;
		}

		/// <summary>
		/// The TReference value is the same enum type that GetMargin and LinearPositioner's
		/// Reference_Positive and Reference_Negative use. It is passed through unchanged.
		/// </summary>
		public void PositionExtension(Track track, RT_PCB.TCoordPointWrapper offsetEnd, DimenObjDefs.TReference r)
		{
			Implementation.PositionExtension(track?.Implementation, offsetEnd, r);
			return;
		}

		/// <summary>
		/// Unlike ClipLine, the text here is a raw nint handle passed straight through with no
		/// wrapper conversion, so the caller must already hold a native handle. The two text points
		/// are ref, which lets the native call write its results back into the caller's variables.
		/// </summary>
		public void AutoPositionText(nint text, RT_PCB.TCoordPointWrapper line_Positive, RT_PCB.TCoordPointWrapper line_Negative, ref RT_PCB.TCoordPointWrapper text_Positive, ref RT_PCB.TCoordPointWrapper text_Negative, RT_PCB.TDimensionTextPosition position)
		{
			Implementation.AutoPositionText(text, line_Positive, line_Negative, ref text_Positive, ref text_Negative, position);
			return;
		}

		/// <summary>
		/// Both points are ref, so native code can write the moved head and tail back into the
		/// caller's variables. The distance is passed unchanged.
		/// </summary>
		public void ExtendVectorTail(ref RT_PCB.TCoordPointWrapper head, ref RT_PCB.TCoordPointWrapper tail, int distance)
		{
			Implementation.ExtendVectorTail(ref head, ref tail, distance);
			return;
		}

		/// <summary>
		/// The formatted text comes wholly from native code. The wrapper neither caches it nor
		/// applies TextPrefix, TextSuffix or TextPrecision itself.
		/// </summary>
		public string DistanceToFormattedString(int distance)
		{
			return Implementation.DistanceToFormattedString(distance);
		}

		/// <summary>
		/// As with distances, the angle string is produced natively. The wrapper adds nothing to
		/// it.
		/// </summary>
		public string AngleToFormattedString(double angle)
		{
			return Implementation.AngleToFormattedString(angle);
		}

		/// <summary>
		/// Returns whatever integer the native implementation gives for the reference. There is no
		/// managed fallback.
		/// </summary>
		public int GetMargin(DimenObjDefs.TReference r)
		{
			return Implementation.GetMargin(r);
		}

		/// <summary>
		/// The whole calculation is native. All four doubles cross unchanged, with no managed check
		/// that minAngle is below maxAngle or that angleStep is non-zero.
		/// </summary>
		public double ClosestAngleWithinSteppedRange(double angle, double minAngle, double maxAngle, double angleStep)
		{
			return Implementation.ClosestAngleWithinSteppedRange(angle, minAngle, maxAngle, angleStep);
		}

		/// <summary>
		/// The line points go in by value, while the text points are ref so native code can write
		/// the clipped results back. The text wrapper is reduced to its native Implementation, or
		/// to null.
		/// </summary>
		public void ClipLine(Text text, RT_PCB.TCoordPointWrapper line_Positive, RT_PCB.TCoordPointWrapper line_Negative, ref RT_PCB.TCoordPointWrapper text_Positive, ref RT_PCB.TCoordPointWrapper text_Negative)
		{
			Implementation.ClipLine(text?.Implementation, line_Positive, line_Negative, ref text_Positive, ref text_Negative);
			return;
		}

		/// <summary>
		/// The arc's start and end angles go in by value. textStartAngle and textEndAngle are ref
		/// and receive the native results.
		/// </summary>
		public void ClipArc(Text text, RT_PCB.TCoordPointWrapper center, int radius, double startAngle, double endAngle, ref double textStartAngle, ref double textEndAngle)
		{
			Implementation.ClipArc(text?.Implementation, center, radius, startAngle, endAngle, ref textStartAngle, ref textEndAngle);
			return;
		}

		/// <summary>
		/// The hit test is done natively. A null text is passed as a null native argument rather
		/// than giving an early false from the wrapper.
		/// </summary>
		public bool PointInText(Text text, int x, int y)
		{
			return Implementation.PointInText(text?.Implementation, x, y);
		}


		#endregion

		#region Internal Members

		/// <summary>
		/// Reads the inherited implementation field and casts it, so an explicit cast error appears
		/// here if that object does not implement IPositionerImplementation. Inherited members
		/// called on a LinearPositioner come through this same cast on the linear native object.
		/// </summary>
		internal Dimenobj_intf.IPositionerImplementation Implementation
		{
			get
			{
				return (Dimenobj_intf.IPositionerImplementation)implementation;
			}
		}

		#endregion

	}

	/// <summary>
	/// Adds linear-dimension geometry on top of Positioner: the point pairs, the references, the
	/// text slot and eight track slots. Its native object serves both interfaces:
	/// IPositionerImplementation for the inherited members and ILinearPositionerImplementation for
	/// the members declared here.
	/// </summary>
	public class LinearPositioner : Positioner
	{
		/// <summary>
		/// Chains to Positioner's protected constructor, which creates nothing. The single
		/// InvokeCreateImplementation call here is therefore the only creation, and
		/// InitAfterCreation then goes through this class's Implementation property.
		/// </summary>
		public LinearPositioner(Dimension aDimension)
			: base(false, false)
		{
			InvokeCreateImplementation();
			this.Implementation.InitAfterCreation((aDimension == null) ? (Dimenobj_intf.IDimensionImplementation)null : aDimension.Implementation);
		}

		/// <summary>
		/// Creates the linear native object without binding a dimension. The Dimension property
		/// inherited from Positioner can supply one later.
		/// </summary>
		public LinearPositioner()
			: base(false, false)
		{
			InvokeCreateImplementation();
		}

		/// <summary>
		/// Same no-creation constructor one level down, used by CreateDefault and available to
		/// subclasses that handle creation themselves.
		/// </summary>
		protected LinearPositioner(bool dummy1, bool dummy2)
			: base(false, false)
		{
		}

		/// <summary>
		/// This method is used to emulate default values initialization which is not possible in C#. It DOES NOT call InitAfterCreation method.
		/// </summary>
		internal static LinearPositioner CreateDefault()
		{
			// As with Positioner.CreateDefault, the wrapper returned here has no native object
			// created by these constructors.
			return new LinearPositioner(false, false);
		}

		/// <summary>This method is used to create native implementation object and set the ManagedWrapperIntf property of this wrapper to the our .Net wrapper.</summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			// Mirrors Positioner.CreateImplementation but asks the factory for a linear
			// positioner. The subclass's Implementation cast depends on that object, so the two
			// must stay in step.
			implementation = NativeImplementationFactory.Instance.CreateLinearPositionerImplementation(System.IntPtr.Zero);
			implementation.SetManagedWrapper (this);
			return implementation;
		}

		#region Properties

		#region Properties Native Implementation

		/// <summary>
		/// Point values cross as TCoordPointWrapper with no conversion. Each Positive and Negative
		/// member is read and written on its own, so setting one side leaves the other as native
		/// code holds it.
		/// </summary>
		private RT_PCB.TCoordPointWrapper GetProperty_Line_Positive()
		{
			return Implementation.GetProperty_Line_Positive();
		}

		private void SetProperty_Line_Positive(RT_PCB.TCoordPointWrapper aValue)
		{
			Implementation.SetProperty_Line_Positive(aValue);
		}

		private RT_PCB.TCoordPointWrapper GetProperty_Line_Negative()
		{
			return Implementation.GetProperty_Line_Negative();
		}

		private void SetProperty_Line_Negative(RT_PCB.TCoordPointWrapper aValue)
		{
			Implementation.SetProperty_Line_Negative(aValue);
		}

		private RT_PCB.TCoordPointWrapper GetProperty_Extension_Positive()
		{
			return Implementation.GetProperty_Extension_Positive();
		}

		private void SetProperty_Extension_Positive(RT_PCB.TCoordPointWrapper aValue)
		{
			Implementation.SetProperty_Extension_Positive(aValue);
		}

		private RT_PCB.TCoordPointWrapper GetProperty_Extension_Negative()
		{
			return Implementation.GetProperty_Extension_Negative();
		}

		private void SetProperty_Extension_Negative(RT_PCB.TCoordPointWrapper aValue)
		{
			Implementation.SetProperty_Extension_Negative(aValue);
		}

		private RT_PCB.TCoordPointWrapper GetProperty_ReferencePoint_Positive()
		{
			return Implementation.GetProperty_ReferencePoint_Positive();
		}

		private void SetProperty_ReferencePoint_Positive(RT_PCB.TCoordPointWrapper aValue)
		{
			Implementation.SetProperty_ReferencePoint_Positive(aValue);
		}

		private RT_PCB.TCoordPointWrapper GetProperty_ReferencePoint_Negative()
		{
			return Implementation.GetProperty_ReferencePoint_Negative();
		}

		private void SetProperty_ReferencePoint_Negative(RT_PCB.TCoordPointWrapper aValue)
		{
			Implementation.SetProperty_ReferencePoint_Negative(aValue);
		}

		private RT_PCB.TCoordPointWrapper GetProperty_Text_Positive()
		{
			return Implementation.GetProperty_Text_Positive();
		}

		private void SetProperty_Text_Positive(RT_PCB.TCoordPointWrapper aValue)
		{
			Implementation.SetProperty_Text_Positive(aValue);
		}

		private RT_PCB.TCoordPointWrapper GetProperty_Text_Negative()
		{
			return Implementation.GetProperty_Text_Negative();
		}

		private void SetProperty_Text_Negative(RT_PCB.TCoordPointWrapper aValue)
		{
			Implementation.SetProperty_Text_Negative(aValue);
		}

		/// <summary>
		/// Angle is forwarded as a double with no range folding in the wrapper.
		/// </summary>
		private double GetProperty_Angle()
		{
			return Implementation.GetProperty_Angle();
		}

		private void SetProperty_Angle(double aValue)
		{
			Implementation.SetProperty_Angle(aValue);
		}

		private RT_PCB.TDimensionTextPosition GetProperty_Position()
		{
			return Implementation.GetProperty_Position();
		}

		private void SetProperty_Position(RT_PCB.TDimensionTextPosition aValue)
		{
			Implementation.SetProperty_Position(aValue);
		}

		private int GetProperty_LineLength()
		{
			return Implementation.GetProperty_LineLength();
		}

		private void SetProperty_LineLength(int aValue)
		{
			Implementation.SetProperty_LineLength(aValue);
		}

		/// <summary>
		/// Dist and LineLength are independent ints here. The wrapper does not derive either one
		/// from the point properties.
		/// </summary>
		private int GetProperty_Dist()
		{
			return Implementation.GetProperty_Dist();
		}

		private void SetProperty_Dist(int aValue)
		{
			Implementation.SetProperty_Dist(aValue);
		}

		/// <summary>
		/// The two TReference values are stored and read separately. They use the same enum type
		/// that GetMargin and PositionExtension accept.
		/// </summary>
		private DimenObjDefs.TReference GetProperty_Reference_Positive()
		{
			return Implementation.GetProperty_Reference_Positive();
		}

		private void SetProperty_Reference_Positive(DimenObjDefs.TReference aValue)
		{
			Implementation.SetProperty_Reference_Positive(aValue);
		}

		private DimenObjDefs.TReference GetProperty_Reference_Negative()
		{
			return Implementation.GetProperty_Reference_Negative();
		}

		private void SetProperty_Reference_Negative(DimenObjDefs.TReference aValue)
		{
			Implementation.SetProperty_Reference_Negative(aValue);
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
		/// Converts the native text back to its managed Text through GetManagedWrapper. On set, a
		/// null value is passed through as null.
		/// </summary>
		private Text GetProperty_Text()
		{
			return BaseWrapper.GetManagedWrapper<Text>(Implementation.GetProperty_Text());
		}

		private void SetProperty_Text(Text aValue)
		{
			Implementation.SetProperty_Text(aValue?.Implementation);
		}

		/// <summary>
		/// Each of the eight track slots follows this same pattern: the getter maps the native
		/// track through GetManagedWrapper&lt;Track&gt; and the setter passes
		/// aValue?.Implementation. The slots are independent, so setting one leaves the other seven
		/// unchanged in the wrapper.
		/// </summary>
		private Track GetProperty_Arrow1_Track1()
		{
			return BaseWrapper.GetManagedWrapper<Track>(Implementation.GetProperty_Arrow1_Track1());
		}

		private void SetProperty_Arrow1_Track1(Track aValue)
		{
			Implementation.SetProperty_Arrow1_Track1(aValue?.Implementation);
		}

		private Track GetProperty_Arrow1_Track2()
		{
			return BaseWrapper.GetManagedWrapper<Track>(Implementation.GetProperty_Arrow1_Track2());
		}

		private void SetProperty_Arrow1_Track2(Track aValue)
		{
			Implementation.SetProperty_Arrow1_Track2(aValue?.Implementation);
		}

		private Track GetProperty_Arrow2_Track1()
		{
			return BaseWrapper.GetManagedWrapper<Track>(Implementation.GetProperty_Arrow2_Track1());
		}

		private void SetProperty_Arrow2_Track1(Track aValue)
		{
			Implementation.SetProperty_Arrow2_Track1(aValue?.Implementation);
		}

		private Track GetProperty_Arrow2_Track2()
		{
			return BaseWrapper.GetManagedWrapper<Track>(Implementation.GetProperty_Arrow2_Track2());
		}

		private void SetProperty_Arrow2_Track2(Track aValue)
		{
			Implementation.SetProperty_Arrow2_Track2(aValue?.Implementation);
		}

		private Track GetProperty_Line_Track1()
		{
			return BaseWrapper.GetManagedWrapper<Track>(Implementation.GetProperty_Line_Track1());
		}

		private void SetProperty_Line_Track1(Track aValue)
		{
			Implementation.SetProperty_Line_Track1(aValue?.Implementation);
		}

		private Track GetProperty_Line_Track2()
		{
			return BaseWrapper.GetManagedWrapper<Track>(Implementation.GetProperty_Line_Track2());
		}

		private void SetProperty_Line_Track2(Track aValue)
		{
			Implementation.SetProperty_Line_Track2(aValue?.Implementation);
		}

		private Track GetProperty_Extension1_Track()
		{
			return BaseWrapper.GetManagedWrapper<Track>(Implementation.GetProperty_Extension1_Track());
		}

		private void SetProperty_Extension1_Track(Track aValue)
		{
			Implementation.SetProperty_Extension1_Track(aValue?.Implementation);
		}

		private Track GetProperty_Extension2_Track()
		{
			return BaseWrapper.GetManagedWrapper<Track>(Implementation.GetProperty_Extension2_Track());
		}

		private void SetProperty_Extension2_Track(Track aValue)
		{
			Implementation.SetProperty_Extension2_Track(aValue?.Implementation);
		}


		#endregion


		/// <summary>
		/// These public properties only route to the private accessors above. Every read and write
		/// therefore goes straight to the native object.
		/// </summary>
		public RT_PCB.TCoordPointWrapper Line_Positive
		{
			get
			{
				return GetProperty_Line_Positive();
            }
			set
			{
				SetProperty_Line_Positive(value);
			}
		}

		public RT_PCB.TCoordPointWrapper Line_Negative
		{
			get
			{
				return GetProperty_Line_Negative();
            }
			set
			{
				SetProperty_Line_Negative(value);
			}
		}

		public RT_PCB.TCoordPointWrapper Extension_Positive
		{
			get
			{
				return GetProperty_Extension_Positive();
            }
			set
			{
				SetProperty_Extension_Positive(value);
			}
		}

		public RT_PCB.TCoordPointWrapper Extension_Negative
		{
			get
			{
				return GetProperty_Extension_Negative();
            }
			set
			{
				SetProperty_Extension_Negative(value);
			}
		}

		public RT_PCB.TCoordPointWrapper ReferencePoint_Positive
		{
			get
			{
				return GetProperty_ReferencePoint_Positive();
            }
			set
			{
				SetProperty_ReferencePoint_Positive(value);
			}
		}

		public RT_PCB.TCoordPointWrapper ReferencePoint_Negative
		{
			get
			{
				return GetProperty_ReferencePoint_Negative();
            }
			set
			{
				SetProperty_ReferencePoint_Negative(value);
			}
		}

		public RT_PCB.TCoordPointWrapper Text_Positive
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

		public RT_PCB.TCoordPointWrapper Text_Negative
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

		public double Angle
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

		public RT_PCB.TDimensionTextPosition Position
		{
			get
			{
				return GetProperty_Position();
            }
			set
			{
				SetProperty_Position(value);
			}
		}

		public int LineLength
		{
			get
			{
				return GetProperty_LineLength();
            }
			set
			{
				SetProperty_LineLength(value);
			}
		}

		public int Dist
		{
			get
			{
				return GetProperty_Dist();
            }
			set
			{
				SetProperty_Dist(value);
			}
		}

		public DimenObjDefs.TReference Reference_Positive
		{
			get
			{
				return GetProperty_Reference_Positive();
            }
			set
			{
				SetProperty_Reference_Positive(value);
			}
		}

		public DimenObjDefs.TReference Reference_Negative
		{
			get
			{
				return GetProperty_Reference_Negative();
            }
			set
			{
				SetProperty_Reference_Negative(value);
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

		/// <summary>
		/// The name matches the Text type. Inside this class, Text as a type still resolves in
		/// signatures, while Text as a member means this property.
		/// </summary>
		public Text Text
		{
			get
			{
				return GetProperty_Text();
            }
			set
			{
				SetProperty_Text(value);
			}
		}

		public Track Arrow1_Track1
		{
			get
			{
				return GetProperty_Arrow1_Track1();
            }
			set
			{
				SetProperty_Arrow1_Track1(value);
			}
		}

		public Track Arrow1_Track2
		{
			get
			{
				return GetProperty_Arrow1_Track2();
            }
			set
			{
				SetProperty_Arrow1_Track2(value);
			}
		}

		public Track Arrow2_Track1
		{
			get
			{
				return GetProperty_Arrow2_Track1();
            }
			set
			{
				SetProperty_Arrow2_Track1(value);
			}
		}

		public Track Arrow2_Track2
		{
			get
			{
				return GetProperty_Arrow2_Track2();
            }
			set
			{
				SetProperty_Arrow2_Track2(value);
			}
		}

		public Track Line_Track1
		{
			get
			{
				return GetProperty_Line_Track1();
            }
			set
			{
				SetProperty_Line_Track1(value);
			}
		}

		public Track Line_Track2
		{
			get
			{
				return GetProperty_Line_Track2();
            }
			set
			{
				SetProperty_Line_Track2(value);
			}
		}

		public Track Extension1_Track
		{
			get
			{
				return GetProperty_Extension1_Track();
            }
			set
			{
				SetProperty_Extension1_Track(value);
			}
		}

		public Track Extension2_Track
		{
			get
			{
				return GetProperty_Extension2_Track();
            }
			set
			{
				SetProperty_Extension2_Track(value);
			}
		}

		#endregion


		#region Methods Implementation

		/// <summary>
		/// Forwards with no arguments, acting only on the state already held natively.
		/// </summary>
		public void SetState_Complete()
		{
			Implementation.SetState_Complete( );
			return;
		}

		/// <summary>
		/// Sends the references, text origin, angle and all nine object slots (one text and eight
		/// tracks) in one native call. Each wrapper argument is converted separately, so any of the
		/// nine may be null and is passed as a null native interface. The argument order must match
		/// the native signature exactly, because runs of parameters share a type and a swap would
		/// still compile.
		/// </summary>
		public void SetState(DimenObjDefs.TReference reference_Positive, DimenObjDefs.TReference reference_Negative, int textX, int textY, double angle, Text text, Track arrow1_Track1, Track arrow1_Track2, Track arrow2_Track1, Track arrow2_Track2, Track line_Track1, Track line_Track2, Track extension1_Track, Track extension2_Track)
		{
			Implementation.SetState(reference_Positive, reference_Negative, textX, textY, angle, text?.Implementation, arrow1_Track1?.Implementation, arrow1_Track2?.Implementation, arrow2_Track1?.Implementation, arrow2_Track2?.Implementation, line_Track1?.Implementation, line_Track2?.Implementation, extension1_Track?.Implementation, extension2_Track?.Implementation);
			return;
		}

		/// <summary>
		/// Like the other Position methods here, this one takes no arguments and acts on the state
		/// stored by the properties or SetState. The wrapper imposes no order among these calls.
		/// </summary>
		public void PositionText()
		{
			Implementation.PositionText( );
			return;
		}

		public void PositionArrowsAndLines()
		{
			Implementation.PositionArrowsAndLines( );
			return;
		}

		public void PositionExtensions()
		{
			Implementation.PositionExtensions( );
			return;
		}

		/// <summary>
		/// Also forwarded without arguments. Any sequencing of the text, arrow, line and extension
		/// steps inside it happens on the native side.
		/// </summary>
		public void PositionDimension()
		{
			Implementation.PositionDimension( );
			return;
		}


		#endregion

		#region Internal Members

		/// <summary>
		/// Hides Positioner.Implementation for code in this class and for callers holding a
		/// LinearPositioner reference. Code typed as Positioner still gets the base cast on the
		/// same object, and an explicit cast error appears here if that object lacks
		/// ILinearPositionerImplementation.
		/// </summary>
		internal Dimenobj_intf.ILinearPositionerImplementation Implementation
		{
			get
			{
				return (Dimenobj_intf.ILinearPositionerImplementation)implementation;
			}
		}

		#endregion

	}
}
