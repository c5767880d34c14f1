/*
 * Finds components whose rotation equals 360 degrees within a small tolerance and offers a fix for
 * them. Get builds a CommonFixer for the board, whose action sends the component rotation
 * optimization command to the current view. Check hands that fixer to each record it creates.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using Melnotro.HealthChecker.Records;
using DXP;
using PCB;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_PCB;
using System;
using System.Text;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class Rotation360Check : HealthCheckPrimitiveBase, IDynamicContextGetter
	{
		public override THealthCheckId HealthCheckId()
		{
			return THealthCheckId.eHealthCheckComponentRotation360;
		}

		public override string GetAnalyticsName()
		{
			return "PCBBoard.Count.Components.360degreesRotation";
		}

		public override IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
		{
			if (!IsTypeForCheck(argPrimitive))
			{
				return null;
			}

			// This check needs no unique context, so null is passed. argContext is expected to be
			// the CommonFixer from Get; any other type gives the record null.
			int violationsCount = GetViolationsCount(argPrimitive, argContext, null);
			if (violationsCount <= 0)
			{
				return null;
			}

			return new HealthCheckRotation360Record(
				HealthCheckId(),
				violationsCount,
				argPrimitive as IPCB_Component,
				argContext as CommonFixer);
		}

		protected override bool IsTypeForCheck(IAgileObject argPrimitive)
		{
			return argPrimitive is IPCB_Component;
		}

		protected override int GetViolationsCount(
			IAgileObject argPrimitive,
			IHealthCheckCommonContext argContext,
			IHealthCheckUniqueContext argUniqueContext)
		{
			const double Epsilon = 0.001;
			const double Rotation360 = 360.0;

			// Example: a rotation of 359.9995 differs from 360 by 0.0005, which is below the 0.001
			// tolerance, so it counts 1; a rotation of 0 or 359.99 counts 0.
			return Math.Abs((argPrimitive as IPCB_Component).GetState_Rotation() - Rotation360) < Epsilon ? 1 : 0;
		}

		IHealthCheckCommonContext IDynamicContextGetter.Get(IPCB_Board2 argBoard)
		{
			if (argBoard is null)
			{
				throw new ArgumentNullException(nameof(argBoard));
			}

			return new CommonFixer(() =>
			{
				IServerDocumentView activeView = DXP.GlobalVars.Client.GetCurrentView();
				(DXP.GlobalVars.Client as RT_ClientServerInterface.IProcessLauncher)?.SendMessage(
					new StringBuilder(@"PCB:OptimizeComponentRotation"),
					new StringBuilder(""),
					0,
					activeView);
			});
		}
	}
}
