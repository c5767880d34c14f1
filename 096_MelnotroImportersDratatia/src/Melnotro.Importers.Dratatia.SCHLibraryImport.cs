/*
 * Converts a parsed Dratatia library design into a schematic library document: each library
 * component and each symbol becomes one schematic component with its pins, graphics, properties
 * and optional PSpice template. TSCHLibraryImporter walks the design and, for every item, creates
 * a component, adds it to the library and makes it the library's current component before running
 * a per-item importer. The component and symbol importers then read that current component back
 * from the library instead of being handed it, so the order of set-current then RunImport matters.
 * RunImportLIB creates, fills and saves the library file, and RunAnalyzeLIB only reports what an
 * import would produce.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using Melnotro.Importers.Common.Utils;
using Basic;
using static Melnotro.Importers.Dratatia.DboBaseObjects;
using static Melnotro.Importers.Dratatia.DboDesign;
using static Melnotro.Importers.Dratatia.DboGraphicObjects;
using static Melnotro.Importers.Dratatia.DboLibObjects;
using static Melnotro.Importers.Dratatia.DboObjects;
using static Melnotro.Importers.Dratatia.DboSymbolObjects;
using RT_ClientServerInterface;
using RT_Importer;
using RT_Importer_Dratatia;
using RT_Workspace;
using Rt_Schematic;
using rt_basic;

namespace Melnotro.Importers.Dratatia;
public static class SCHLibraryImport
{
	/// <summary>
	/// Shared pin and graphics logic for the component and symbol importers; every method here
	/// targets whichever component the library currently marks as current.
	/// </summary>
	public abstract class TSCHBaseLibraryComponentImporter : SCHBaseImport.TSCHCommonImporter
	{
		/// <summary>
		/// Reads the current component from Container rather than Document; returns null when
		/// Container is not a schematic library.
		/// </summary>
		protected ISch_Component GetSchComponent()
		{
			ISch_Component result = null;
			if (!(base.Container is ISch_Lib schLib))
			{
				return result;
			}
			result = schLib.GetState_Current_SchComponent();
			return result;
		}

		/// <summary>
		/// Orientation comes from the pin's start-to-end direction. For example, offset (0,0) and
		/// end (0,10) share X, and 0 &gt; 10 is false, so the result is 270 degrees. Only when the
		/// pin is neither vertical nor horizontal, including a zero-length pin, is the stored
		/// Rotation value cast directly.
		/// </summary>
		protected TRotationBy90 CalcPinRotation(TDboPin aPin)
		{
			if (aPin.OffsetX == aPin.EndX)
			{
				if (aPin.OffsetY > aPin.EndY)
				{
					return TRotationBy90.e90Degrees;
				}
				return TRotationBy90.e270Degrees;
			}
			if (aPin.OffsetY == aPin.EndY)
			{
				if (aPin.OffsetX > aPin.EndX)
				{
					return TRotationBy90.e180Degrees;
				}
				return TRotationBy90.e0Degrees;
			}
			return (TRotationBy90)aPin.Rotation;
		}

		/// <summary>
		/// Draws a small ellipse at the location of a visible zero-length pin. It does nothing when
		/// the target document is a schematic library or when the factory does not return an
		/// ellipse.
		/// </summary>
		protected void InsertZeroLengthPinMarker(TDboPin aPin)
		{
			ISch_Document document = Document;
			if (document == null || document.GetState_ObjectId() == TObjectId.eSchLibrary || !(SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.eEllipse, TObjectCreationMode.eCreateObject) is ISch_Ellipse ell))
			{
				return;
			}
			ell.SetState_Radius(3);
			ell.SetState_SecondaryRadius(3);
			// Y is negated here as in ImportPin, so the marker lands on the same vertical side as
			// the pin.
			TLocation location = new TLocation
			{
				X = aPin.OffsetX,
				Y = -aPin.OffsetY
			};
			ell.SetState_Location(location);
			ell.SetState_LineWidth(Rt_Schematic.TSize.eZeroSize);
			ell.SetState_Color(SchUtils.AdjustColor(8));
			document.AddSchObject(ell);
		}

		/// <summary>
		/// Builds a standalone pin object without adding it to any component; ImportPins assigns
		/// the owner and adds it. Returns null only if the factory yields no pin.
		/// </summary>
		protected virtual ISch_Pin ImportPin(TDboPin aPin, TDboLibPartPin aPartPin)
		{
			ISch_Pin result = null;
			if (!(SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.ePin, TObjectCreationMode.eCreateObject) is ISch_Pin schPin))
			{
				return result;
			}
			// A fresh pin reporting owner part 0 is given part 1; ImportPins later overwrites this
			// with the current part id when a current component exists.
			if (schPin.GetState_OwnerPartId() == 0)
			{
				schPin.SetState_OwnerPartId(1);
			}
			schPin.SetState_Name(aPin.PinName);
			// The designator comes from the part's pin number when a part pin was paired with this
			// pin, otherwise from the pin name.
			if (aPartPin != null)
			{
				schPin.SetState_Designator(aPartPin.PinNumber);
			}
			else
			{
				schPin.SetState_Designator(aPin.PinName);
			}
			// If the chosen number is empty, the name is used as the designator so it is never
			// blank, and the designator is hidden so the duplicate text is not shown.
			if (string.IsNullOrEmpty(schPin.GetState_Designator()))
			{
				schPin.SetState_Designator(aPin.PinName);
				schPin.SetState_ShowDesignator(aShowDesignator: false);
			}
			TLocation location = new TLocation
			{
				X = DboToSchAdjustLen(aPin.OffsetX),
				Y = -DboToSchAdjustLen(aPin.OffsetY)
			};
			schPin.SetState_Location(location);
			schPin.SetState_Orientation(CalcPinRotation(aPin));
			// Length is the Euclidean distance between offset and end before scaling. For example,
			// offset (0,0) and end (30,40) give sqrt(900+1600) = 50, which is then passed through
			// DboToSchAdjustLen.
			schPin.SetState_PinLength(DboToSchAdjustLen((int)Math.Round(Math.Sqrt((float)MathExt.Sqr((float)(aPin.OffsetX - aPin.EndX)) + (float)MathExt.Sqr((float)(aPin.OffsetY - aPin.EndY))))));
			schPin.SetState_IsHidden(!aPin.Visible);
			// A pin of type 7 with zero length becomes a hidden pin whose hidden net name is its
			// pin name, regardless of the Visible flag applied just above.
			if (aPin.PinType == 7 && schPin.GetState_PinLength() == 0)
			{
				schPin.SetState_HiddenNetName(aPin.PinName);
				schPin.SetState_IsHidden(aIsHidden: true);
			}
			if (aPin.Dot)
			{
				schPin.SetState_Symbol_OuterEdge(TIeeeSymbol.eDot);
			}
			if (aPin.Clock)
			{
				schPin.SetState_Symbol_InnerEdge(TIeeeSymbol.eClock);
			}
			schPin.SetState_Electrical((TPinElectrical)aPin.PinType);
			// With the bidirectional-as-passive preference on, the four listed electrical types
			// are replaced with passive; all other types keep the value cast from PinType.
			if (fPref?.Get_BiDirPinsAsPassive() ?? false)
			{
				switch (schPin.GetState_Electrical())
				{
				case TPinElectrical.eElectricIO:
				case TPinElectrical.eElectricOpenCollector:
				case TPinElectrical.eElectricHiZ:
				case TPinElectrical.eElectricOpenEmitter:
					schPin.SetState_Electrical(TPinElectrical.eElectricPassive);
					break;
				}
			}
			// Color is only set in viewer mode: a pin color other than 48 goes through
			// AdjustColor, and color 48 gets the fixed value 255.
			if (ImporterUtil.IsDratatiaViewer() && aPin.Color != 48)
			{
				schPin.SetState_Color(SchUtils.AdjustColor(aPin.Color));
			}
			else if (ImporterUtil.IsDratatiaViewer())
			{
				schPin.SetState_Color(255u);
			}
			result = schPin;
			return result;
		}

		/// <summary>
		/// Imports every pin of a view into the current component. Pins are paired with part pins
		/// by index; pins beyond the part's PartPins count, or all pins when aPart is null, get no
		/// part pin and take their designator from the name.
		/// </summary>
		protected void ImportPins(TDboLibBaseView aView, TDboLibPart aPart)
		{
			if (!(Document is ISch_Lib schLib))
			{
				return;
			}
			int count = aView.Pins.Count;
			for (int i = 0; i < count; i++)
			{
				TDboLibPartPin aPartPin = null;
				if (aPart != null && i < aPart.PartPins.Count)
				{
					aPartPin = aPart.PartPins[i];
				}
				ISch_Pin schPin = ImportPin(aView.Pins[i], aPartPin);
				if (schPin == null)
				{
					continue;
				}
				// Only full library views carry name and number visibility flags; a plain base
				// view such as a symbol keeps what ImportPin set.
				if (aView is TDboLibView tDboLibView)
				{
					schPin.SetState_ShowName(tDboLibView.PinNamesVisible);
					schPin.SetState_ShowDesignator(tDboLibView.PinNumbersVisible);
				}
				// The marker is added before the orientation adjustment below, and only for pins
				// that are still visible after ImportPin.
				if (schPin.GetState_PinLength() == 0 && !schPin.GetState_IsHidden())
				{
					InsertZeroLengthPinMarker(aView.Pins[i]);
				}
				// A zero-length pin has no direction of its own, so its orientation is derived
				// from the current component's bounding rectangle as it stands before this pin is
				// added.
				if (schPin.GetState_PinLength() == 0)
				{
					ISch_Component state_Current_SchComponent = schLib.GetState_Current_SchComponent();
					if (state_Current_SchComponent != null)
					{
						AdjustZeroLengthPinOrientation(schPin, state_Current_SchComponent);
					}
				}
				ISch_Component state_Current_SchComponent2 = schLib.GetState_Current_SchComponent();
				if (state_Current_SchComponent2 != null)
				{
					// Binding the pin to the current part id and display mode before adding it
					// places it in whichever part and normal or alternate mode ImportPart has
					// switched to.
					schPin.SetState_OwnerPartId(state_Current_SchComponent2.GetState_CurrentPartID());
					schPin.SetState_OwnerPartDisplayMode(state_Current_SchComponent2.GetState_DisplayMode());
					state_Current_SchComponent2.AddSchObject(schPin);
					// Properties are imported only after the pin belongs to the component.
					ImportProperties(aView.Pins[i], schPin, aDoPinPositions: true);
					if (ImporterUtil.IsDratatiaViewer())
					{
						// In viewer mode both designator and name switch to a custom font from the
						// font manager with the default font name, a designator color of 0 and a
						// fixed name color.
						schPin.SetState_Designator_FontMode(TPinItemMode.ePinCustomSetting);
						schPin.SetState_Designator_CustomFontID(SCH.GlobalVars.SchServer.GetState_FontManager().GetFontID(5, 0, aIsItalic: false, aIsUnderline: false, aIsStrikeout: false, aIsWidestring: false, SchUtils.Gv_DefaultFontName));
						schPin.SetState_Designator_CustomColor(0u);
						schPin.SetState_Name_FontMode(TPinItemMode.ePinCustomSetting);
						schPin.SetState_Name_CustomFontID(SCH.GlobalVars.SchServer.GetState_FontManager().GetFontID(5, 0, aIsItalic: false, aIsUnderline: false, aIsStrikeout: false, aIsWidestring: false, SchUtils.Gv_DefaultFontName));
						schPin.SetState_Name_CustomColor(8404992u);
					}
				}
				// Runs for every imported pin, even when no current component exists, and after
				// the orientation is final, because the margin math depends on the pin's
				// orientation.
				AdjustDesignatorAndNameMargins(aView.Pins[i], schPin);
			}
		}

		/// <summary>
		/// fCurrentObject holds the view only while its graphic instances are imported and is
		/// cleared in the finally block even if the import throws.
		/// </summary>
		protected void ImportViewGraphics(TDboLibBaseView aView)
		{
			if (!(Document is ISch_Lib schLib) || schLib.GetState_Current_SchComponent() == null)
			{
				return;
			}
			fCurrentObject = aView;
			try
			{
				ImportGraphicalPrimitives(aView.GrInsts, schLib.GetState_Current_SchComponent());
			}
			finally
			{
				fCurrentObject = null;
			}
		}

		/// <summary>
		/// Converts the pin's "Name" and "Number" visible properties into custom name and
		/// designator positions. Each label is handled only when its property exists; otherwise the
		/// pin keeps its default placement.
		/// </summary>
		protected void AdjustDesignatorAndNameMargins(TDboPin aPin, ISch_Pin schPin)
		{
			TDboVisibleProp visiblePropByName = aPin.GetVisiblePropByName("Name");
			TDboVisibleProp visiblePropByName2 = aPin.GetVisiblePropByName("Number");
			if (visiblePropByName != null)
			{
				schPin.SetState_Name_PositionMode(TPinItemMode.ePinCustomSetting);
				schPin.SetState_Name_CustomPosition_RotationRelative(CalculateVisualParameterRotation(schPin.GetState_Orientation(), visiblePropByName.Rot));
				CalculateNamePosition(schPin, visiblePropByName);
				schPin.SetState_Name_CustomColor(SchUtils.AdjustColor(visiblePropByName.Color));
			}
			if (visiblePropByName2 != null)
			{
				schPin.SetState_Designator_CustomPosition_RotationRelative(CalculateVisualParameterRotation(schPin.GetState_Orientation(), visiblePropByName2.Rot));
				schPin.SetState_Designator_PositionMode(TPinItemMode.ePinCustomSetting);
				CalculateDesignatorPosition(schPin, visiblePropByName2);
				schPin.SetState_Designator_CustomColor(SchUtils.AdjustColor(visiblePropByName2.Color));
			}

			// Measures a string in schematic units by drawing it at the tiny zoom factor
			// cMaxZoomFactor on a memory device context and dividing the measured pixels by that
			// factor. Text longer than 8192 characters is measured by its first 8192 only.
			rt_basic.TSize CalculateTextSizeDelphi(string s, int fontID)
			{
				rt_basic.TSize result = default(rt_basic.TSize);
				SizeF textSize1 = default(SizeF);
				int length = s.Length;
				string measuredText = s;
				if (length > 8192)
				{
					measuredText = s.Substring(0, 8192);
				}
				double zoomFactor = cMaxZoomFactor;
				FontFamily fontFamily1 = new FontFamily(SCH.GlobalVars.SchServer.GetState_FontManager().GetState_FontName(fontID));
				IntPtr dC = WinapiHelper.CreateCompatibleDC(IntPtr.Zero);
				try
				{
					using Graphics graphics = Graphics.FromHdc(dC);
					graphics.PageUnit = GraphicsUnit.Pixel;
					graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
					graphics.SmoothingMode = SmoothingMode.None;
					graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					MeasureStringEx(graphics, dC, fontFamily1, zoomFactor, measuredText, ref textSize1);
					result.cx = (int)Math.Round((double)textSize1.Width / zoomFactor);
					result.cy = (int)Math.Round((double)textSize1.Height / zoomFactor);
					return result;
				}
				finally
				{
					// The device context is released in finally, so it is freed even when
					// measurement throws.
					WinapiHelper.DeleteDC(dC);
				}

				void MeasureStringEx(Graphics graphics1, IntPtr dC1, FontFamily fontFamily, double zoomFactor1, string internalString, ref SizeF textSize)
				{
					FontStyle fontStyle = FontStyle.Regular;
					FontStyle metricsStyle = FontStyle.Regular;
					// heightRatio converts the font size from cell height to em height, so the em
					// size given to Font yields the requested overall line height.
					float heightRatio = (float)fontFamily.GetEmHeight(metricsStyle) / (float)(fontFamily.GetCellAscent(metricsStyle) + fontFamily.GetCellDescent(metricsStyle));
					textSize.Width = 0f;
					textSize.Height = 0f;
					int fontSize = SCH.GlobalVars.SchServer.GetState_FontManager().GetFontSize(fontID);
					// For example, font size 10 gives 10 * 0.00064 * 100000 = 640 pixels before
					// the ratio; a non-positive em size leaves the size at zero.
					float emSize = (float)Math.Abs(fontSize * zoomFactor1 * 100000d * heightRatio);
					if (!(emSize > 0f))
					{
						return;
					}
					Font font;
					try
					{
						font = new Font(fontFamily, emSize, fontStyle, GraphicsUnit.Pixel);
					}
					catch
					{
						textSize.Height = (float)(fontSize * zoomFactor1 * 100000d);
						textSize.Width = (float)(textSize.Height * 0.5 * internalString.Length);
						return;
					}
					using StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
					// Typographic format with no wrapping, no clipping and trailing spaces
					// included measures the whole string on one line at its true width.
					stringFormat.FormatFlags = stringFormat.FormatFlags | StringFormatFlags.NoWrap | StringFormatFlags.NoClip | StringFormatFlags.MeasureTrailingSpaces;
					textSize = graphics1.MeasureString(internalString, font, new SizeF(float.MaxValue, emSize * 2f), stringFormat);
					// The measured height is replaced by the font-size height, so cy depends only
					// on the font size. For example, size 10 gives 640 pixels and cy = 1,000,000
					// after dividing by the zoom.
					textSize.Height = (float)(fontSize * zoomFactor1 * 100000d);
				}
			}

			// Any non-zero property rotation yields 0 degrees. Rotation 0 yields 0 degrees for
			// horizontal pins and 90 degrees for vertical ones, so a 90-degree pin with Rot 0 gets
			// 90.
			TRotationBy90 CalculateVisualParameterRotation(TRotationBy90 pinRotation, byte parameterRotation)
			{
				TRotationBy90 result;
				if (parameterRotation != 0)
				{
					result = TRotationBy90.e0Degrees;
				}
				else
				{
					bool isHorizontal = pinRotation == TRotationBy90.e0Degrees || pinRotation == TRotationBy90.e180Degrees;
					result = (isHorizontal ? TRotationBy90.e0Degrees : TRotationBy90.e90Degrees);
				}
				return result;
			}

			// Turns the gap between the pin offset and the number label location into designator
			// margins. Each orientation branch picks text-size offsets, with the rotated-text case
			// adding 200000 to the width, and then maps the signed deltas onto horizontal and
			// vertical margins.
			void CalculateDesignatorPosition(ISch_Pin pin, TDboVisibleProp designatorProperties)
			{
				rt_basic.TSize textSize = CalculateTextSizeDelphi(pin.GetState_Designator(), pin.GetState_Name_CustomFontID());
				int deltaX = DboToSchAdjustX(aPin.OffsetX) - DboToSchAdjustX(designatorProperties.LocationX);
				int deltaY = DboToSchAdjustY(aPin.OffsetY) - DboToSchAdjustY(designatorProperties.LocationY);
				int firstOffset = 0;
				int secondOffset = 0;
				// Signs are kept separately so the deltas can be made non-negative. Y starts at -1
				// because its sign runs opposite to X, and each sign flips when its delta was
				// negative.
				int signX = 1;
				int signY = -1;
				if (deltaX < 0)
				{
					deltaX *= -1;
					signX = -1;
				}
				if (deltaY < 0)
				{
					deltaY *= -1;
					signY = 1;
				}
				int horizontalMargin;
				int verticalMargin;
				if (pin.GetState_Orientation() == TRotationBy90.e0Degrees)
				{
					if (CalculateVisualParameterRotation(pin.GetState_Orientation(), designatorProperties.Rot) == TRotationBy90.e0Degrees)
					{
						firstOffset = 0;
						secondOffset = -textSize.cy;
					}
					else
					{
						firstOffset = 0;
						secondOffset = -(textSize.cx + 200000);
					}
					// For example, with deltaX = -300 (made 300 with signX = -1), this gives
					// horizontalMargin = 0 - (-1 * 300) = 300.
					horizontalMargin = firstOffset - signX * deltaX;
					verticalMargin = secondOffset + signY * deltaY;
				}
				else if (pin.GetState_Orientation() == TRotationBy90.e90Degrees)
				{
					if (CalculateVisualParameterRotation(pin.GetState_Orientation(), designatorProperties.Rot) == TRotationBy90.e0Degrees)
					{
						firstOffset = -textSize.cy;
						secondOffset = -textSize.cx;
					}
					else
					{
						firstOffset = -(textSize.cx + 200000);
						secondOffset = -textSize.cy;
					}
					horizontalMargin = secondOffset + signY * deltaY;
					verticalMargin = firstOffset + signX * deltaX;
				}
				else if (pin.GetState_Orientation() == TRotationBy90.e180Degrees)
				{
					if (CalculateVisualParameterRotation(pin.GetState_Orientation(), designatorProperties.Rot) == TRotationBy90.e0Degrees)
					{
						firstOffset = -textSize.cx;
						secondOffset = -textSize.cy;
					}
					else
					{
						firstOffset = -textSize.cy;
						secondOffset = -(textSize.cx + 200000);
					}
					horizontalMargin = firstOffset + signX * deltaX;
					verticalMargin = secondOffset + signY * deltaY;
				}
				else
				{
					if (CalculateVisualParameterRotation(pin.GetState_Orientation(), designatorProperties.Rot) == TRotationBy90.e0Degrees)
					{
						firstOffset = -textSize.cy;
						secondOffset = 0;
					}
					else
					{
						firstOffset = -(textSize.cx + 200000);
						secondOffset = 0;
					}
					horizontalMargin = secondOffset - signY * deltaY;
					verticalMargin = firstOffset + signX * deltaX;
				}
				pin.SetState_Designator_CustomPosition_HorizontalMargin(horizontalMargin);
				pin.SetState_Designator_CustomPosition_VerticalMargin(verticalMargin);
			}

			// Same scheme as the designator, but the offsets also use the gap between the pin's
			// bounding rectangle and its location, and they centre the label by subtracting half
			// the text height or width.
			void CalculateNamePosition(ISch_Pin pin, TDboVisibleProp nemeProperties)
			{
				rt_basic.TSize tSize = CalculateTextSizeDelphi(pin.GetState_Name(), pin.GetState_Name_CustomFontID());
				int deltaX = DboToSchAdjustX(aPin.OffsetX) - DboToSchAdjustX(nemeProperties.LocationX);
				int deltaY = DboToSchAdjustY(aPin.OffsetY) - DboToSchAdjustY(nemeProperties.LocationY);
				int firstOffset = 0;
				int secondOffset = 0;
				int signX = 1;
				int signY = -1;
				if (deltaX < 0)
				{
					deltaX *= -1;
					signX = -1;
				}
				if (deltaY < 0)
				{
					deltaY *= -1;
					signY = 1;
				}
				int horizontalMargin;
				int verticalMargin;
				if (pin.GetState_Orientation() == TRotationBy90.e0Degrees)
				{
					if (CalculateVisualParameterRotation(pin.GetState_Orientation(), nemeProperties.Rot) == TRotationBy90.e0Degrees)
					{
						// For a 0-degree pin, the leading offset adds the distance from the
						// bounding box's left edge to the pin location to the text width.
						firstOffset = -(tSize.cx + pin.BoundingRectangle().Left - pin.GetState_Location().X);
						secondOffset = (int)(0L - (long)Math.Round((double)tSize.cy / 2.0));
					}
					else
					{
						firstOffset = -(tSize.cy + pin.BoundingRectangle().Left - pin.GetState_Location().X);
						secondOffset = (int)(0L - (long)Math.Round((double)tSize.cx / 2.0));
					}
					horizontalMargin = firstOffset + signX * deltaX;
					verticalMargin = secondOffset + signY * deltaY;
				}
				else if (pin.GetState_Orientation() == TRotationBy90.e90Degrees)
				{
					if (CalculateVisualParameterRotation(pin.GetState_Orientation(), nemeProperties.Rot) == TRotationBy90.e0Degrees)
					{
						firstOffset = (int)(0L - (long)Math.Round((double)tSize.cy / 2.0));
						secondOffset = -(pin.GetState_Location().Y - pin.BoundingRectangle().Bottom);
					}
					else
					{
						firstOffset = (int)(0L - (long)Math.Round((double)tSize.cx / 2.0));
						secondOffset = -(pin.GetState_Location().Y - pin.BoundingRectangle().Bottom);
					}
					horizontalMargin = secondOffset - signY * deltaY;
					verticalMargin = firstOffset + signX * deltaX;
				}
				else if (pin.GetState_Orientation() == TRotationBy90.e180Degrees)
				{
					if (CalculateVisualParameterRotation(pin.GetState_Orientation(), nemeProperties.Rot) == TRotationBy90.e0Degrees)
					{
						firstOffset = -(pin.BoundingRectangle().Right - pin.GetState_Location().X);
						secondOffset = (int)(0L - (long)Math.Round((double)tSize.cy / 2.0));
					}
					else
					{
						firstOffset = -(pin.BoundingRectangle().Right - pin.GetState_Location().X);
						secondOffset = (int)(0L - (long)Math.Round((double)tSize.cx / 2.0));
					}
					horizontalMargin = firstOffset - signX * deltaX;
					verticalMargin = secondOffset + signY * deltaY;
				}
				else
				{
					if (CalculateVisualParameterRotation(pin.GetState_Orientation(), nemeProperties.Rot) == TRotationBy90.e0Degrees)
					{
						firstOffset = (int)(0L - (long)Math.Round((double)tSize.cy / 2.0));
						secondOffset = -(tSize.cx + (pin.BoundingRectangle().Top - pin.GetState_Location().Y));
					}
					else
					{
						firstOffset = (int)(0L - (long)Math.Round((double)tSize.cx / 2.0));
						secondOffset = -(tSize.cy + (pin.BoundingRectangle().Top - pin.GetState_Location().Y));
					}
					horizontalMargin = secondOffset + signY * deltaY;
					verticalMargin = firstOffset + signX * deltaX;
				}
				pin.SetState_Name_CustomPosition_HorizontalMargin(horizontalMargin);
				pin.SetState_Name_CustomPosition_VerticalMargin(verticalMargin);
			}
		}

		public TSCHBaseLibraryComponentImporter(TDboBaseDesign aDesign, IDratatiaImporterOption aPref, ILogSection aLogSection, ISch_Document aDocument)
			: base(aDesign, aPref, aLogSection, aDocument, aDocument)
		{
		}
	}

	/// <summary>
	/// Imports one library component: all parts with their normal and alternate views, aliases,
	/// reference and footprint, PSpice template and per-package layout parameters.
	/// </summary>
	public class TSCHLibraryComponentImporter : TSCHBaseLibraryComponentImporter
	{
		/// <summary>
		/// Source component for this run; every import step reads its parts, packages and part
		/// info.
		/// </summary>
		private TDboLibComponent fComponent;

		/// <summary>
		/// Shared model collector owned by the library importer; null when PSpice import is off, in
		/// which case models are not registered.
		/// </summary>
		private PSpiceModelImport.TPSpiceModelImportManager fModelManager;

		/// <summary>
		/// Set by ImportPSpiceTemplate when the template importer reports success; read by the
		/// library importer after RunImport.
		/// </summary>
		private bool fIsPSpicePart;

		public bool IsPSpicePart => fIsPSpicePart;

		/// <summary>
		/// Imports every view of one package into the current part. The first view goes into the
		/// normal mode and each later view into the alternate mode, so pins and graphics land in
		/// the mode that is active at the time.
		/// </summary>
		protected void ImportPart(TDboLibPart aPart, TDboLibPackage aPackage)
		{
			TDboLibView tDboLibView = null;
			ISch_Component schComp = GetSchComponent();
			int count = aPackage.LibViews.Count;
			for (int i = 0; i < count; i++)
			{
				tDboLibView = aPackage.LibViews[i];
				if (i == 0)
				{
					SchUtils.ToggleComponentNormal(schComp);
				}
				else
				{
					SchUtils.ToggleComponentDemorgan(schComp);
				}
				ImportPins(tDboLibView, aPart);
				ImportViewGraphics(tDboLibView);
				// A non-empty view Value is copied into the user properties as "Value" unless that
				// property already exists, so the ImportProperties call below sees it without
				// duplicating it.
				if (!string.IsNullOrEmpty(tDboLibView.Value) && tDboLibView.UserProps.GetPropertyByName("Value") == null)
				{
					tDboLibView.UserProps.AddProperty("Value", tDboLibView.Value);
				}
				ImportProperties(tDboLibView, schComp, aDoPinPositions: true);
				if (schComp != null)
				{
					// Binds the component designator to the part being imported, so after the loop
					// it belongs to the last imported part.
					schComp.GetState_SchDesignator().SetState_OwnerPartId(schComp.GetState_CurrentPartID());
				}
			}
		}

		/// <summary>
		/// Creates one component mode per view count and one schematic part per source part,
		/// importing each part from its package, then fixes zero-length pin orientations once all
		/// parts exist.
		/// </summary>
		protected void ImportParts()
		{
			if (!(Document is ISch_Lib schLib))
			{
				return;
			}
			ISch_Component state_Current_SchComponent = schLib.GetState_Current_SchComponent();
			if (state_Current_SchComponent == null)
			{
				return;
			}
			SchUtils.AddComponentModes(state_Current_SchComponent, fComponent.ViewCount);
			for (int i = 0; i < fComponent.PartCount; i++)
			{
				// Part 0 uses the component's existing part. For part 1 AddComponentPart is called
				// twice; for later parts once. The current part id then advances by one each time.
				if (i > 0)
				{
					SchUtils.AddComponentPart(state_Current_SchComponent);
					if (i == 1)
					{
						SchUtils.AddComponentPart(state_Current_SchComponent);
					}
					state_Current_SchComponent.SetState_CurrentPartID(state_Current_SchComponent.GetState_CurrentPartID() + 1);
				}
				TDboLibPackage tDboLibPackage = null;
				// A homogeneous component reuses the first package for every part. Otherwise the
				// package is found by name, and because the search does not stop, the last package
				// whose name matches wins.
				if (fComponent.IsHomogenous)
				{
					tDboLibPackage = fComponent.Packages[0];
				}
				else
				{
					int j = 0;
					for (int count = fComponent.Packages.Count; j < count; j++)
					{
						if (string.Equals(fComponent.Packages[j].Name, fComponent.PartInfo.Parts[i].PkgName))
						{
							tDboLibPackage = fComponent.Packages[j];
						}
					}
					// With no matching name, the package at the part's own index is used.
					if (tDboLibPackage == null)
					{
						tDboLibPackage = fComponent.Packages[i];
					}
				}
				if (tDboLibPackage != null)
				{
					ImportPart(fComponent.PartInfo.Parts[i], tDboLibPackage);
				}
				else
				{
					LogSection?.AddLogText(TLogTextType.eError, "Part " + fComponent.PartInfo.CompName + " cannot be imported correctly!");
				}
			}
			FixupPinOrientation(state_Current_SchComponent);

			// Recomputes orientations for zero-length pins from the component's finished graphics.
			// The first pass collects every non-degenerate line with coordinates sorted into
			// minimum start and maximum end; the second pass re-orients each zero-length pin.
			void FixupPinOrientation(ISch_Component schComp)
			{
				List<TDboLibLine> lines = new List<TDboLibLine>();
				ISch_Iterator iterator = schComp.SchIterator_Create();
				try
				{
					TObjectSet lineSet = new TObjectSet(new TObjectId[] { TObjectId.eLine });
					iterator.AddFilter_ObjectSet(ref lineSet);
					ISch_BasicContainer schObject = iterator.FirstSchObject();
					while (schObject != null)
					{
						if (schObject is ISch_Line schLine && (schLine.GetState_Corner().X != schLine.GetState_Location().X || schLine.GetState_Corner().Y != schLine.GetState_Location().Y))
						{
							// For horizontal or vertical lines the sorted start and end are the
							// actual endpoints, so a pin at the start points left or down and one
							// at the end points right or up.
							TDboLibLine line = new TDboLibLine(fComponent.Design);
							line.StartX = Math.Min(schLine.GetState_Corner().X, schLine.GetState_Location().X);
							line.EndX = Math.Max(schLine.GetState_Corner().X, schLine.GetState_Location().X);
							line.StartY = Math.Min(schLine.GetState_Corner().Y, schLine.GetState_Location().Y);
							line.EndY = Math.Max(schLine.GetState_Corner().Y, schLine.GetState_Location().Y);
							lines.Add(line);
						}
						schObject = iterator.NextSchObject();
					}
				}
				finally
				{
					schComp.SchIterator_Destroy(ref iterator);
				}
				iterator = schComp.SchIterator_Create();
				try
				{
					TObjectSet pinSet = new TObjectSet(new TObjectId[] { TObjectId.ePin });
					iterator.AddFilter_ObjectSet(ref pinSet);
					ISch_BasicContainer schObject = iterator.FirstSchObject();
					while (schObject != null)
					{
						if (schObject is ISch_Pin pin && pin.GetState_PinLength() == 0)
						{
							TRotationBy90 rotation = pin.GetState_Orientation();
							bool found = false;
							for (int k = 0; k < lines.Count; k++)
							{
								TDboLibLine line = lines[k];
								if (line.StartX == pin.GetState_Location().X && line.StartY == pin.GetState_Location().Y)
								{
									rotation = IsVertical(line) ? TRotationBy90.e270Degrees : TRotationBy90.e180Degrees;
									found = true;
									break;
								}
								if (line.EndX == pin.GetState_Location().X && line.EndY == pin.GetState_Location().Y)
								{
									rotation = IsVertical(line) ? TRotationBy90.e90Degrees : TRotationBy90.e0Degrees;
									found = true;
									break;
								}
							}
							// A pin touching no line falls back to the axis it is nearest to.
							if (!found)
							{
								rotation = CalcAxisOrientation(pin.GetState_Location());
							}
							// Parameters and label rotations are only touched when the orientation
							// actually changes.
							if (pin.GetState_Orientation() != rotation)
							{
								pin.SetState_Orientation(rotation);
								UpdateParametersRotation(pin, rotation);
								UpdateNameAndDesignatorPosition(pin);
							}
						}
						schObject = iterator.NextSchObject();
					}
				}
				finally
				{
					schComp.SchIterator_Destroy(ref iterator);
				}

				// Compares the pin's distance to the vertical and horizontal centre lines of the
				// component bounds. For example, bounds 0..100 on both axes and a pin at (45,10)
				// are 5 from the vertical line and 40 from the horizontal one; since 45 < 50, the
				// result is 180 degrees.
				TRotationBy90 CalcAxisOrientation(TLocation location)
				{
					TCoordRect bounds = schComp.BoundingRectangle();
					double centerX = bounds.Left + (bounds.Right - bounds.Left) / 2d;
					double centerY = bounds.Top - (bounds.Top - bounds.Bottom) / 2d;
					GeometryUtils.ClosestPointOnSegmentFromPoint(centerX, (double)bounds.Top, centerX, (double)bounds.Bottom, (double)location.X, (double)location.Y, out double verticalX, out double verticalY);
					GeometryUtils.ClosestPointOnSegmentFromPoint((double)bounds.Left, centerY, (double)bounds.Right, centerY, (double)location.X, (double)location.Y, out double horizontalX, out double horizontalY);
					if (GeometryUtils.Distance((double)location.X, (double)location.Y, verticalX, verticalY) < GeometryUtils.Distance((double)location.X, (double)location.Y, horizontalX, horizontalY))
					{
						return (location.X < verticalX) ? TRotationBy90.e180Degrees : TRotationBy90.e0Degrees;
					}
					return (location.Y < centerY) ? TRotationBy90.e270Degrees : TRotationBy90.e90Degrees;
				}
			}

			// A line counts as vertical only if both ends share X and differ in Y; every other
			// line is treated as horizontal.
			bool IsVertical(TDboLibLine line1)
			{
				return line1.StartX == line1.EndX && line1.EndY != line1.StartY;
			}

			// Rotates each visible first-level parameter about the pin location. For example, a
			// parameter at 0 degrees (4) and a new rotation of 90 degrees (1) give |4 - 1| & 3 = 3
			// steps, cast to the enum.
			void UpdateParametersRotation(ISch_Pin schPin1, TRotationBy90 rot)
			{
				List<ISch_BasicContainer> properties = GetPropertiesList(schPin1);
				for (int k = 0; k < properties.Count; k++)
				{
					if (properties[k] is ISch_Parameter parameter && !parameter.GetState_IsHidden())
					{
						int rotationSteps = Math.Abs(RotToInt(parameter.GetState_Orientation()) - RotToInt(rot)) & 3;
						parameter.RotateBy90(schPin1.GetState_Location(), (TRotationBy90)rotationSteps);
					}
				}
			}

			// Flips both label rotations: 0 becomes 90, and any other value becomes 0.
			void UpdateNameAndDesignatorPosition(ISch_Pin schPin1)
			{
				TRotationBy90 designatorRotation = schPin1.GetState_Designator_CustomPosition_RotationRelative();
				TRotationBy90 nameRotation = schPin1.GetState_Name_CustomPosition_RotationRelative();
				if (designatorRotation == TRotationBy90.e0Degrees)
				{
					schPin1.SetState_Designator_CustomPosition_RotationRelative(TRotationBy90.e90Degrees);
				}
				else
				{
					schPin1.SetState_Designator_CustomPosition_RotationRelative(TRotationBy90.e0Degrees);
				}
				if (nameRotation == TRotationBy90.e0Degrees)
				{
					schPin1.SetState_Name_CustomPosition_RotationRelative(TRotationBy90.e90Degrees);
				}
				else
				{
					schPin1.SetState_Name_CustomPosition_RotationRelative(TRotationBy90.e0Degrees);
				}
			}

			// Collects parameters directly under the object only, because iteration depth is
			// limited to the first level.
			List<ISch_BasicContainer> GetPropertiesList(ISch_BasicContainer aSchObject)
			{
				List<ISch_BasicContainer> result = new List<ISch_BasicContainer>();
				ISch_Iterator iterator = aSchObject.SchIterator_Create();
				try
				{
					TObjectSet parameterSet = new TObjectSet(new TObjectId[] { TObjectId.eParameter });
					iterator.AddFilter_ObjectSet(ref parameterSet);
					iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
					ISch_Parameter parameter = (ISch_Parameter)iterator.FirstSchObject();
					while (parameter != null)
					{
						result.Add(parameter);
						parameter = (ISch_Parameter)iterator.NextSchObject();
					}
				}
				finally
				{
					aSchObject.SchIterator_Destroy(ref iterator);
				}
				return result;
			}

			// 0 degrees maps to 4 rather than 0; the & 3 in UpdateParametersRotation folds
			// differences back into 0..3. Unknown values map to 0.
			int RotToInt(TRotationBy90 rot1)
			{
				switch (rot1)
				{
				case TRotationBy90.e0Degrees:
					return 4;
				case TRotationBy90.e90Degrees:
					return 1;
				case TRotationBy90.e180Degrees:
					return 2;
				case TRotationBy90.e270Degrees:
					return 3;
				default:
					return 0;
				}
			}
		}

		/// <summary>
		/// Adds each alias whose part name matches the component name, compared with SameText, to
		/// the current component's name group.
		/// </summary>
		protected void ImportAliasses()
		{
			if (!(Document is ISch_Lib schLib))
			{
				return;
			}
			TDboLibAliasList aliases = ((TDboLib)Design.DboLibrary).Aliases;
			int i = 0;
			for (int count = aliases.Count; i < count; i++)
			{
				string partName = aliases[i].PartName;
				if (DXP.StringUtils.SameText(fComponent.PartInfo.CompName, partName))
				{
					SchUtils.AddComponentNameToGroup(schLib.GetState_Current_SchComponent(), aliases[i].AliasName);
				}
			}
		}

		protected void ImportPartInfo()
		{
			if (!(Document is ISch_Lib schLib))
			{
				return;
			}
			ISch_Component state_Current_SchComponent = schLib.GetState_Current_SchComponent();
			if (state_Current_SchComponent != null)
			{
				// The designator text is the reference prefix followed by "?"; for example, "U"
				// becomes "U?".
				if (!string.IsNullOrEmpty(fComponent.PartInfo.CompRefName))
				{
					state_Current_SchComponent.GetState_SchDesignator().SetState_Text(fComponent.PartInfo.CompRefName + "?");
				}
				// A non-empty footprint name becomes a PCBLIB implementation on the component.
				if (!string.IsNullOrEmpty(fComponent.PartInfo.CompFootprint) && SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.eComponentImplementation, TObjectCreationMode.eCreateObject) is ISch_Implementation { } schImplementation)
				{
					schImplementation.SetState_ModelName(fComponent.PartInfo.CompFootprint);
					schImplementation.SetState_ModelType("PCBLIB");
					state_Current_SchComponent.AddSchObject(schImplementation);
				}
			}
		}

		/// <summary>
		/// Registers every package whose first view has implementation type 5 and a non-empty
		/// Implement as a PSpice model, then runs the template importer. When several packages
		/// qualify, the last one's name and path are passed to the template.
		/// </summary>
		protected void ImportPSpiceTemplate()
		{
			if (!(Document is ISch_Lib schLib) || schLib.GetState_Current_SchComponent() == null)
			{
				return;
			}
			string modelName = fComponent.PartInfo.CompName;
			string modelPath = "";
			bool hasModel = false;
			try
			{
				for (int i = 0; i < fComponent.Packages.Count; i++)
				{
					if (fComponent.Packages[i] != null && fComponent.Packages[i].LibViews.Count > 0 && fComponent.Packages[i].LibViews[0].ImplementationType == 5 && !string.IsNullOrEmpty(fComponent.Packages[i].LibViews[0].Implement))
					{
						modelName = fComponent.Packages[i].LibViews[0].Implement;
						modelPath = fComponent.Packages[i].LibViews[0].Path;
						hasModel = true;
						fModelManager?.AddModel(modelName, modelPath);
					}
				}
			}
			finally
			{
				PSpiceTemplateImport.TPSpiceTemplateImporter tPSpiceTemplateImporter = new PSpiceTemplateImport.TPSpiceTemplateImporter("", schLib.GetState_Current_SchComponent(), modelName, modelPath, hasModel, LogSection);
				if (tPSpiceTemplateImporter.Run())
				{
					fIsPSpicePart = true;
				}
			}
		}

		public TSCHLibraryComponentImporter(TDboBaseDesign aDesign, IDratatiaImporterOption aPref, ILogSection aLogSection, TDboLibComponent aComponent, ISch_Document aDocument, PSpiceModelImport.TPSpiceModelImportManager aModelManager)
			: base(aDesign, aPref, aLogSection, aDocument)
		{
			fComponent = aComponent;
			fModelManager = aModelManager;
			fIsPSpicePart = false;
		}

		/// <summary>
		/// Parts must be imported first because later steps add to the component they produce.
		/// </summary>
		public override void RunImport()
		{
			if (!(Document is ISch_Lib schLib))
			{
				return;
			}
			ImportParts();
			ImportAliasses();
			ImportPartInfo();
			ImportPSpiceTemplate();
			// Records each usable package's first-view Right and Bottom as parameters; package 0
			// uses the bare names and package i appends its index, so index 2 gives
			// "Melnotro-Right2".
			for (int i = 0; i < fComponent.Packages.Count; i++)
			{
				if (fComponent.Packages[i] != null && fComponent.Packages[i].LibViews.Count > 0)
				{
					string rightName = "Melnotro-Right";
					string bottomName = "Melnotro-Bottom";
					if (i != 0)
					{
						rightName += i.ToString();
						bottomName += i.ToString();
					}
					SchUtils.AddParameterToComponent(schLib.GetState_Current_SchComponent(), rightName, fComponent.Packages[i].LibViews[0].Right.ToString(), LogSection);
					SchUtils.AddParameterToComponent(schLib.GetState_Current_SchComponent(), bottomName, fComponent.Packages[i].LibViews[0].Bottom.ToString(), LogSection);
				}
			}
			schLib.GetState_Current_SchComponent().OffsetParameters_Default();
		}
	}

	/// <summary>
	/// Imports one symbol as a symbol-kind component with a hidden designator and hidden pin names
	/// and numbers.
	/// </summary>
	public class TSCHLibrarySymbolImporter : TSCHBaseLibraryComponentImporter
	{
		private TDboLibSymbol fSymbol;

		private void SetupSchComponent(ISch_Component aSchComponent)
		{
			// The null check also guards the SetState calls when no current component exists.
			if (!(aSchComponent is ISch_Component schComponent))
			{
				return;
			}
			schComponent.SetState_ComponentKind(TComponentKind.Symbol);
			if (schComponent.GetState_SchDesignator() is ISch_Parameter schParameter)
			{
				schParameter.SetState_IsHidden(aIsHidden: true);
			}
		}

		/// <summary>
		/// Symbol pins never show name or designator, overriding whatever the base import set.
		/// </summary>
		protected override ISch_Pin ImportPin(TDboPin aPin, TDboLibPartPin aPartPin)
		{
			ISch_Pin result = base.ImportPin(aPin, aPartPin);
			if (result != null)
			{
				result.SetState_ShowName(aShowName: false);
				result.SetState_ShowDesignator(aShowDesignator: false);
			}
			return result;
		}

		public TSCHLibrarySymbolImporter(TDboBaseDesign aDesign, IDratatiaImporterOption aPref, ILogSection aLogSection, TDboLibSymbol aSymbol, ISch_Document aDocument)
			: base(aDesign, aPref, aLogSection, aDocument)
		{
			fSymbol = aSymbol;
		}

		/// <summary>
		/// Shape conversion is switched off for the duration of the import and the saved setting is
		/// restored in finally, even if a step throws. Unlike component import, graphics go in
		/// before pins, and pins get no part, so designators come from pin names.
		/// </summary>
		public override void RunImport()
		{
			ISch_Component schComponent = GetSchComponent();
			bool convertShapes = Pref?.Get_ConvertDratatiaShapes() ?? false;
			try
			{
				Pref?.Set_ConvertDratatiaShapes(aConvertDratatiaShapes: false);
				SetupSchComponent(schComponent);
				ImportViewGraphics(fSymbol);
				ImportPins(fSymbol, null);
				ImportProperties(fSymbol, schComponent, aDoPinPositions: true);
				if (Document is ISch_Lib schLib)
				{
					SchUtils.AddParameterToComponent(schLib.GetState_Current_SchComponent(), "Melnotro-Right", fSymbol.Right.ToString(), LogSection);
					SchUtils.AddParameterToComponent(schLib.GetState_Current_SchComponent(), "Melnotro-Bottom", fSymbol.Bottom.ToString(), LogSection);
				}
			}
			finally
			{
				Pref?.Set_ConvertDratatiaShapes(convertShapes);
			}
		}
	}

	/// <summary>
	/// Top-level library importer: creates a component per source component and symbol, runs the
	/// matching importer, tracks progress and finally runs the PSpice model import.
	/// </summary>
	public class TSCHLibraryImporter : SCHBaseImport.TSCHImporter
	{
		private ISch_Document fDocument;

		/// <summary>
		/// Status handler for text and progress; may be null, and every use is null-conditional.
		/// </summary>
		private IHandler_Status fHandler;

		/// <summary>
		/// Progress ticks reserved for components and symbols; reduced when part of the budget goes
		/// to model import.
		/// </summary>
		private int fMaxTicks;

		private PSpiceModelImport.TPSpiceModelImportManager fModelManager;

		/// <summary>
		/// Becomes true once any component importer reports a PSpice part; it is never reset.
		/// </summary>
		private bool fHasPSpiceParts;

		public bool HasPSpiceParts => fHasPSpiceParts;

		protected void ImportComponent(ISch_Lib aSchLib, TDboLibComponent aDboComponent)
		{
			if (!(SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.eSchComponent, TObjectCreationMode.eCreateObject) is ISch_Component schComponent))
			{
				return;
			}
			schComponent.SetState_LibReference(aDboComponent.PartInfo.CompName);
			aSchLib.AddSchComponent(schComponent);
			// The component must be current before the importer runs, since every nested importer
			// fetches it through GetState_Current_SchComponent.
			aSchLib.SetState_Current_SchComponent(schComponent);
			TSCHLibraryComponentImporter tSCHLibraryComponentImporter = new TSCHLibraryComponentImporter(Design, Pref, LogSection, aDboComponent, fDocument, fModelManager);
			tSCHLibraryComponentImporter.RunImport();
			if (tSCHLibraryComponentImporter.IsPSpicePart)
			{
				fHasPSpiceParts = true;
			}
		}

		protected void ImportSymbol(ISch_Lib aSchLib, TDboLibSymbol aDboSymbol)
		{
			if (aDboSymbol == null)
			{
				return;
			}
			// Symbols are skipped entirely when the strip-title-blocks preference is on.
			if (Pref?.Get_StripTitleBlocks() ?? false)
			{
				return;
			}
			if (SCH.GlobalVars.SchServer.SchObjectFactory(TObjectId.eSchComponent, TObjectCreationMode.eCreateObject) is ISch_Component schComponent)
			{
				schComponent.SetState_LibReference(aDboSymbol.ViewName);
				aSchLib.AddSchComponent(schComponent);
				aSchLib.SetState_Current_SchComponent(schComponent);
				new TSCHLibrarySymbolImporter(Design, Pref, LogSection, aDboSymbol, fDocument).RunImport();
			}
		}

		public TSCHLibraryImporter(TDboBaseDesign aDesign, IDratatiaImporterOption aPref, IHandler_Status aHandler, int aMaxTicks, ILogSection aLogSection, ISch_Document aDocument, IProject aProject, bool doPSpiceImport)
			: base(aDesign, aPref, aLogSection)
		{
			fHandler = aHandler;
			fHasPSpiceParts = false;
			if (doPSpiceImport)
			{
				// With PSpice import, ticks are split 8/10 for the library and 2/10 for models
				// using integer division. For example, 100 gives 80 and 20, while 25 gives 16 and
				// 4.
				fMaxTicks = aMaxTicks / 10 * 8;
				fModelManager = new PSpiceModelImport.TPSpiceModelImportManager(aDesign.FileName, aProject, aPref, aHandler, aMaxTicks / 10 * 2, aLogSection);
			}
			else
			{
				fMaxTicks = aMaxTicks;
				fModelManager = null;
			}
			fDocument = aDocument;
			if (fDocument != null)
			{
				// The document unit is set to imperial before any content is imported.
				fDocument.SetState_Unit(TUnit.eImperial);
			}
		}

		/// <summary>
		/// View updates are locked for the whole import and unlocked in finally, so the document is
		/// unlocked even if an importer throws.
		/// </summary>
		public override void RunImport()
		{
			if (!(fDocument is ISch_Lib schLib))
			{
				return;
			}
			schLib.LockViewUpdate();
			try
			{
				TDboDesign tDboDesign = (TDboDesign)Design;
				fHandler?.Set_StatusText1("Importing Library");
				int total = tDboDesign.ComponentCount + tDboDesign.SymbolCount;
				int ticks = 0;
				int imported = 0;
				int lastTicks = 0;
				int componentCount = tDboDesign.ComponentCount;
				for (int i = 0; i < componentCount; i++)
				{
					fHandler?.Set_StatusText2("Importing Components");
					ImportComponent(schLib, tDboDesign.Components[i]);
					imported++;
					// Progress is recomputed from the running count and only the difference is
					// reported, so rounding never accumulates. For example, 3 items and 80 ticks
					// give 27, 53 and 80, so the increments are 27, 26 and 27. With no items,
					// neither loop runs, so there is no division by zero.
					ticks = (int)Math.Round((double)imported * 1.0 / (double)total * (double)fMaxTicks);
					fHandler?.PercentInc(ticks - lastTicks);
					lastTicks = ticks;
				}
				int symbolCount = tDboDesign.SymbolCount;
				for (int i = 0; i < symbolCount; i++)
				{
					fHandler?.Set_StatusText2("Importing Symbols");
					ImportSymbol(schLib, tDboDesign.Symbols[i]);
					imported++;
					ticks = (int)Math.Round((double)imported * 1.0 / (double)total * (double)fMaxTicks);
					fHandler?.PercentInc(ticks - lastTicks);
					lastTicks = ticks;
				}
				// Component_1 is deleted only after all imports have finished.
				ImporterUtil.DeleteSchLibComponent(schLib, "Component_1");
				// Model import runs last so it sees every model registered by the component
				// importers.
				if (fModelManager != null)
				{
					fModelManager.RunImport();
				}
			}
			finally
			{
				schLib.UnLockViewUpdate();
			}
		}
	}

	/// <summary>
	/// Zoom used when measuring text; the measured sizes are divided by it to get back to schematic
	/// units.
	/// </summary>
	public const double cMaxZoomFactor = 0.00064;

	/// <summary>
	/// Creates the output library next to the other outputs, imports into it, saves and closes it,
	/// and returns its path. It returns an empty string when the design has neither components nor
	/// symbols.
	/// </summary>
	public static string RunImportLIB(TDboBaseDesign aDesign, IDratatiaImporterOption aPref, IHandler_Status aStatusHandler, int aMaxTicks, ILogSection aLogSection, string aOutputDirPath, IProject aProject, bool doPSpiceImport, ref bool aHasPSpiceParts)
	{
		if (((TDboDesign)aDesign).ComponentCount == 0 && ((TDboDesign)aDesign).SymbolCount == 0)
		{
			return "";
		}
		string newFileExt = ImporterUtil.ChangeFileExt(Path.GetFileName(aDesign.FileName), "_Library.SchLib");
		string libraryPath = Path.Combine(aOutputDirPath, newFileExt);
		IServerDocument document = ImporterUtil.CreateDocument(libraryPath, "SCHLIB", "Binary", true);
		DXP.GlobalVars.Client.StartServer("SCH");
		ISch_Document schDocumentByPath = SCH.GlobalVars.SchServer.GetSchDocumentByPath(libraryPath);
		// If the document cannot be found by path, nothing is imported, aHasPSpiceParts is left
		// unchanged and the path is still returned.
		if (schDocumentByPath != null)
		{
			aProject.DM_AddSourceDocument(libraryPath);
			ILogSection librarySection = ((aLogSection != null) ? aLogSection.AddSubSection("Importing Library - " + Path.GetFileName(libraryPath)) : null);
			TSCHLibraryImporter tSCHLibraryImporter = new TSCHLibraryImporter(aDesign, aPref, aStatusHandler, aMaxTicks, librarySection, schDocumentByPath, aProject, doPSpiceImport);
			tSCHLibraryImporter.RunImport();
			aHasPSpiceParts = tSCHLibraryImporter.HasPSpiceParts;
			SchUtils.SaveDocument(schDocumentByPath);
			DXP.GlobalVars.Client.CloseDocument(document);
		}
		return libraryPath;
	}

	/// <summary>
	/// Reports the library file an import would create, plus the PSpice model names it would
	/// register, without creating anything. Models are gathered with the same package test as
	/// ImportPSpiceTemplate, and only for components; a null model list skips that step.
	/// </summary>
	public static void RunAnalyzeLIB(TDboBaseDesign aDesign, List<string> aResults, List<string> aPSpiceModels)
	{
		TDboDesign lib = (TDboDesign)aDesign;
		if (lib.ComponentCount == 0 && lib.SymbolCount == 0)
		{
			return;
		}
		aResults.Add(ImporterUtil.ChangeFileExt(Path.GetFileName(lib.FileName), "_Library.SchLib"));
		if (aPSpiceModels == null)
		{
			return;
		}
		for (int i = 0; i < lib.ComponentCount; i++)
		{
			AnalyseComponent(lib.Components[i]);
		}
		void AnalyseComponent(TDboLibComponent aComponent)
		{
			for (int j = 0; j < aComponent.Packages.Count; j++)
			{
				if (aComponent.Packages[j] != null && aComponent.Packages[j].LibViews.Count > 0 && aComponent.Packages[j].LibViews[0].ImplementationType == 5 && !string.IsNullOrEmpty(aComponent.Packages[j].LibViews[0].Implement))
				{
					string item = aComponent.Packages[j].LibViews[0].Implement;
					aPSpiceModels.Add(item);
				}
			}
		}
	}

	/// <summary>
	/// Picks an orientation for a zero-length pin from its distances to the component's edges. With
	/// bounds 0..100 on both axes, a pin at (5,50) has distances left 5, right 95, top 50 and
	/// bottom 50 and gets 180 degrees. A pin at (95,50) takes the outer else branch and, since 5
	/// &lt; 50, gets 0 degrees.
	/// </summary>
	private static void AdjustZeroLengthPinOrientation(ISch_Pin pin, ISch_Component ownerComp)
	{
		TRotationBy90 newRot;
		TCoordRect tCoordRect = ownerComp.BoundingRectangle();
		int toLeft = Math.Abs(pin.GetState_Location().X - tCoordRect.Left);
		int toRight = Math.Abs(pin.GetState_Location().X - tCoordRect.Right);
		int toTop = Math.Abs(pin.GetState_Location().Y - tCoordRect.Top);
		int toBottom = Math.Abs(pin.GetState_Location().Y - tCoordRect.Bottom);
		if (toLeft < toRight)
		{
			if (toTop < toRight)
			{
				if (toLeft < toTop)
				{
					newRot = TRotationBy90.e180Degrees;
				}
				else
				{
					newRot = TRotationBy90.e90Degrees;
				}
			}
			else if (toLeft < toBottom)
			{
				newRot = TRotationBy90.e180Degrees;
			}
			else
			{
				newRot = TRotationBy90.e270Degrees;
			}
		}
		else if (toTop < toRight)
		{
			if (toRight < toTop)
			{
				newRot = TRotationBy90.e0Degrees;
			}
			else
			{
				newRot = TRotationBy90.e90Degrees;
			}
		}
		else if (toRight < toBottom)
		{
			newRot = TRotationBy90.e0Degrees;
		}
		else
		{
			newRot = TRotationBy90.e270Degrees;
		}
		pin.SetState_Orientation(newRot);
	}
}
