/*
 * Draws schematic power and ground port symbols. DoDraw checks the object type first. A
 * custom-style object gets only its net name, printed at its stored text rectangle; a built-in
 * style is handed to DrawDefaultPowerObject. That method works out a stem running stemLength from
 * the object's location in the direction of its orientation and draws the style's symbol at the
 * far end. It then optionally places the net name past the symbol through DisplayName and draws
 * the stem last. IsGroundTypeStyle tells DisplayName which styles reach further than the stem
 * itself.
 */
using System.Drawing;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Edp.Interfaces;
using Melnotro.GeometryMaker;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
	/// <summary>
	/// All output goes through helpers not defined in this class (GetFontInfo, MeasureString,
	/// DrawTextWithOverline, GetPenInfo, DrawLine, DrawCircle, DrawArc); this class only works out
	/// coordinates and picks pens.
	/// </summary>
	public class PowerObjectDrawGraphObject : LabelDrawGraphObject
	{
		/// <summary>
		/// Returns true for exactly five styles: the three generic ground styles (power, signal,
		/// earth) and the two GOST ground styles (power, earth). Arrow, circle, wave, bar and any
		/// other style return false. DisplayName uses this to decide whether the symbol extends
		/// past the stem end.
		/// </summary>
		private bool IsGroundTypeStyle(TPowerObjectStyle style)
		{
			TPowerObjectStyle powerObjectStyle = style;
			if (powerObjectStyle == TPowerObjectStyle.ePowerGndPower || powerObjectStyle == TPowerObjectStyle.ePowerGndSignal || powerObjectStyle == TPowerObjectStyle.ePowerGndEarth || powerObjectStyle == TPowerObjectStyle.eGOSTPowerGndPower || powerObjectStyle == TPowerObjectStyle.eGOSTPowerGndEarth)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Places the net name just beyond the drawn symbol. powerLen is the stem length chosen by
		/// DrawDefaultPowerObject and orientation is the object's own orientation; the text itself
		/// is always drawn unrotated.
		/// </summary>
		private void DisplayName(ISchPainterContext context, ISchPowerObject powerObj, int powerLen, TPowerObjectStyle style, TRotationBy90 orientation)
		{
			TLocation location = powerObj.GetState_Location();
			int textX = location.X;
			int textY = location.Y;
			TextAlignment alignment = TextAlignment.Bottom;
			// symbolExtent is the distance from the location to the far edge of the symbol along
			// the stem direction.
			int symbolExtent;
			if (IsGroundTypeStyle(style))
			{
				if (style == TPowerObjectStyle.eGOSTPowerGndEarth)
				{
					// The GOST earth circle has radius 1200000 centred on the stem end, so with
					// the 1600000 stem the extent is 2800000.
					symbolExtent = powerLen + 1200000;
				}
				else if (style == TPowerObjectStyle.eGOSTPowerGndPower)
				{
					// The last GOST power-ground bar sits 800000 beyond the stem end: 1600000 +
					// 800000 = 2400000.
					symbolExtent = powerLen + 800000;
				}
				else
				{
					// Generic ground symbols reach out to twice the stem length (the signal ground
					// apex sits at 2 * stemLength), so a 1000000 stem gives 2000000.
					symbolExtent = 2 * powerLen;
				}
			}
			else
			{
				// Circle, arrow, wave and bar styles end at or before the stem end.
				symbolExtent = powerLen;
			}
			string displayString = powerObj.GetState_DisplayString();
			int fontId = powerObj.GetState_FontId();
			// A font id of zero falls back to the horizontal system font from settings; DoDraw
			// applies the same fallback.
			if (fontId == 0)
			{
				fontId = context.Settings.HorizontalSysFontId;
			}
			FontInfo fontInfo = GetFontInfo(context, fontId);
			switch (orientation)
			{
			// Text goes on the negative X side with a 200000 gap past the symbol. It is
			// right-aligned so it ends at textX, and is shifted on Y by half its measured height.
			case TRotationBy90.eRotate180:
				alignment = TextAlignment.Right | TextAlignment.Bottom;
				textX -= symbolExtent + 200000;
				textY -= MeasureString(context, displayString, fontInfo).Height / 2;
				break;
			// Vertical orientations keep textX at the location and centre the text on it
			// horizontally; there is no extra 200000 gap on this axis.
			case TRotationBy90.eRotate90:
				alignment = TextAlignment.Center | TextAlignment.Bottom;
				textY += symbolExtent;
				break;
			case TRotationBy90.eRotate270:
				alignment = TextAlignment.Center;
				textY -= symbolExtent;
				break;
			// Mirror of the eRotate180 case on the positive X side. Example: location X 0 and a
			// plain bar style with a 1000000 stem give textX 1200000.
			case TRotationBy90.eRotate0:
				alignment = TextAlignment.Bottom;
				textX += symbolExtent + 200000;
				textY -= MeasureString(context, displayString, fontInfo).Height / 2;
				break;
			}
			Color foreColor = ColorManager.FromDelphiColor(powerObj.GetState_Color());
			DrawTextWithOverline(context, textX, textY, displayString, fontInfo, foreColor, alignment, TRotationBy90.eRotate0);
		}

		/// <summary>
		/// Non-power objects are ignored. Custom-style objects draw no stem or symbol here, only
		/// the net name. Even that is drawn only when net-name display is on and the object also
		/// exposes a custom text rectangle.
		/// </summary>
		public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
		{
			if (graphicalObject.DrawObj is not ISchPowerObject schPowerObject)
			{
				return;
			}
			if (!schPowerObject.GetState_IsCustomStyle())
			{
				DrawDefaultPowerObject(context, schPowerObject);
				return;
			}
			if (schPowerObject.GetState_ShowNetName() && schPowerObject is ISchematicCustomTextRectObject schematicCustomTextRectObject)
			{
				Color foreColor = ColorManager.FromDelphiColor(schPowerObject.GetState_Color());
				string displayString = schPowerObject.GetState_DisplayString();
				int fontId = schPowerObject.GetState_FontId();
				if (fontId == 0)
				{
					fontId = context.Settings.HorizontalSysFontId;
				}
				FontInfo fontInfo = GetFontInfo(context, fontId);
				// The text is anchored at the rectangle's x1/y2 corner with NoUpdateCp alignment
				// and no rotation, rather than being placed from the orientation as DisplayName
				// does.
				DrawTextWithOverline(context, schematicCustomTextRectObject.TextRect.x1, schematicCustomTextRectObject.TextRect.y2, displayString, fontInfo, foreColor, TextAlignment.NoUpdateCp, TRotationBy90.eRotate0);
			}
		}

		/// <summary>
		/// Delegates entirely to the inherited DrawWithChildren, passing every flag on unchanged.
		/// </summary>
		public override void Draw(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
		{
			DrawWithChildren(grafObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
		}

		/// <summary>
		/// The guide line is a rectangle over NonAccessibleChildrenBounds, drawn with the
		/// guide-line pen picked for this object.
		/// </summary>
		public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
		{
			Rectangle nonAccessibleChildrenBounds = graphicalObject.NonAccessibleChildrenBounds;
			PenInfo guideLinePenInfo = GetGuideLinePenInfo(context, graphicalObject);
			DrawRectangle(context, guideLinePenInfo, nonAccessibleChildrenBounds);
		}

		/// <summary>
		/// Draws one built-in style. stemEndX/stemEndY start at the far end of the stem. Styles
		/// whose symbol sits inside the stem length pull that end back, so the stem, drawn last,
		/// stops at the symbol's edge. Ground and bar styles place their strokes from
		/// locationX/locationY and stemLength directly.
		/// </summary>
		private void DrawDefaultPowerObject(ISchPainterContext context, ISchPowerObject powerObj)
		{
			bool isBusObject = powerObj.IsBusObject();
			TPowerObjectStyle style = powerObj.GetState_Style();
			int stemLength;
			// GOST ground and bar symbols use a 1600000 stem instead of 1000000, and the GOST bar
			// gets another 400000 on top, giving 2000000.
			if (style == TPowerObjectStyle.eGOSTPowerGndPower || style == TPowerObjectStyle.eGOSTPowerGndEarth || style == TPowerObjectStyle.eGOSTPowerBar)
			{
				stemLength = 1600000;
			}
			else
			{
				stemLength = 1000000;
			}
			if (style == TPowerObjectStyle.eGOSTPowerBar)
			{
				stemLength += 400000;
			}
			TLocation location = powerObj.GetState_Location();
			int locationX = location.X;
			int locationY = location.Y;
			int stemEndX;
			int stemEndY;
			// eRotate90 sends the stem along +Y, eRotate180 along -X, eRotate270 along -Y, and
			// eRotate0 or any other value along +X. Example: location (0,0), a 1000000 stem and
			// eRotate90 give a stem end of (0,1000000).
			switch (powerObj.GetState_Orientation())
			{
			case TRotationBy90.eRotate180:
				stemEndX = locationX - stemLength;
				stemEndY = locationY;
				break;
			case TRotationBy90.eRotate90:
				stemEndX = locationX;
				stemEndY = locationY + stemLength;
				break;
			case TRotationBy90.eRotate270:
				stemEndX = locationX;
				stemEndY = locationY - stemLength;
				break;
			default:
				stemEndX = locationX + stemLength;
				stemEndY = locationY;
				break;
			}
			// thinPenInfo has width zero and is used for circles and arcs; symbolPenInfo has width 100000
			// and is used for symbol strokes.
			PenInfo thinPenInfo = GetPenInfo(context, powerObj.GetState_Color(), 0, default(DashStyleInfo));
			PenInfo symbolPenInfo = GetPenInfo(context, powerObj.GetState_Color(), 100000, default(DashStyleInfo));
			// Bus objects draw the stem and bar with the small bus line width; other objects reuse
			// symbolPenInfo.
			PenInfo stemPenInfo = (isBusObject ? GetPenInfo(context, powerObj.GetState_Color(), SchematicConstants.BusLineWidth[TSize.eSmall], default(DashStyleInfo)) : symbolPenInfo);
			switch (style)
			{
			// The radius-300000 circle is centred 300000 back from the stem end so it touches that
			// end, and the stem then stops 600000 short. Example: eRotate0 at X 0 with a 1000000
			// stem puts the circle from 400000 to 1000000 and the stem from 0 to 400000.
			case TPowerObjectStyle.ePowerCircle:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					DrawCircle(context, thinPenInfo, stemEndX + 300000, stemEndY, 300000);
					stemEndX += 600000;
					break;
				case TRotationBy90.eRotate90:
					DrawCircle(context, thinPenInfo, stemEndX, stemEndY - 300000, 300000);
					stemEndY -= 600000;
					break;
				case TRotationBy90.eRotate270:
					DrawCircle(context, thinPenInfo, stemEndX, stemEndY + 300000, 300000);
					stemEndY += 600000;
					break;
				default:
					DrawCircle(context, thinPenInfo, stemEndX - 300000, stemEndY, 300000);
					stemEndX -= 600000;
					break;
				}
				break;
			// Both arrow styles draw two strokes from the stem end, 600000 back and 300000 out to
			// each side, so the tip sits at the stem end. Only ePowerArrow closes the base and
			// pulls the stem back to it; the GOST arrow keeps the stem running to the tip.
			case TPowerObjectStyle.ePowerArrow:
			case TPowerObjectStyle.eGOSTPowerArrow:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					DrawLine(context, symbolPenInfo, stemEndX, stemEndY, stemEndX + 600000, stemEndY + 300000);
					DrawLine(context, symbolPenInfo, stemEndX, stemEndY, stemEndX + 600000, stemEndY - 300000);
					if (style == TPowerObjectStyle.ePowerArrow)
					{
						DrawLine(context, symbolPenInfo, stemEndX + 600000, stemEndY + 300000, stemEndX + 600000, stemEndY - 300000);
						stemEndX += 600000;
					}
					break;
				case TRotationBy90.eRotate90:
					DrawLine(context, symbolPenInfo, stemEndX, stemEndY, stemEndX - 300000, stemEndY - 600000);
					DrawLine(context, symbolPenInfo, stemEndX, stemEndY, stemEndX + 300000, stemEndY - 600000);
					if (style == TPowerObjectStyle.ePowerArrow)
					{
						DrawLine(context, symbolPenInfo, stemEndX - 300000, stemEndY - 600000, stemEndX + 300000, stemEndY - 600000);
						stemEndY -= 600000;
					}
					break;
				case TRotationBy90.eRotate270:
					DrawLine(context, symbolPenInfo, stemEndX, stemEndY, stemEndX - 300000, stemEndY + 600000);
					DrawLine(context, symbolPenInfo, stemEndX, stemEndY, stemEndX + 300000, stemEndY + 600000);
					if (style == TPowerObjectStyle.ePowerArrow)
					{
						DrawLine(context, symbolPenInfo, stemEndX - 300000, stemEndY + 600000, stemEndX + 300000, stemEndY + 600000);
						stemEndY += 600000;
					}
					break;
				default:
					DrawLine(context, symbolPenInfo, stemEndX, stemEndY, stemEndX - 600000, stemEndY + 300000);
					DrawLine(context, symbolPenInfo, stemEndX, stemEndY, stemEndX - 600000, stemEndY - 300000);
					if (style == TPowerObjectStyle.ePowerArrow)
					{
						DrawLine(context, symbolPenInfo, stemEndX - 600000, stemEndY + 300000, stemEndX - 600000, stemEndY - 300000);
						stemEndX -= 600000;
					}
					break;
				}
				break;
			// Two arcs form the wave, the second 800000 further back along the stem than the
			// first; the stem is pulled back 400000 to meet them.
			case TPowerObjectStyle.ePowerWave:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					DrawArc(context, thinPenInfo, stemEndX, stemEndY, 400000, 400000, 0f, 90f);
					DrawArc(context, thinPenInfo, stemEndX + 800000, stemEndY, 400000, 400000, 180f, 270f);
					stemEndX += 400000;
					break;
				case TRotationBy90.eRotate90:
					DrawArc(context, thinPenInfo, stemEndX, stemEndY, 400000, 400000, 270f, 360f);
					DrawArc(context, thinPenInfo, stemEndX, stemEndY - 800000, 400000, 400000, 90f, 180f);
					stemEndY -= 400000;
					break;
				case TRotationBy90.eRotate270:
					DrawArc(context, thinPenInfo, stemEndX, stemEndY, 400000, 400000, 90f, 180f);
					DrawArc(context, thinPenInfo, stemEndX, stemEndY + 800000, 400000, 400000, 270f, 360f);
					stemEndY += 400000;
					break;
				default:
					DrawArc(context, thinPenInfo, stemEndX, stemEndY, 400000, 400000, 180f, 270f);
					DrawArc(context, thinPenInfo, stemEndX - 800000, stemEndY, 400000, 400000, 0f, 90f);
					stemEndX -= 400000;
					break;
				}
				break;
			// Four bars lie across the stem, stepping 300000 outward from the stem end with
			// half-lengths 1000000, 700000, 400000 and 100000. The stem is not shortened, so it
			// meets the widest bar. The last bar sits at stemLength + 900000, inside the 2 *
			// stemLength extent DisplayName assumes.
			case TPowerObjectStyle.ePowerGndPower:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY + 1000000, locationX - stemLength, locationY - 1000000);
					DrawLine(context, symbolPenInfo, locationX - stemLength - 300000, locationY + 700000, locationX - stemLength - 300000, locationY - 700000);
					DrawLine(context, symbolPenInfo, locationX - stemLength - 600000, locationY + 400000, locationX - stemLength - 600000, locationY - 400000);
					DrawLine(context, symbolPenInfo, locationX - stemLength - 900000, locationY + 100000, locationX - stemLength - 900000, locationY - 100000);
					break;
				case TRotationBy90.eRotate270:
					DrawLine(context, symbolPenInfo, locationX - 1000000, locationY - stemLength, locationX + 1000000, locationY - stemLength);
					DrawLine(context, symbolPenInfo, locationX - 700000, locationY - stemLength - 300000, locationX + 700000, locationY - stemLength - 300000);
					DrawLine(context, symbolPenInfo, locationX - 400000, locationY - stemLength - 600000, locationX + 400000, locationY - stemLength - 600000);
					DrawLine(context, symbolPenInfo, locationX - 100000, locationY - stemLength - 900000, locationX + 100000, locationY - stemLength - 900000);
					break;
				case TRotationBy90.eRotate90:
					DrawLine(context, symbolPenInfo, locationX - 1000000, locationY + stemLength, locationX + 1000000, locationY + stemLength);
					DrawLine(context, symbolPenInfo, locationX - 700000, locationY + stemLength + 300000, locationX + 700000, locationY + stemLength + 300000);
					DrawLine(context, symbolPenInfo, locationX - 400000, locationY + stemLength + 600000, locationX + 400000, locationY + stemLength + 600000);
					DrawLine(context, symbolPenInfo, locationX - 100000, locationY + stemLength + 900000, locationX + 100000, locationY + stemLength + 900000);
					break;
				default:
					DrawLine(context, symbolPenInfo, locationX + stemLength, locationY + 1000000, locationX + stemLength, locationY - 1000000);
					DrawLine(context, symbolPenInfo, locationX + stemLength + 300000, locationY + 700000, locationX + stemLength + 300000, locationY - 700000);
					DrawLine(context, symbolPenInfo, locationX + stemLength + 600000, locationY + 400000, locationX + stemLength + 600000, locationY - 400000);
					DrawLine(context, symbolPenInfo, locationX + stemLength + 900000, locationY + 100000, locationX + stemLength + 900000, locationY - 100000);
					break;
				}
				break;
			// Three bars step 400000 outward with half-lengths 1000000, 600000 and 200000. The
			// earth variant adds a radius-1200000 circle centred where the stem meets the widest
			// bar. These sizes match the extents DisplayName adds for the two GOST ground styles.
			case TPowerObjectStyle.eGOSTPowerGndPower:
			case TPowerObjectStyle.eGOSTPowerGndEarth:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY + 1000000, locationX - stemLength, locationY - 1000000);
					DrawLine(context, symbolPenInfo, locationX - stemLength - 400000, locationY + 600000, locationX - stemLength - 400000, locationY - 600000);
					DrawLine(context, symbolPenInfo, locationX - stemLength - 800000, locationY + 200000, locationX - stemLength - 800000, locationY - 200000);
					if (style == TPowerObjectStyle.eGOSTPowerGndEarth)
					{
						DrawCircle(context, symbolPenInfo, locationX - stemLength, locationY, 1200000);
					}
					break;
				case TRotationBy90.eRotate270:
					DrawLine(context, symbolPenInfo, locationX - 1000000, locationY - stemLength, locationX + 1000000, locationY - stemLength);
					DrawLine(context, symbolPenInfo, locationX - 600000, locationY - stemLength - 400000, locationX + 600000, locationY - stemLength - 400000);
					DrawLine(context, symbolPenInfo, locationX - 200000, locationY - stemLength - 800000, locationX + 200000, locationY - stemLength - 800000);
					if (style == TPowerObjectStyle.eGOSTPowerGndEarth)
					{
						DrawCircle(context, symbolPenInfo, locationX, locationY - stemLength, 1200000);
					}
					break;
				case TRotationBy90.eRotate90:
					DrawLine(context, symbolPenInfo, locationX - 1000000, locationY + stemLength, locationX + 1000000, locationY + stemLength);
					DrawLine(context, symbolPenInfo, locationX - 600000, locationY + stemLength + 400000, locationX + 600000, locationY + stemLength + 400000);
					DrawLine(context, symbolPenInfo, locationX - 200000, locationY + stemLength + 800000, locationX + 200000, locationY + stemLength + 800000);
					if (style == TPowerObjectStyle.eGOSTPowerGndEarth)
					{
						DrawCircle(context, symbolPenInfo, locationX, locationY + stemLength, 1200000);
					}
					break;
				default:
					DrawLine(context, symbolPenInfo, locationX + stemLength, locationY + 1000000, locationX + stemLength, locationY - 1000000);
					DrawLine(context, symbolPenInfo, locationX + stemLength + 400000, locationY + 600000, locationX + stemLength + 400000, locationY - 600000);
					DrawLine(context, symbolPenInfo, locationX + stemLength + 800000, locationY + 200000, locationX + stemLength + 800000, locationY - 200000);
					if (style == TPowerObjectStyle.eGOSTPowerGndEarth)
					{
						DrawCircle(context, symbolPenInfo, locationX + stemLength, locationY, 1200000);
					}
					break;
				}
				break;
			// A triangle: a base across the stem end spanning stemLength to each side, with its
			// apex at 2 * stemLength. With the 1000000 stem the base is 2000000 wide and the apex
			// is 2000000 from the location.
			case TPowerObjectStyle.ePowerGndSignal:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY + stemLength, locationX - stemLength, locationY - stemLength);
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY + stemLength, locationX - 2 * stemLength, locationY);
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY - stemLength, locationX - 2 * stemLength, locationY);
					break;
				case TRotationBy90.eRotate270:
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY - stemLength, locationX + stemLength, locationY - stemLength);
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY - stemLength, locationX, locationY - 2 * stemLength);
					DrawLine(context, symbolPenInfo, locationX + stemLength, locationY - stemLength, locationX, locationY - 2 * stemLength);
					break;
				case TRotationBy90.eRotate90:
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY + stemLength, locationX + stemLength, locationY + stemLength);
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY + stemLength, locationX, locationY + 2 * stemLength);
					DrawLine(context, symbolPenInfo, locationX + stemLength, locationY + stemLength, locationX, locationY + 2 * stemLength);
					break;
				default:
					DrawLine(context, symbolPenInfo, locationX + stemLength, locationY + stemLength, locationX + stemLength, locationY - stemLength);
					DrawLine(context, symbolPenInfo, locationX + stemLength, locationY + stemLength, locationX + 2 * stemLength, locationY);
					DrawLine(context, symbolPenInfo, locationX + stemLength, locationY - stemLength, locationX + 2 * stemLength, locationY);
					break;
				}
				break;
			// A base bar across the stem end spans stemLength to each side. Three slanted strokes
			// leave from its ends and middle, reach out to 2 * stemLength and are offset sideways
			// by 500000.
			case TPowerObjectStyle.ePowerGndEarth:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY + stemLength, locationX - stemLength, locationY - stemLength);
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY - stemLength, locationX - 2 * stemLength, locationY - 500000);
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY, locationX - 2 * stemLength, locationY + 500000);
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY + stemLength, locationX - 2 * stemLength, locationY + stemLength + 500000);
					break;
				case TRotationBy90.eRotate270:
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY - stemLength, locationX + stemLength, locationY - stemLength);
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY - stemLength, locationX - stemLength - 500000, locationY - 2 * stemLength);
					DrawLine(context, symbolPenInfo, locationX, locationY - stemLength, locationX - 500000, locationY - 2 * stemLength);
					DrawLine(context, symbolPenInfo, locationX + stemLength, locationY - stemLength, locationX + 500000, locationY - 2 * stemLength);
					break;
				case TRotationBy90.eRotate90:
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY + stemLength, locationX + stemLength, locationY + stemLength);
					DrawLine(context, symbolPenInfo, locationX - stemLength, locationY + stemLength, locationX - 500000, locationY + 2 * stemLength);
					DrawLine(context, symbolPenInfo, locationX, locationY + stemLength, locationX + 500000, locationY + 2 * stemLength);
					DrawLine(context, symbolPenInfo, locationX + stemLength, locationY + stemLength, locationX + stemLength + 500000, locationY + 2 * stemLength);
					break;
				default:
					DrawLine(context, symbolPenInfo, locationX + stemLength, locationY + stemLength, locationX + stemLength, locationY - stemLength);
					DrawLine(context, symbolPenInfo, locationX + stemLength, locationY - stemLength, locationX + 2 * stemLength, locationY - stemLength - 500000);
					DrawLine(context, symbolPenInfo, locationX + stemLength, locationY, locationX + 2 * stemLength, locationY - 500000);
					DrawLine(context, symbolPenInfo, locationX + stemLength, locationY + stemLength, locationX + 2 * stemLength, locationY + 500000);
					break;
				}
				break;
			// Any other style, the GOST bar included, draws a single bar across the stem end with
			// stemPenInfo, so bus objects get the bus line width here too. The GOST bar's
			// half-length is 800000; every other style uses 500000.
			default:
				if (style == TPowerObjectStyle.eGOSTPowerBar)
				{
					switch (powerObj.GetState_Orientation())
					{
					case TRotationBy90.eRotate180:
						DrawLine(context, stemPenInfo, locationX - stemLength, locationY + 800000, locationX - stemLength, locationY - 800000);
						break;
					case TRotationBy90.eRotate270:
						DrawLine(context, stemPenInfo, locationX - 800000, locationY - stemLength, locationX + 800000, locationY - stemLength);
						break;
					case TRotationBy90.eRotate90:
						DrawLine(context, stemPenInfo, locationX - 800000, locationY + stemLength, locationX + 800000, locationY + stemLength);
						break;
					default:
						DrawLine(context, stemPenInfo, locationX + stemLength, locationY + 800000, locationX + stemLength, locationY - 800000);
						break;
					}
				}
				else
				{
					switch (powerObj.GetState_Orientation())
					{
					case TRotationBy90.eRotate180:
						DrawLine(context, stemPenInfo, locationX - stemLength, locationY + 500000, locationX - stemLength, locationY - 500000);
						break;
					case TRotationBy90.eRotate270:
						DrawLine(context, stemPenInfo, locationX - 500000, locationY - stemLength, locationX + 500000, locationY - stemLength);
						break;
					case TRotationBy90.eRotate90:
						DrawLine(context, stemPenInfo, locationX - 500000, locationY + stemLength, locationX + 500000, locationY + stemLength);
						break;
					default:
						DrawLine(context, stemPenInfo, locationX + stemLength, locationY + 500000, locationX + stemLength, locationY - 500000);
						break;
					}
				}
				break;
			}
			// The net name is drawn before the stem, and the stem is drawn last to the end point
			// the style may have shortened.
			if (powerObj.GetState_ShowNetName())
			{
				DisplayName(context, powerObj, stemLength, style, powerObj.GetState_Orientation());
			}
			DrawLine(context, stemPenInfo, locationX, locationY, stemEndX, stemEndY);
		}
	}
}
