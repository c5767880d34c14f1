/*
 * Draws parameter-set directives in one of two forms. The standard form is a flag: a stem line
 * ending in a circle, an "i" label and the display string. Differential pairs instead get two bent
 * lines plus a shadow copy. The standard form's sizes come from per-style tables, where the tiny
 * style is about a third of the large one. DoDraw lets the base class draw first and then picks
 * the form; both forms switch to a fixed color, and the standard form to an arc, when the
 * directive is imported to the constraint manager. DrawGuideLines outlines the bounds before
 * drawing the base guide lines.
 */
using Melnotro.GeometryMaker;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
public class ParameterSetDrawGraphObject : ParametrizedGroupDrawGraphObject
{
	/// <summary>
	/// Each table maps the two styles to a size. DrawStandard indexes them by the directive's
	/// style, so a style with no entry would throw KeyNotFoundException.
	/// </summary>
	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetLineWidth = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			100000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			33333
		}
	};

	/// <summary>
	/// Stem length. Together with the circle centre offset and radius it keeps the circle touching
	/// the stem's end: for large, centre 1200000 minus radius 600000 equals the 600000 stem; for
	/// tiny, 400000 minus 200000 equals 200000.
	/// </summary>
	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetLineLength = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			600000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			200000
		}
	};

	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetCircleRadius = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			600000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			200000
		}
	};

	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetCircleCenterOffset = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			1200000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			400000
		}
	};

	/// <summary>
	/// In the unrotated case the "i" label sits at the circle centre, raised by
	/// ParameterSetIOffsetY.
	/// </summary>
	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetIOffsetX = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			1200000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			400000
		}
	};

	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetIOffsetY = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			500000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			166666
		}
	};

	/// <summary>
	/// Distance from the location to the display text along the orientation. At 180 degrees the
	/// text is also moved back by its own width, so it ends this far from the location.
	/// </summary>
	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetTextOffetX = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			2000000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			666666
		}
	};

	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetParamDefaultLength = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			500000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			166666
		}
	};

	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetParam000XOffset = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			3200000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			1066666
		}
	};

	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetParam090XOffset = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			400000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			133333
		}
	};

	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetParam090YOffset = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			2400000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			800000
		}
	};

	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetParam180XOffset = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			1200000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			400000
		}
	};

	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetParam270XOffset = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			1000000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			333333
		}
	};

	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetParam270YOffset = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			2200000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			733333
		}
	};

	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetParamYOffset = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			200000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			66666
		}
	};

	private static readonly Dictionary<TParameterSetStyle, int> ParameterSetParamDeltaYOffset1 = new Dictionary<TParameterSetStyle, int>
	{
		{
			TParameterSetStyle.eParameterSetLarge,
			1200000
		},
		{
			TParameterSetStyle.eParameterSetTiny,
			400000
		}
	};

	/// <summary>
	/// Draws the pair symbol in local coordinates and maps it through transform. The upper and
	/// lower lines are 250000 apart at their ends and spread to 650000 apart between x 1100000 and
	/// 1500000, both drawn with a 100000 pen. A zero-width line then joins (x, y) to the
	/// transformed start of the lower line, tying the symbol to the directive's location.
	/// </summary>
	private void DrawObject(DrawObjectInfo objectInfo, IParameterSet paramset, ISchPainterContext context, Color color, Matrix transform, int x, int y)
	{
		Color usesColor = GetDrawingColorForObject(objectInfo, context, color);
		PenInfo penInfo = GetPenInfo(context, usesColor, 100000);
		Point[] polygon = new Point[6]
		{
			new Point(500000, 750000),
			new Point(900000, 750000),
			new Point(1100000, 950000),
			new Point(1500000, 950000),
			new Point(1700000, 750000),
			new Point(2100000, 750000)
		};
		transform.TransformPoints(polygon);
		DrawLines(context, penInfo, polygon);
		polygon = new Point[6]
		{
			new Point(500000, 500000),
			new Point(900000, 500000),
			new Point(1100000, 300000),
			new Point(1500000, 300000),
			new Point(1700000, 500000),
			new Point(2100000, 500000)
		};
		transform.TransformPoints(polygon);
		DrawLines(context, penInfo, polygon);
		polygon = new Point[1] { new Point(500000, 500000) };
		transform.TransformPoints(polygon);
		penInfo = GetPenInfo(context, usesColor, 0);
		DrawLine(context, penInfo, x, y, polygon[0].X, polygon[0].Y);
	}

	private void DrawDiffPair(DrawObjectInfo objectInfo, IParameterSet paramset, ISchPainterContext context)
	{
		// Without an owner document nothing is drawn.
		if (context.DrawProperties.OwnerDocument == null)
		{
			return;
		}
		bool isImportedToConstraintManager = paramset.GetState_IsImportedToConstraintManager();
		// Imported directives use the fixed constraint-manager color instead of their own.
		Color color = (isImportedToConstraintManager ? ColorManager.DirectiveImportedToConstraintManager : ColorManager.FromDelphiColor(paramset.GetState_Color()));
		TLocation location = paramset.GetState_Location();
		int rotation = SchematicConstants.RotateBy90Angle[paramset.GetState_Orientation()];
		// Matrix calls prepend, so points are rotated first, then shifted by (100000,-100000),
		// then moved to the location. The shadow's offset therefore keeps the same direction in
		// document coordinates whatever the orientation.
		Matrix transform = new Matrix();
		transform.Translate(location.X, location.Y);
		transform.Translate(100000f, -100000f);
		transform.Rotate(rotation);
		// The shadow uses the color darkened and blended with the document area color. It is drawn
		// first so the main symbol covers it.
		DrawObject(objectInfo, paramset, context, ColorManager.ModifyColor(64, ColorManager.ApplyDark(color, 128), context.DrawProperties.DocumentAreaColor), transform, location.X, location.Y);
		// A fresh matrix without the shadow shift puts the main symbol exactly at the location.
		transform = new Matrix();
		transform.Translate(location.X, location.Y);
		transform.Rotate(rotation);
		DrawObject(objectInfo, paramset, context, color, transform, location.X, location.Y);
		if (!isImportedToConstraintManager)
		{
			return;
		}
		// Imported pairs get a "c" label in a font id requested with size 6 and Times New Roman.
		// Its position depends on the orientation, but the text itself is always drawn unrotated.
		int fontIdNonScaleable = context.FontManager.GetFontID(6, 0, false, false, false, false, "Times New Roman");
		FontInfo font = GetFontInfo(context, fontIdNonScaleable);
		BrushInfo colorBrush = GetBrushInfo(context, color);
		switch (paramset.GetState_Orientation())
		{
		case TRotationBy90.eRotate0:
			DrawSingleLineText(context, location.X + 1300000, location.Y + 900000, "c", font, colorBrush, TextAlignment.Center, TRotationBy90.eRotate0, true);
			break;
		case TRotationBy90.eRotate90:
			DrawSingleLineText(context, location.X - 600000, location.Y + 1600000, "c", font, colorBrush, TextAlignment.Center, TRotationBy90.eRotate0, true);
			break;
		case TRotationBy90.eRotate180:
			DrawSingleLineText(context, location.X - 1300000, location.Y - 300000, "c", font, colorBrush, TextAlignment.Center, TRotationBy90.eRotate0, true);
			break;
		case TRotationBy90.eRotate270:
			DrawSingleLineText(context, location.X + 600000, location.Y - 1000000, "c", font, colorBrush, TextAlignment.Center, TRotationBy90.eRotate0, true);
			break;
		}
	}

	private void DrawStandard(IParameterSet paramset, ISchPainterContext context)
	{
		TParameterSetStyle style = paramset.GetState_Style();
		TLocation location = paramset.GetState_Location();
		int x = location.X;
		int y = location.Y;
		bool isImportedToConstraintManager = paramset.GetState_IsImportedToConstraintManager();
		Color color = (isImportedToConstraintManager ? ColorManager.DirectiveImportedToConstraintManager : ColorManager.FromDelphiColor(paramset.GetState_Color()));
		PenInfo pen = GetPenInfo(context, color, ParameterSetLineWidth[style]);
		string displayString = paramset.GetState_DisplayString();
		FontInfo font = GetFontInfo(context, context.Settings.HorizontalSysFontId);
		FontInfo fontI = GetFontInfo(context, 1);
		BrushInfo colorBrush = GetBrushInfo(context, color);
		// The text is measured once in the horizontal system font. Every case below draws it
		// unrotated, and only the 0 and 180 degree cases use the measured size.
		Size size = MeasureString(context, displayString, font, false);
		switch (paramset.GetState_Orientation())
		{
		case TRotationBy90.eRotate0:
			DrawLine(context, pen, x, y, x + ParameterSetLineLength[style], y);
			// Imported directives get an arc with angles 40 and 320 instead of a closed circle.
			if (isImportedToConstraintManager)
			{
				DrawArc(context, pen, x + ParameterSetCircleCenterOffset[style], y, ParameterSetCircleRadius[style], ParameterSetCircleRadius[style], 40f, 320f);
			}
			else
			{
				DrawCircle(context, pen, x + ParameterSetCircleCenterOffset[style], y, ParameterSetCircleRadius[style]);
			}
			// Labels are skipped for the tiny style and in optimized drawing.
			if (style != TParameterSetStyle.eParameterSetTiny && !context.Settings.Optimized)
			{
				DrawSingleLineText(context, x + ParameterSetIOffsetX[style], y - ParameterSetIOffsetY[style], "i", fontI, colorBrush, TextAlignment.Center | TextAlignment.Bottom, TRotationBy90.eRotate0, true);
				// The text starts ParameterSetTextOffetX past the location and is raised by half
				// its measured height.
				DrawSingleLineText(context, x + ParameterSetTextOffetX[style], y - size.Height / 2, displayString, font, colorBrush, TextAlignment.Bottom, TRotationBy90.eRotate0, true);
			}
			break;
		case TRotationBy90.eRotate90:
			DrawLine(context, pen, x, y, x, y + ParameterSetLineLength[style]);
			if (isImportedToConstraintManager)
			{
				DrawArc(context, pen, x, y + ParameterSetCircleCenterOffset[style], ParameterSetCircleRadius[style], ParameterSetCircleRadius[style], 40f, 320f);
			}
			else
			{
				DrawCircle(context, pen, x, y + ParameterSetCircleCenterOffset[style], ParameterSetCircleRadius[style]);
			}
			if (style != TParameterSetStyle.eParameterSetTiny && !context.Settings.Optimized)
			{
				// The vertical cases add fixed offsets to the table values for the "i" label:
				// 200000 here and 500000 at 270 degrees.
				DrawSingleLineText(context, x, y + ParameterSetIOffsetY[style] + 200000, "i", fontI, colorBrush, TextAlignment.Center | TextAlignment.Bottom, TRotationBy90.eRotate0, true);
				DrawSingleLineText(context, x, y + ParameterSetTextOffetX[style], displayString, font, colorBrush, TextAlignment.Center | TextAlignment.Bottom, TRotationBy90.eRotate0, true);
			}
			break;
		case TRotationBy90.eRotate180:
			DrawLine(context, pen, x, y, x - ParameterSetLineLength[style], y);
			if (isImportedToConstraintManager)
			{
				DrawArc(context, pen, x - ParameterSetCircleCenterOffset[style], y, ParameterSetCircleRadius[style], ParameterSetCircleRadius[style], 40f, 320f);
			}
			else
			{
				DrawCircle(context, pen, x - ParameterSetCircleCenterOffset[style], y, ParameterSetCircleRadius[style]);
			}
			if (style != TParameterSetStyle.eParameterSetTiny && !context.Settings.Optimized)
			{
				DrawSingleLineText(context, x - ParameterSetIOffsetX[style], y - ParameterSetIOffsetY[style], "i", fontI, colorBrush, TextAlignment.Center | TextAlignment.Bottom, TRotationBy90.eRotate0, true);
				// In the left-pointing case the text is moved back by its measured width, so it
				// ends ParameterSetTextOffetX from the location.
				DrawSingleLineText(context, x - ParameterSetTextOffetX[style] - size.Width, y - size.Height / 2, displayString, font, colorBrush, TextAlignment.Bottom, TRotationBy90.eRotate0, true);
			}
			break;
		case TRotationBy90.eRotate270:
			DrawLine(context, pen, x, y, x, y - ParameterSetLineLength[style]);
			if (isImportedToConstraintManager)
			{
				DrawArc(context, pen, x, y - ParameterSetCircleCenterOffset[style], ParameterSetCircleRadius[style], ParameterSetCircleRadius[style], 40f, 320f);
			}
			else
			{
				DrawCircle(context, pen, x, y - ParameterSetCircleCenterOffset[style], ParameterSetCircleRadius[style]);
			}
			if (style != TParameterSetStyle.eParameterSetTiny && !context.Settings.Optimized)
			{
				DrawSingleLineText(context, x, y - ParameterSetIOffsetX[style] - 500000, "i", fontI, colorBrush, TextAlignment.Center | TextAlignment.Bottom, TRotationBy90.eRotate0, true);
				DrawSingleLineText(context, x, y - ParameterSetTextOffetX[style], displayString, font, colorBrush, TextAlignment.Center, TRotationBy90.eRotate0, true);
			}
			break;
		}
	}

	public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
	{
		// Parameter sets hidden from metafile output are not drawn at all.
		if (context.Settings.IsMetaFile && !context.Preferences.Get_Metafile_ParameterSets())
		{
			return;
		}
		IParameterSet paramset = graphicalObject.DrawObj as IParameterSet;
		if (paramset != null)
		{
			// The base group drawing runs before the directive's own symbol, so the symbol is
			// painted over it.
			base.DoDraw(graphicalObject, context);
			// Differential pairs get the bent-line symbol and skip the standard flag.
			if (paramset.IsDifferentialPair())
			{
				DrawDiffPair(graphicalObject, paramset, context);
				return;
			}
			DrawStandard(paramset, context);
		}
	}

	public override void DrawGuideLines(DrawObjectInfo graphicalObject, ISchPainterContext context)
	{
		if (context.Settings.IsMetaFile && !context.Preferences.Get_Metafile_ParameterSets())
		{
			return;
		}
		IParameterSet paramSet = graphicalObject.DrawObj as IParameterSet;
		if (paramSet != null)
		{
			// The bounds outline is drawn before the base guide lines, so those lines are painted
			// over it.
			PenInfo pen = GetGuideLinePenInfo(context, graphicalObject);
			Rectangle boundRect = graphicalObject.NonAccessibleChildrenBounds;
			DrawRectangle(context, pen, boundRect);
			base.DrawGuideLines(graphicalObject, context);
		}
	}
}
}
