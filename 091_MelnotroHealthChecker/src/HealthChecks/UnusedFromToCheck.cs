/*
 * Reports from-to objects whose identifier is not among the names a rules context marks as used.
 * Get first builds a context from the from-to class queries. When that context does not report
 * everything used, Get collects from-to objects for its used class names, then returns a second
 * context over the direct from-to queries with those objects. Check looks up each from-to
 * identifier in that returned context and counts 1 when it is not used, handing the context's
 * board to the record.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using Melnotro.HealthChecker.Records;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.HealthChecker.HealthChecks
{
	public class UnusedFromToCheck : HealthCheckBase, IDynamicContextGetter
	{
		public override THealthCheckId HealthCheckId()
		{
			return THealthCheckId.eHealthCheckUnusedFromTos;
		}

		public override string GetAnalyticsName()
		{
			return "PCBBoard.Count.FromTo.Unused";
		}

		public override IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
		{
			if (!IsTypeForCheck(argPrimitive))
			{
				return null;
			}

			int violationsCount = GetViolationsCount(argPrimitive, argContext, null);
			// argContext must be the RulesContext from Get, because the board for the record comes
			// from it and not from the primitive.
			IPCB_Board board = (argContext as RulesContext).GetBoard();

			return violationsCount > 0
				? new HealthCheckFromToRecord(HealthCheckId(),
					violationsCount,
					argPrimitive as IPCB_FromTo,
					board as PCBInterfaces.IPCB_Board2)
				: null;
		}

		protected override bool IsTypeForCheck(IAgileObject argPrimitive)
		{
			return argPrimitive is IPCB_FromTo;
		}

		protected override int GetViolationsCount(IAgileObject argPrimitive, IHealthCheckCommonContext argContext, IHealthCheckUniqueContext argUniqueContext)
		{
			IPCB_FromTo currentFromTo = argPrimitive as IPCB_FromTo;

			return (argContext as RulesContext).IsUsedName(currentFromTo.GetState_Identifier()) ? 0 : 1;
		}

		IHealthCheckCommonContext IDynamicContextGetter.Get(PCBInterfaces.IPCB_Board2 argBoard)
		{
			if (argBoard is null)
			{
				throw new ArgumentNullException(nameof(argBoard));
			}

			List<string> queries = new List<string>()
			{
				"InFromToClass",
				"IsFromToClass",
			};
			RulesContext rulesContext = new RulesContext(argBoard, queries, "All From-Tos", null);

			// For detect unused From-To we check in comp from-to classes
			// If class is not used, then we need to check all from-to in the board
			bool isAllUsed = rulesContext.IsAllUsed();
			// Stays null when the class queries already report everything used, so the second
			// context receives no extra objects.
			ISet<string> unUsedObjects = null;
			if (!isAllUsed)
			{
				unUsedObjects = RuleUtils.GetClassObjects(
					argBoard,
					rulesContext.GetUsedNames(),
					TClassMemberKind.eClassMemberKind_FromTo);
			}

			List<string> queriesAll = new List<string>()
			{
				"InFromTo",
				"IsFromTo",
			};
			RulesContext rulesContextWithAll = new RulesContext(argBoard, queriesAll, "InAnyFromTo", unUsedObjects);
			// If either context reports all used, the returned context is marked all used, so a
			// result found through classes carries over.
			rulesContextWithAll.SetIsAllUsed(rulesContextWithAll.IsAllUsed() || isAllUsed);

			return rulesContextWithAll;
		}
	}
}
