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
		/// <summary>
		/// Draws a probe as a short thin line plus a thick tip, pointing diagonally into the
		/// quadrant chosen by the orientation, over an offset shadow copy.
		/// </summary>
		public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context)
		{
			if (graphicalObject.DrawObj is not IProbe probe)
			{
				return;
			}
			// Probes are left out of metafile output unless the preference enables them, and
			// nothing is drawn without an owner document.
			if (context.Settings.IsMetaFile && !context.Preferences.Get_Metafile_Probes())
			{
				return;
			}
			if (context.DrawProperties.OwnerDocument == null)
			{
				return;
			}
			TRotationBy90 state_Orientation = probe.GetState_Orientation();
			// The two unit steps of 100000 set the diagonal direction: 0 degrees points to +x +y,
			// 90 to −x +y, 180 to −x −y, and 270 to +x −y.
			int num = ((state_Orientation == TRotationBy90.eRotate270 || state_Orientation == TRotationBy90.eRotate0) ? 100000 : (-100000));
			int num2 = ((state_Orientation == TRotationBy90.eRotate90 || state_Orientation == TRotationBy90.eRotate0) ? 100000 : (-100000));
			// Simulation probes use their own colour; others use the probe colour when the value
			// text is empty and the directive colour otherwise.
			Color color = (probe.IsSimulationProbe() ? ColorManager.FromDelphiColor(probe.GetState_Color()) : (string.IsNullOrEmpty(probe.GetState_ValueDisplay().GetState_Text()) ? ColorManager.Probe : ColorManager.Directive));
			Color documentAreaColor = context.DrawProperties.DocumentAreaColor;
			Color color2 = ColorManager.ModifyColor(75, ColorManager.ColorSplit(color, ColorManager.ShadowBase, 0.2), documentAreaColor);
			color = DrawGraphObjectBase.GetDrawingColorForObject(graphicalObject, context, color);
			color2 = DrawGraphObjectBase.GetDrawingColorForObject(graphicalObject, context, color2);
			Point point = probe.GetState_Location().ToPoint();
			PenInfo penInfo = GetPenInfo(context, color2, 0, default(DashStyleInfo));
			PenInfo penInfo2 = GetPenInfo(context, color2, 200000, default(DashStyleInfo));
			// The shadow is offset by 100000 at the start and 200000 at the far end, then drawn
			// first so the main probe covers it.
			int num3 = 100000;
			DrawLine(context, penInfo, point.X, point.Y, point.X + num * 6 + num3, point.Y + num2 * 6 - num3);
			DrawLine(context, penInfo2, point.X + num * 5 + num3, point.Y + num2 * 5 - num3, point.X + num * 10 + num3 * 2, point.Y + num2 * 10 - num3 * 2);
			PenInfo penInfo3 = GetPenInfo(context, color, 0, default(DashStyleInfo));
			PenInfo penInfo4 = GetPenInfo(context, color, 200000, default(DashStyleInfo));
			DrawLine(context, penInfo3, point.X, point.Y, point.X + num * 6, point.Y + num2 * 6);
			DrawLine(context, penInfo4, point.X + num * 5, point.Y + num2 * 5, point.X + num * 10, point.Y + num2 * 10);
		}
	}
}
