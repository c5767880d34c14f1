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
	/// Draws power ports: built-in styles are drawn as stroked geometry here, while custom styles
	/// only draw the net name text in the object's text rectangle.
	/// </summary>
	public class PowerObjectDrawGraphObject : LabelDrawGraphObject
	{
		/// <summary>
		/// Ground-type styles are the ones whose symbol extends beyond the stem end, so the net
		/// name needs extra offset to clear it.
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
		/// Places the net name just past the end of the drawn symbol, measured from the object's
		/// location along its orientation.
		/// </summary>
		private void DisplayName(ISchPainterContext context, ISchPowerObject powerObj, int powerLen, TPowerObjectStyle style, TRotationBy90 orientation)
		{
			TLocation state_Location = powerObj.GetState_Location();
			int num = state_Location.X;
			int num2 = state_Location.Y;
			TextAlignment alignment = TextAlignment.Bottom;
			// Offset from the location to the far edge of the symbol. Example: a plain ground with
			// a stem of 1000000 gives 2000000, because its bars reach about one more stem length;
			// a GOST earth with a stem of 1600000 gives 2800000, clearing the 1200000 circle
			// radius.
			int num3;
			if (IsGroundTypeStyle(style))
			{
				if (style == TPowerObjectStyle.eGOSTPowerGndEarth)
				{
					num3 = powerLen + 1200000;
				}
				else if (style == TPowerObjectStyle.eGOSTPowerGndPower)
				{
					num3 = powerLen + 800000;
				}
				else
				{
					num3 = 2 * powerLen;
				}
			}
			else
			{
				num3 = powerLen;
			}
			string state_DisplayString = powerObj.GetState_DisplayString();
			int num4 = powerObj.GetState_FontId();
			// A font id of zero means no font was chosen, so the horizontal system font is used
			// instead.
			if (num4 == 0)
			{
				num4 = context.Settings.HorizontalSysFontId;
			}
			FontInfo fontInfo = GetFontInfo(context, num4);
			switch (orientation)
			{
			// At 0 and 180 degrees the text sits beside the symbol, so it gets a further 200000
			// gap and is shifted by half its height to centre it vertically on the stem.
			case TRotationBy90.eRotate180:
				alignment = TextAlignment.Right | TextAlignment.Bottom;
				num -= num3 + 200000;
				num2 -= MeasureString(context, state_DisplayString, fontInfo).Height / 2;
				break;
			// At 90 and 270 degrees the text is centred horizontally above or below the symbol, so
			// no height correction is applied.
			case TRotationBy90.eRotate90:
				alignment = TextAlignment.Center | TextAlignment.Bottom;
				num2 += num3;
				break;
			case TRotationBy90.eRotate270:
				alignment = TextAlignment.Center;
				num2 -= num3;
				break;
			case TRotationBy90.eRotate0:
				alignment = TextAlignment.Bottom;
				num += num3 + 200000;
				num2 -= MeasureString(context, state_DisplayString, fontInfo).Height / 2;
				break;
			}
			Color foreColor = ColorManager.FromDelphiColor(powerObj.GetState_Color());
			// Text is always drawn unrotated, whatever the object's orientation.
			DrawTextWithOverline(context, num, num2, state_DisplayString, fontInfo, foreColor, alignment, TRotationBy90.eRotate0);
		}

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
			// Custom styles draw only the net name, and only when the object also exposes a text
			// rectangle; the symbol itself is not drawn here.
			if (schPowerObject.GetState_ShowNetName() && schPowerObject is ISchematicCustomTextRectObject schematicCustomTextRectObject)
			{
				Color foreColor = ColorManager.FromDelphiColor(schPowerObject.GetState_Color());
				string state_DisplayString = schPowerObject.GetState_DisplayString();
				int num = schPowerObject.GetState_FontId();
				if (num == 0)
				{
					num = context.Settings.HorizontalSysFontId;
				}
				FontInfo fontInfo = GetFontInfo(context, num);
				// The text anchor is the rectangle's x1 and y2 corner.
				DrawTextWithOverline(context, schematicCustomTextRectObject.TextRect.x1, schematicCustomTextRectObject.TextRect.y2, state_DisplayString, fontInfo, foreColor, TextAlignment.NoUpdateCp, TRotationBy90.eRotate0);
			}
		}

		public override void Draw(DrawObjectInfo grafObject, ISchPainterContext context, bool allowHandles, bool allowGuideLines, bool ignoreEnableDraw)
		{
			DrawWithChildren(grafObject, context, allowHandles, allowGuideLines, ignoreEnableDraw);
		}

		/// <summary>
		/// Guide lines outline the bounds that exclude non-accessible children, the same bounds
		/// used for the rectangle handles.
		/// </summary>
		public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
		{
			Rectangle nonAccessibleChildrenBounds = graphicalObject.NonAccessibleChildrenBounds;
			PenInfo guideLinePenInfo = GetGuideLinePenInfo(context, graphicalObject);
			DrawRectangle(context, guideLinePenInfo, nonAccessibleChildrenBounds);
		}

		/// <summary>
		/// Draws a built-in power port. The stem runs from the location outward by the stem length
		/// along the orientation, and each style draws its symbol at the stem's far end.
		/// </summary>
		private void DrawDefaultPowerObject(ISchPainterContext context, ISchPowerObject powerObj)
		{
			bool isBusObject = powerObj.IsBusObject();
			TPowerObjectStyle state_Style = powerObj.GetState_Style();
			int num;
			// GOST styles use a longer stem of 1600000, against 1000000 for the others; GOST bar
			// adds 400000 more, giving 2000000.
			if (state_Style == TPowerObjectStyle.eGOSTPowerGndPower || state_Style == TPowerObjectStyle.eGOSTPowerGndEarth || state_Style == TPowerObjectStyle.eGOSTPowerBar)
			{
				num = 1600000;
			}
			else
			{
				num = 1000000;
			}
			if (state_Style == TPowerObjectStyle.eGOSTPowerBar)
			{
				num += 400000;
			}
			TLocation state_Location = powerObj.GetState_Location();
			int num2 = state_Location.X;
			int num3 = state_Location.Y;
			// End point of the stem. Styles whose symbol overlaps the stem end (circle, closed
			// arrow, wave) pull it back so the stem stops at the symbol's edge.
			int num4;
			int num5;
			switch (powerObj.GetState_Orientation())
			{
			case TRotationBy90.eRotate180:
				num4 = num2 - num;
				num5 = num3;
				break;
			case TRotationBy90.eRotate90:
				num4 = num2;
				num5 = num3 + num;
				break;
			case TRotationBy90.eRotate270:
				num4 = num2;
				num5 = num3 - num;
				break;
			default:
				num4 = num2 + num;
				num5 = num3;
				break;
			}
			// penInfo has width zero and is used for circles and arcs; penInfo2 has width 100000
			// and is used for symbol strokes.
			PenInfo penInfo = GetPenInfo(context, powerObj.GetState_Color(), 0, default(DashStyleInfo));
			PenInfo penInfo2 = GetPenInfo(context, powerObj.GetState_Color(), 100000, default(DashStyleInfo));
			// Bus objects draw the stem and bar with the small bus line width; other objects reuse
			// penInfo2.
			PenInfo penInfo3 = (isBusObject ? GetPenInfo(context, powerObj.GetState_Color(), SchematicConstants.BusLineWidth[TSize.eSmall], default(DashStyleInfo)) : penInfo2);
			switch (state_Style)
			{
			case TPowerObjectStyle.ePowerCircle:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					DrawCircle(context, penInfo, num4 + 300000, num5, 300000);
					// The circle has radius 300000 and its centre is 300000 inside the stem end,
					// so the stem is shortened by the full diameter of 600000 and stops at the
					// circle's near edge.
					num4 += 600000;
					break;
				case TRotationBy90.eRotate90:
					DrawCircle(context, penInfo, num4, num5 - 300000, 300000);
					num5 -= 600000;
					break;
				case TRotationBy90.eRotate270:
					DrawCircle(context, penInfo, num4, num5 + 300000, 300000);
					num5 += 600000;
					break;
				default:
					DrawCircle(context, penInfo, num4 - 300000, num5, 300000);
					num4 -= 600000;
					break;
				}
				break;
			case TPowerObjectStyle.ePowerArrow:
			case TPowerObjectStyle.eGOSTPowerArrow:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					DrawLine(context, penInfo2, num4, num5, num4 + 600000, num5 + 300000);
					DrawLine(context, penInfo2, num4, num5, num4 + 600000, num5 - 300000);
					// Only the closed arrow draws the base line and shortens the stem to it; the
					// GOST arrow stays open and the stem runs to its tip.
					if (state_Style == TPowerObjectStyle.ePowerArrow)
					{
						DrawLine(context, penInfo2, num4 + 600000, num5 + 300000, num4 + 600000, num5 - 300000);
						num4 += 600000;
					}
					break;
				case TRotationBy90.eRotate90:
					DrawLine(context, penInfo2, num4, num5, num4 - 300000, num5 - 600000);
					DrawLine(context, penInfo2, num4, num5, num4 + 300000, num5 - 600000);
					if (state_Style == TPowerObjectStyle.ePowerArrow)
					{
						DrawLine(context, penInfo2, num4 - 300000, num5 - 600000, num4 + 300000, num5 - 600000);
						num5 -= 600000;
					}
					break;
				case TRotationBy90.eRotate270:
					DrawLine(context, penInfo2, num4, num5, num4 - 300000, num5 + 600000);
					DrawLine(context, penInfo2, num4, num5, num4 + 300000, num5 + 600000);
					if (state_Style == TPowerObjectStyle.ePowerArrow)
					{
						DrawLine(context, penInfo2, num4 - 300000, num5 + 600000, num4 + 300000, num5 + 600000);
						num5 += 600000;
					}
					break;
				default:
					DrawLine(context, penInfo2, num4, num5, num4 - 600000, num5 + 300000);
					DrawLine(context, penInfo2, num4, num5, num4 - 600000, num5 - 300000);
					if (state_Style == TPowerObjectStyle.ePowerArrow)
					{
						DrawLine(context, penInfo2, num4 - 600000, num5 + 300000, num4 - 600000, num5 - 300000);
						num4 -= 600000;
					}
					break;
				}
				break;
			case TPowerObjectStyle.ePowerWave:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					// Two quarter arcs of radius 400000, centred 800000 apart, form the wave; the
					// stem is shortened by 400000 to meet their junction.
					DrawArc(context, penInfo, num4, num5, 400000, 400000, 0f, 90f);
					DrawArc(context, penInfo, num4 + 800000, num5, 400000, 400000, 180f, 270f);
					num4 += 400000;
					break;
				case TRotationBy90.eRotate90:
					DrawArc(context, penInfo, num4, num5, 400000, 400000, 270f, 360f);
					DrawArc(context, penInfo, num4, num5 - 800000, 400000, 400000, 90f, 180f);
					num5 -= 400000;
					break;
				case TRotationBy90.eRotate270:
					DrawArc(context, penInfo, num4, num5, 400000, 400000, 90f, 180f);
					DrawArc(context, penInfo, num4, num5 + 800000, 400000, 400000, 270f, 360f);
					num5 += 400000;
					break;
				default:
					DrawArc(context, penInfo, num4, num5, 400000, 400000, 180f, 270f);
					DrawArc(context, penInfo, num4 - 800000, num5, 400000, 400000, 0f, 90f);
					num4 -= 400000;
					break;
				}
				break;
			// Four bars, each 300000 further out and 300000 shorter at each end: half-widths
			// 1000000, 700000, 400000 and 100000.
			case TPowerObjectStyle.ePowerGndPower:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					DrawLine(context, penInfo2, num2 - num, num3 + 1000000, num2 - num, num3 - 1000000);
					DrawLine(context, penInfo2, num2 - num - 300000, num3 + 700000, num2 - num - 300000, num3 - 700000);
					DrawLine(context, penInfo2, num2 - num - 600000, num3 + 400000, num2 - num - 600000, num3 - 400000);
					DrawLine(context, penInfo2, num2 - num - 900000, num3 + 100000, num2 - num - 900000, num3 - 100000);
					break;
				case TRotationBy90.eRotate270:
					DrawLine(context, penInfo2, num2 - 1000000, num3 - num, num2 + 1000000, num3 - num);
					DrawLine(context, penInfo2, num2 - 700000, num3 - num - 300000, num2 + 700000, num3 - num - 300000);
					DrawLine(context, penInfo2, num2 - 400000, num3 - num - 600000, num2 + 400000, num3 - num - 600000);
					DrawLine(context, penInfo2, num2 - 100000, num3 - num - 900000, num2 + 100000, num3 - num - 900000);
					break;
				case TRotationBy90.eRotate90:
					DrawLine(context, penInfo2, num2 - 1000000, num3 + num, num2 + 1000000, num3 + num);
					DrawLine(context, penInfo2, num2 - 700000, num3 + num + 300000, num2 + 700000, num3 + num + 300000);
					DrawLine(context, penInfo2, num2 - 400000, num3 + num + 600000, num2 + 400000, num3 + num + 600000);
					DrawLine(context, penInfo2, num2 - 100000, num3 + num + 900000, num2 + 100000, num3 + num + 900000);
					break;
				default:
					DrawLine(context, penInfo2, num2 + num, num3 + 1000000, num2 + num, num3 - 1000000);
					DrawLine(context, penInfo2, num2 + num + 300000, num3 + 700000, num2 + num + 300000, num3 - 700000);
					DrawLine(context, penInfo2, num2 + num + 600000, num3 + 400000, num2 + num + 600000, num3 - 400000);
					DrawLine(context, penInfo2, num2 + num + 900000, num3 + 100000, num2 + num + 900000, num3 - 100000);
					break;
				}
				break;
			// GOST grounds use three bars spaced 400000 apart; the earth variant adds a circle of
			// radius 1200000 centred on the first bar.
			case TPowerObjectStyle.eGOSTPowerGndPower:
			case TPowerObjectStyle.eGOSTPowerGndEarth:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					DrawLine(context, penInfo2, num2 - num, num3 + 1000000, num2 - num, num3 - 1000000);
					DrawLine(context, penInfo2, num2 - num - 400000, num3 + 600000, num2 - num - 400000, num3 - 600000);
					DrawLine(context, penInfo2, num2 - num - 800000, num3 + 200000, num2 - num - 800000, num3 - 200000);
					if (state_Style == TPowerObjectStyle.eGOSTPowerGndEarth)
					{
						DrawCircle(context, penInfo2, num2 - num, num3, 1200000);
					}
					break;
				case TRotationBy90.eRotate270:
					DrawLine(context, penInfo2, num2 - 1000000, num3 - num, num2 + 1000000, num3 - num);
					DrawLine(context, penInfo2, num2 - 600000, num3 - num - 400000, num2 + 600000, num3 - num - 400000);
					DrawLine(context, penInfo2, num2 - 200000, num3 - num - 800000, num2 + 200000, num3 - num - 800000);
					if (state_Style == TPowerObjectStyle.eGOSTPowerGndEarth)
					{
						DrawCircle(context, penInfo2, num2, num3 - num, 1200000);
					}
					break;
				case TRotationBy90.eRotate90:
					DrawLine(context, penInfo2, num2 - 1000000, num3 + num, num2 + 1000000, num3 + num);
					DrawLine(context, penInfo2, num2 - 600000, num3 + num + 400000, num2 + 600000, num3 + num + 400000);
					DrawLine(context, penInfo2, num2 - 200000, num3 + num + 800000, num2 + 200000, num3 + num + 800000);
					if (state_Style == TPowerObjectStyle.eGOSTPowerGndEarth)
					{
						DrawCircle(context, penInfo2, num2, num3 + num, 1200000);
					}
					break;
				default:
					DrawLine(context, penInfo2, num2 + num, num3 + 1000000, num2 + num, num3 - 1000000);
					DrawLine(context, penInfo2, num2 + num + 400000, num3 + 600000, num2 + num + 400000, num3 - 600000);
					DrawLine(context, penInfo2, num2 + num + 800000, num3 + 200000, num2 + num + 800000, num3 - 200000);
					if (state_Style == TPowerObjectStyle.eGOSTPowerGndEarth)
					{
						DrawCircle(context, penInfo2, num2 + num, num3, 1200000);
					}
					break;
				}
				break;
			// A triangle whose base is twice the stem length wide and whose apex lies one more
			// stem length out. Both the size and the offset scale with the stem length.
			case TPowerObjectStyle.ePowerGndSignal:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					DrawLine(context, penInfo2, num2 - num, num3 + num, num2 - num, num3 - num);
					DrawLine(context, penInfo2, num2 - num, num3 + num, num2 - 2 * num, num3);
					DrawLine(context, penInfo2, num2 - num, num3 - num, num2 - 2 * num, num3);
					break;
				case TRotationBy90.eRotate270:
					DrawLine(context, penInfo2, num2 - num, num3 - num, num2 + num, num3 - num);
					DrawLine(context, penInfo2, num2 - num, num3 - num, num2, num3 - 2 * num);
					DrawLine(context, penInfo2, num2 + num, num3 - num, num2, num3 - 2 * num);
					break;
				case TRotationBy90.eRotate90:
					DrawLine(context, penInfo2, num2 - num, num3 + num, num2 + num, num3 + num);
					DrawLine(context, penInfo2, num2 - num, num3 + num, num2, num3 + 2 * num);
					DrawLine(context, penInfo2, num2 + num, num3 + num, num2, num3 + 2 * num);
					break;
				default:
					DrawLine(context, penInfo2, num2 + num, num3 + num, num2 + num, num3 - num);
					DrawLine(context, penInfo2, num2 + num, num3 + num, num2 + 2 * num, num3);
					DrawLine(context, penInfo2, num2 + num, num3 - num, num2 + 2 * num, num3);
					break;
				}
				break;
			// A bar as wide as twice the stem, with three slanted ticks each running one stem
			// length outward and offset 500000 sideways.
			case TPowerObjectStyle.ePowerGndEarth:
				switch (powerObj.GetState_Orientation())
				{
				case TRotationBy90.eRotate180:
					DrawLine(context, penInfo2, num2 - num, num3 + num, num2 - num, num3 - num);
					DrawLine(context, penInfo2, num2 - num, num3 - num, num2 - 2 * num, num3 - 500000);
					DrawLine(context, penInfo2, num2 - num, num3, num2 - 2 * num, num3 + 500000);
					DrawLine(context, penInfo2, num2 - num, num3 + num, num2 - 2 * num, num3 + num + 500000);
					break;
				case TRotationBy90.eRotate270:
					DrawLine(context, penInfo2, num2 - num, num3 - num, num2 + num, num3 - num);
					DrawLine(context, penInfo2, num2 - num, num3 - num, num2 - num - 500000, num3 - 2 * num);
					DrawLine(context, penInfo2, num2, num3 - num, num2 - 500000, num3 - 2 * num);
					DrawLine(context, penInfo2, num2 + num, num3 - num, num2 + 500000, num3 - 2 * num);
					break;
				case TRotationBy90.eRotate90:
					DrawLine(context, penInfo2, num2 - num, num3 + num, num2 + num, num3 + num);
					DrawLine(context, penInfo2, num2 - num, num3 + num, num2 - 500000, num3 + 2 * num);
					DrawLine(context, penInfo2, num2, num3 + num, num2 + 500000, num3 + 2 * num);
					DrawLine(context, penInfo2, num2 + num, num3 + num, num2 + num + 500000, num3 + 2 * num);
					break;
				default:
					DrawLine(context, penInfo2, num2 + num, num3 + num, num2 + num, num3 - num);
					DrawLine(context, penInfo2, num2 + num, num3 - num, num2 + 2 * num, num3 - num - 500000);
					DrawLine(context, penInfo2, num2 + num, num3, num2 + 2 * num, num3 - 500000);
					DrawLine(context, penInfo2, num2 + num, num3 + num, num2 + 2 * num, num3 + 500000);
					break;
				}
				break;
			// Styles not matched above, including GOST bar, draw a single bar. GOST bar uses a
			// half-width of 800000; the rest use 500000.
			default:
				if (state_Style == TPowerObjectStyle.eGOSTPowerBar)
				{
					switch (powerObj.GetState_Orientation())
					{
					case TRotationBy90.eRotate180:
						DrawLine(context, penInfo3, num2 - num, num3 + 800000, num2 - num, num3 - 800000);
						break;
					case TRotationBy90.eRotate270:
						DrawLine(context, penInfo3, num2 - 800000, num3 - num, num2 + 800000, num3 - num);
						break;
					case TRotationBy90.eRotate90:
						DrawLine(context, penInfo3, num2 - 800000, num3 + num, num2 + 800000, num3 + num);
						break;
					default:
						DrawLine(context, penInfo3, num2 + num, num3 + 800000, num2 + num, num3 - 800000);
						break;
					}
				}
				else
				{
					switch (powerObj.GetState_Orientation())
					{
					case TRotationBy90.eRotate180:
						DrawLine(context, penInfo3, num2 - num, num3 + 500000, num2 - num, num3 - 500000);
						break;
					case TRotationBy90.eRotate270:
						DrawLine(context, penInfo3, num2 - 500000, num3 - num, num2 + 500000, num3 - num);
						break;
					case TRotationBy90.eRotate90:
						DrawLine(context, penInfo3, num2 - 500000, num3 + num, num2 + 500000, num3 + num);
						break;
					default:
						DrawLine(context, penInfo3, num2 + num, num3 + 500000, num2 + num, num3 - 500000);
						break;
					}
				}
				break;
			}
			if (powerObj.GetState_ShowNetName())
			{
				DisplayName(context, powerObj, num, state_Style, powerObj.GetState_Orientation());
			}
			// The stem is drawn last, using the end point possibly shortened by the style code
			// above.
			DrawLine(context, penInfo3, num2, num3, num4, num5);
		}
	}
}
