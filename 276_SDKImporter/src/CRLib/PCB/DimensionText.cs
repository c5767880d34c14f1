/*
 * Holds the dimension and leader annotation data: arrows, the measured text with its prefix,
 * suffix and tolerance strings, and its layout flags. Copies are deep for points and texts and by
 * value for the rest. Arrow copies go through a virtual CreateInstance plus CopyFrom pair, so a
 * copied AssistArrow stays an AssistArrow. GetPrecision derives the number of decimal places from
 * the main text.
 */
using System;

namespace CRLib.PCB {
	internal class Arrow {
		public DimArrowShape ArrowShape { get; set; }
		public Pt ArrowPoint { get; set; }
		public double? ArrowLineLength { get; set; }

		/// <summary>
		/// CreateInstance picks the runtime type and CopyFrom fills it, so subclasses only override
		/// those two methods.
		/// </summary>
		public Arrow DeepCopy() {
			Arrow arrow = CreateInstance();
			arrow.CopyFrom( this );
			return arrow;
		}

		protected virtual Arrow CreateInstance() {
			return new Arrow();
		}

		public virtual void CopyFrom( Arrow arrow ) {
			this.ArrowShape = arrow.ArrowShape;
			this.ArrowPoint = arrow.ArrowPoint != null ? (Pt)arrow.ArrowPoint.DeepCopy() : null;
			this.ArrowLineLength = arrow.ArrowLineLength;
		}
	}
	internal class AssistArrow : Arrow {
		public Pt AssistPoint { get; set; }
		public bool? AssistOmit { get; set; }

		protected override Arrow CreateInstance() {
			return new AssistArrow();
		}

		/// <summary>
		/// A non-AssistArrow argument is ignored entirely. In that case even the base Arrow fields
		/// stay unchanged.
		/// </summary>
		public override void CopyFrom( Arrow arrow ) {

			if( arrow is not AssistArrow assistArrow ) {
				return;
			}
			base.CopyFrom( assistArrow );
			this.AssistPoint = assistArrow.AssistPoint != null ? (Pt)assistArrow.AssistPoint.DeepCopy() : null;
			this.AssistOmit = assistArrow.AssistOmit;
		}
	}

	internal class DimensionText {
		public DimTextDir TextDir { get; set; }
		public Pt BasePoint { get; set; }
		public Text Str { get; set; }
		public Text PostStr { get; set; }
		public Text ToleStr { get; set; }
		public bool? IsRealValue { get; set; }
		public int? PreStrLenght { get; set; }
		public DimToleAlign ToleAlign { get; set; }
		public bool? SubUnit { get; set; }
		public bool? TextFrame { get; set; }
		public bool? TextFrameShape { get; set; }
		public TextJustify Justify { get; set; }

		/// <summary>
		/// Counts the characters after the first '.' in Str. For example, "12.500" has its point at
		/// index 2 and length 6, giving 3. The result is 0 when IsRealValue is null or false, when
		/// Str is null, or when there is no point.
		/// </summary>
		public int GetPrecision() {

			int precision = 0;

			if( !IsRealValue.HasValue || !IsRealValue.Value ) {
				return precision;
			}

			if( Str == null ) {
				return precision;
			}

			int indexOfPoint = Str.String.IndexOf( ".", StringComparison.Ordinal );
			if( indexOfPoint != -1 ) {
				precision = Str.String.Length - indexOfPoint - 1;
			}
			return precision;
		}

		/// <summary>
		/// Points and texts are deep-copied only when present, so null members stay null in the
		/// copy.
		/// </summary>
		public virtual DimensionText DeepCopy() {
			return new DimensionText() {
				TextDir = this.TextDir,
				BasePoint = (Pt)BasePoint?.DeepCopy(),
				Str = (Text)Str?.DeepCopy(),
				PostStr = (Text)PostStr?.DeepCopy(),
				ToleStr = (Text)ToleStr?.DeepCopy(),
				IsRealValue = IsRealValue,
				PreStrLenght = PreStrLenght,
				ToleAlign = ToleAlign,
				SubUnit = SubUnit,
				TextFrame = TextFrame,
				TextFrameShape = TextFrameShape,
				Justify = Justify
			};
		}
	}
	internal class LeaderText : DimensionText {
		public Arrow Arrow { get; set; }
		public Pt BeginPoint { get; set; }
		public Pt EndPoint { get; set; }
		public DimArrowDir ArrowDir { get; set; }
		public string Type { get; set; }
	}
}
