/*
 * Draws a probe marker as a thin shaft with a thick tip, leaning diagonally away from the probe
 * location, with a shadow drawn beneath it. Drawing is skipped when the object is not a probe,
 * when a metafile is being produced with probes turned off in preferences, or when there is no
 * owner document.
 */
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Melnotro.Edp.Interfaces;
using System.Drawing;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
	internal class ProbeDrawGraphObject : ParameterSetDrawGraphObject
	{
		public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
		{
			if (graphicalObject.DrawObj is not IProbe probe)
			{
				return;
			}
			if (context.Settings.IsMetaFile && !context.Preferences.Get_Metafile_Probes())
			{
				return;
			}
			if (context.DrawProperties.OwnerDocument == null)
			{
				return;
			}
			TRotationBy90 orientation = probe.GetState_Orientation();
			// Each step is 100000 per axis: eRotate0 leans (+,+), eRotate90 (-,+), eRotate180
			// (-,-) and eRotate270 (+,-).
			int stepX = ((orientation == TRotationBy90.eRotate270 || orientation == TRotationBy90.eRotate0) ? 100000 : (-100000));
			int stepY = ((orientation == TRotationBy90.eRotate90 || orientation == TRotationBy90.eRotate0) ? 100000 : (-100000));
			// Simulation probes use their own colour; other probes use the Probe colour when their
			// value text is empty and the Directive colour otherwise. The shadow colour is derived
			// before both pass through GetDrawingColorForObject.
			Color color = (probe.IsSimulationProbe() ? ColorManager.FromDelphiColor(probe.GetState_Color()) : (string.IsNullOrEmpty(probe.GetState_ValueDisplay().GetState_Text()) ? ColorManager.Probe : ColorManager.Directive));
			Color documentAreaColor = context.DrawProperties.DocumentAreaColor;
			Color shadowColor = ColorManager.ModifyColor(75, ColorManager.ColorSplit(color, ColorManager.ShadowBase, 0.2), documentAreaColor);
			color = DrawGraphObjectBase.GetDrawingColorForObject(graphicalObject, context, color);
			shadowColor = DrawGraphObjectBase.GetDrawingColorForObject(graphicalObject, context, shadowColor);
			Point point = probe.GetState_Location().ToPoint();
			PenInfo shadowPenInfo = GetPenInfo(context, shadowColor, 0, default(DashStyleInfo));
			PenInfo shadowTipPenInfo = GetPenInfo(context, shadowColor, 200000, default(DashStyleInfo));
			int shadowOffset = 100000;
			// The shadow goes first, shifted +100000 on X and -100000 on Y, so the probe is drawn
			// over it.
			DrawLine(context, shadowPenInfo, point.X, point.Y, point.X + stepX * 6 + shadowOffset, point.Y + stepY * 6 - shadowOffset);
			DrawLine(context, shadowTipPenInfo, point.X + stepX * 5 + shadowOffset, point.Y + stepY * 5 - shadowOffset, point.X + stepX * 10 + shadowOffset * 2, point.Y + stepY * 10 - shadowOffset * 2);
			PenInfo probePenInfo = GetPenInfo(context, color, 0, default(DashStyleInfo));
			PenInfo probeTipPenInfo = GetPenInfo(context, color, 200000, default(DashStyleInfo));
			// The shaft runs 6 steps and the 200000-wide tip runs from step 5 to 10, so they
			// overlap by one step. Example: eRotate0 at (0,0) gives a shaft to (600000,600000) and
			// a tip from (500000,500000) to (1000000,1000000).
			DrawLine(context, probePenInfo, point.X, point.Y, point.X + stepX * 6, point.Y + stepY * 6);
			DrawLine(context, probeTipPenInfo, point.X + stepX * 5, point.Y + stepY * 5, point.X + stepX * 10, point.Y + stepY * 10);
		}
	}
}
