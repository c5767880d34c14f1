/*
 * Flags polygons that are shelved or whose copper pour is marked invalid, with one violation per
 * polygon, and offers a fix. Get returns a CommonFixer for the board whose action first sends the
 * shelve polygons command and then a repour of all polygons. Each command goes to the view that is
 * current at that moment. Check attaches that fixer to every record it creates.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using Melnotro.HealthChecker.Records;
using DXP;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_PCB;
using System;
using System.Text;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class ShelvedPolygonCheck : HealthCheckPrimitiveBase, IDynamicContextGetter
	{
		public override THealthCheckId HealthCheckId()
		{
			return THealthCheckId.eHealthCheckShelvedPolygon;
		}

		public override string GetAnalyticsName()
		{
			return "PCBBoard.Count.ShelvedModifiedPolygons";
		}

		protected override bool IsTypeForCheck(IAgileObject argPrimitive)
		{
			return argPrimitive is IPCB_Polygon2;
		}

		public override IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
		{
			if (!IsTypeForCheck(argPrimitive))
			{
				return null;
			}

			int violationsCount = GetViolationsCount(argPrimitive, argContext, null);
			if (violationsCount <= 0)
			{
				return null;
			}

			return new HealthCheckShelvedPolygonRecord(
				HealthCheckId(),
				violationsCount,
				argPrimitive as IPCB_Polygon2,
				argContext as CommonFixer);
		}

		protected override int GetViolationsCount(IAgileObject argPrimitive, IHealthCheckCommonContext argContext, IHealthCheckUniqueContext argUniqueContext)
		{
			IPCB_Polygon2 poly = (argPrimitive as IPCB_Polygon2);
			// Returns 1 when either flag is set; only a polygon that is neither shelved nor
			// invalid returns 0.
			if (!poly.GetState_Shelved() && !poly.GetState_CopperPourInvalid())
			{
				return 0;
			}
			return 1;
		}

		IHealthCheckCommonContext IDynamicContextGetter.Get(IPCB_Board2 argBoard)
		{
			if (argBoard is null)
			{
				throw new ArgumentNullException(nameof(argBoard));
			}

			return new CommonFixer(() =>
			{
				IServerDocumentView activeView = GlobalVars.Client.GetCurrentView();
				(GlobalVars.Client as RT_ClientServerInterface.IProcessLauncher)?.SendMessage(
					new StringBuilder(@"PCB:ShelvePolygons"),
					new StringBuilder(""),
					0,
					activeView);

				// The current view is read again after the first command instead of reusing the
				// earlier one, so the repour goes to whichever view is active at that point.
				IServerDocumentView activeView2 = GlobalVars.Client.GetCurrentView();
				(GlobalVars.Client as RT_ClientServerInterface.IProcessLauncher)?.SendMessage(
					new StringBuilder(@"PCB:ChangeObject"),
					new StringBuilder(@"Action=RepourAllPolygons"),
					0,
					activeView2);
			});
		}
	}
}
