/*
 * Draws a schematic sheet symbol as a rectangle, with rounded corners for device symbols, filled
 * when the symbol is solid. Multichannel symbols add two offset copies behind the front one.
 * DoDraw picks the single or multichannel path, and both paths end in DrawBitmaps, which centres
 * an image on device symbols. That image is loaded lazily and cached in the instance's fields: the
 * metafile comes first, and the bitmap is rasterised from it. DrawSheetImage then applies dimming
 * and grayscale before the image is drawn.
 */
using System.IO;
using Drawing = System.Drawing;
using Melnotro.Edp.Interfaces.Extensions;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Melnotro.Sch.Painter.Properties;
using RT_ClientServerInterface;
using SCHInterfaces;
using rt_basic;
using Rt_Util;
using rt_system;

namespace Melnotro.Sch.Painter.DrawGraphObject;

public class SheetSymbolDrawGraphObject : RectangularGroupDrawGraphObject {
	/// <summary>
	/// Width and height, in pixels, of the bitmap rasterised from the metafile.
	/// </summary>
	private const int RecycleSize = 500; 
	/// <summary>
	/// Both caches stay null until the first Get call and are then reused for every later draw by
	/// this instance.
	/// </summary>
	private Drawing.Bitmap recycleBmp = null;
	private Drawing.Imaging.Metafile recycleMeta = null;

	/// <summary>
	/// With no client, the metafile is read from embedded resource bytes; with a client, it is read
	/// from a file in the client's system folder.
	/// </summary>
	private void InitRecycleMeta(ISchPainterContext context) {
		IClient client = context.Client;
		if (client == null) {
			MemoryStream stream = new MemoryStream(Resources.RecycleImage);
			recycleMeta = new Drawing.Imaging.Metafile(stream);
		} else {
			// The folder string is joined to the file name with no separator added, so it must
			// already end in one.
			recycleMeta = new Drawing.Imaging.Metafile(client.GetClientAPI().SpecialFolder_MelnotroSystem() + "Recycle.wmf");
		}
	}

	/// <summary>
	/// GetRecycleMeta is called here, so the metafile is loaded first if needed; the colour of the
	/// top-left pixel then becomes transparent everywhere in the bitmap.
	/// </summary>
	private void InitRecycleBmp(ISchPainterContext context) {
		recycleBmp = new Drawing.Bitmap(GetRecycleMeta(context), new Drawing.Size(RecycleSize, RecycleSize));
		recycleBmp.MakeTransparent(recycleBmp.GetPixel(0, 0));
	}

	private Drawing.Bitmap GetRecycleBmp(ISchPainterContext context) {
		if (recycleBmp == null) {
			InitRecycleBmp(context);
		}
		return recycleBmp;
	}

	private Drawing.Imaging.Metafile GetRecycleMeta(ISchPainterContext context) {
		if (recycleMeta == null) {
			InitRecycleMeta(context);
		}
		return recycleMeta;
	}

	/// <summary>
	/// Copies are drawn from i = 2 down to 0 so the back copies are painted first and the front
	/// copy covers them; e.g. location (0,0) and i = 2 give left 400000, top -400000.
	/// </summary>
	private void DrawMultiChannelSolid(ISchSheetSymbol symbol, ISchPainterContext context) {
		TLocation location = symbol.GetState_Location();
		int x = symbol.GetState_XSize();
		int y = symbol.GetState_YSize();
		BrushInfo brush = GetBrushInfo(context, symbol.GetState_AreaColor());
		PenInfo pen = GetPenInfo(context, symbol.GetState_Color(), SchematicConstants.SheetSymbolLineWidth[symbol.GetState_LineWidth()], DashStyleInfo.Solid);
		bool isDevice = symbol.IsDeviceSheetSymbol();
		for (int i = 2; i >= 0; i--) {
			int left = location.X + 200000 * i;
			int top = location.Y - 200000 * i;
			if (isDevice) {
				FillRoundedRectangle(context, brush, left, top, left + x, top - y, 500000, 500000);
				DrawRoundedRectangle(context, pen, left, top, left + x, top - y, 500000, 500000);
			} else {
				FillRectangle(context, brush, left, top, left + x, top - y);
				DrawRectangle(context, pen, left, top, left + x, top - y);
			}
		}
	}

	/// <summary>
	/// Only the front rectangle is drawn whole, so an unfilled symbol shows no lines inside it.
	/// Each back copy adds just its right and bottom edges plus two connecting stubs. With location
	/// (0,0), x 1000000, y 800000 and i = 1, the path runs (1000000,-200000) to (1200000,-200000)
	/// to (1200000,-1000000) to (200000,-1000000) to (200000,-800000).
	/// </summary>
	private void DrawMultiChannelNotSolid(ISchSheetSymbol symbol, ISchPainterContext context) {
		TLocation location = symbol.GetState_Location();
		int x = symbol.GetState_XSize();
		int y = symbol.GetState_YSize();
		PenInfo pen = GetPenInfo(context, symbol.GetState_Color(), SchematicConstants.SheetSymbolLineWidth[symbol.GetState_LineWidth()], DashStyleInfo.Solid);
		if (symbol.IsDeviceSheetSymbol()) {
			DrawRoundedRectangle(context, pen, location.X, location.Y, location.X + x, location.Y - y, 500000, 500000);
		} else {
			DrawRectangle(context, pen, location.X, location.Y, location.X + x, location.Y - y);
		}
		for (int i = 1; i <= 2; i++) {
			Drawing.Point topStart = new Drawing.Point(location.X + x + (i - 1) * 200000, location.Y - i * 200000);
			Drawing.Point topEnd = new Drawing.Point(location.X + x + i * 200000, topStart.Y);
			Drawing.Point rightEnd = new Drawing.Point(topEnd.X, location.Y - y - i * 200000);
			Drawing.Point bottomEnd = new Drawing.Point(location.X + i * 200000, rightEnd.Y);
			Drawing.Point leftEnd = new Drawing.Point(bottomEnd.X, location.Y - y - (i - 1) * 200000);
			DrawLine(context, pen, topStart.X, topStart.Y, topEnd.X, topEnd.Y);
			DrawLine(context, pen, topEnd.X, topEnd.Y, rightEnd.X, rightEnd.Y);
			DrawLine(context, pen, rightEnd.X, rightEnd.Y, bottomEnd.X, bottomEnd.Y);
			DrawLine(context, pen, bottomEnd.X, bottomEnd.Y, leftEnd.X, leftEnd.Y);
		}
	}

	/// <summary>
	/// A blend level of -1 means no blending, so opacity stays 1. Otherwise opacity is (100 -
	/// level) / 100 capped at 1; e.g. level 40 gives 0.6. Objects not editable in the current view
	/// take the physical view dim level instead, unless the whole document is already dimmed or
	/// masked.
	/// </summary>
	protected void DrawSheetImage(ISchPainterContext context, DrawObjectInfo graphicalObject, Drawing.Image image, int x1, int y1, int x2, int y2) {
		int blendLevelForObject = GetBlendLevelForObject(graphicalObject, context);
		bool useGrayScale = blendLevelForObject == -1 && graphicalObject.CompilationMasked;
		if (!graphicalObject.IsEditableInCurrentView(context) && !context.DrawProperties.DocumentIsDimmed && !context.DrawProperties.DocumentIsMasked) {
			blendLevelForObject = context.DrawProperties.PhysicalViewDimLevel;
			useGrayScale = blendLevelForObject > 0;
		}
		Drawing.Image drawnImage = image;
		bool convertToGrayscale = false;
		// MonoWithGray forces grayscale whatever the blend result.
		useGrayScale = useGrayScale || context.Settings.PaintColorMode == TPaintColorMode.ePaintColorMode_MonoWithGray;
		if (useGrayScale) {
			drawnImage = GetGrayScale(image);
			convertToGrayscale = true;
		}
		float opacity = 1f;
		if (blendLevelForObject != -1) {
			opacity = System.Math.Min(1f, (100f - blendLevelForObject) / 100f);
		}
		context.DrawGroup.DrawImage(drawnImage, x1, y1, x2, y2, opacity, convertToGrayscale);
	}

	/// <summary>
	/// Nothing is drawn in MonoWithoutGray mode or for non-device symbols.
	/// </summary>
	protected virtual void DrawBitmaps(DrawObjectInfo drawObject, ISchSheetSymbol symbol, ISchPainterContext context) {
		if (context.Settings.PaintColorMode == TPaintColorMode.ePaintColorMode_MonoWithoutGray) {
			return;
		}
		if (symbol.IsDeviceSheetSymbol()) {
			TLocation location = symbol.GetState_Location();
			int x = symbol.GetState_XSize();
			int y = symbol.GetState_YSize();
			// The margin is twice the larger of 100000 and the line width. E.g. x 3000000, y
			// 2000000 and line width 50000 give margin 200000, so the image size is min(2600000,
			// 1600000) = 1600000, centred on the symbol.
			int margin = System.Math.Max(100000, SchematicConstants.SheetSymbolLineWidth[symbol.GetState_LineWidth()]) * 2;
			int imageSize = System.Math.Min(x - 2 * margin, y - 2 * margin);
			Drawing.Point point = new Drawing.Point(location.X + x / 2 - imageSize / 2, location.Y - y / 2 + imageSize / 2);
			Drawing.Image image;
			// Metafile output gets the vector image; other output gets the cached 500-pixel
			// bitmap.
			if (context.Settings.IsMetaFile) {
				image = GetRecycleMeta(context);
			} else {
				image = GetRecycleBmp(context);
			}
			DrawSheetImage(context, drawObject, image, point.X, point.Y, point.X + imageSize, point.Y - imageSize);
		}
	}

	protected void DrawMultiChannel(DrawObjectInfo drawObject, ISchSheetSymbol symbol, ISchPainterContext context) {
		if (symbol.GetState_IsSolid()) {
			DrawMultiChannelSolid(symbol, context);
		} else {
			DrawMultiChannelNotSolid(symbol, context);
		}
		DrawBitmaps(drawObject, symbol, context);
	}

	private void DrawSingleChannel(DrawObjectInfo drawObject, ISchSheetSymbol symbol, ISchPainterContext context) {
		TLocation location = symbol.GetState_Location();
		int x = symbol.GetState_XSize();
		int y = symbol.GetState_YSize();
		bool isDevice = symbol.IsDeviceSheetSymbol();
		if (symbol.GetState_IsSolid()) {
			BrushInfo brush = GetBrushInfo(context, symbol.GetState_AreaColor());
			PenInfo pen = GetPenInfo(context, symbol.GetState_Color(), SchematicConstants.SheetSymbolLineWidth[symbol.GetState_LineWidth()], DashStyleInfo.Solid);
			if (isDevice) {
				FillRoundedRectangle(context, brush, location.X, location.Y, location.X + x, location.Y - y, 500000, 500000);
				DrawRoundedRectangle(context, pen, location.X, location.Y, location.X + x, location.Y - y, 500000, 500000);
			} else {
				FillRectangle(context, brush, location.X, location.Y, location.X + x, location.Y - y);
				DrawRectangle(context, pen, location.X, location.Y, location.X + x, location.Y - y);
			}
		} else {
			PenInfo outlinePen = GetPenInfo(context, symbol.GetState_Color(), SchematicConstants.SheetSymbolLineWidth[symbol.GetState_LineWidth()], DashStyleInfo.Solid);
			if (isDevice) {
				DrawRoundedRectangle(context, outlinePen, location.X, location.Y, location.X + x, location.Y - y, 500000, 500000);
			} else {
				DrawRectangle(context, outlinePen, location.X, location.Y, location.X + x, location.Y - y);
			}
		}
		DrawBitmaps(drawObject, symbol, context);
	}

	/// <summary>
	/// Objects that are not sheet symbols are ignored.
	/// </summary>
	public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context) {
		if (!(graphicalObject.DrawObj is ISchSheetSymbol symbol)) {
			return;
		}
		if (symbol.IsMultichannel()) {
			DrawMultiChannel(graphicalObject, symbol, context);
		} else {
			DrawSingleChannel(graphicalObject, symbol, context);
		}
	}
}
