/*
 * Paints a reuse sheet symbol. A multichannel symbol goes to the parent class's multichannel
 * drawing, and a single-channel one becomes a filled, outlined box with a sign bitmap centred on
 * it.
 */
using System.Drawing;
using SCHInterfaces;
using rt_basic;
using Melnotro.GeometryMaker;
using Rt_Schematic;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
	public class ReuseSheetSymbolDrawGraphObject : SheetSymbolDrawGraphObject
	{
		
		/// <summary>
		/// The bitmap's pixel size is scaled by 100000 and centred on the box. E.g. location (0,0),
		/// xSize 2,000,000, ySize 1,000,000 and a 4x4 bitmap give a start of (800,000, -300,000)
		/// and an end of (1,200,000, -700,000).
		/// </summary>
		protected override void DrawBitmaps(DrawObjectInfo drawObject, ISchSheetSymbol symbol, ISchPainterContext context)
		{
			Bitmap bitmap = Properties.Resources.RBSign;
			TLocation location = symbol.GetState_Location();
			int xSize = symbol.GetState_XSize();
			int ySize = symbol.GetState_YSize();
			Point point = new Point(location.X + xSize / 2 - bitmap.Width * 100000 / 2, location.Y - ySize / 2 + bitmap.Height * 100000 / 2);
			base.DrawSheetImage(context, drawObject, bitmap, point.X, point.Y, point.X + bitmap.Width * 100000, point.Y - bitmap.Height * 100000);
		}
		
		public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
		{
			ISchReuseSheetSymbol schReuseSheetSymbol = graphicalObject.DrawObj as ISchReuseSheetSymbol;
			// An object that is not an ISchReuseSheetSymbol is skipped and nothing is drawn.
			if (schReuseSheetSymbol == null)
			{
				return;
			}
			if (schReuseSheetSymbol.IsMultichannel())
			{
				base.DrawMultiChannel(graphicalObject, schReuseSheetSymbol, context);
				return;
			}
			this.DrawSingleChannel(graphicalObject, schReuseSheetSymbol, context);
		}
		
		private void DrawSingleChannel(DrawObjectInfo graphicalObject, ISchSheetSymbol symbol, ISchPainterContext context)
		{
			TLocation location = symbol.GetState_Location();
			int xSize = symbol.GetState_XSize();
			int ySize = symbol.GetState_YSize();

            // The fill, the outline and then the bitmap are painted in that order, so each later
            // layer lies over the earlier ones.
            base.FillRectangle(context, DrawGraphObjectBase.GetBrushInfo(context, symbol.GetState_AreaColor()), 
                location.X, location.Y, location.X + xSize, location.Y - ySize);
            base.DrawRectangle(context, base.GetPenInfo(context, symbol.GetState_Color(), 
                SchematicConstants.SheetSymbolLineWidth[symbol.GetState_LineWidth()], 
                DashStyleInfo.Solid), location.X, location.Y, 
                location.X + xSize, location.Y - ySize);

			this.DrawBitmaps(graphicalObject, symbol, context);
		}

	}
}
