/*
 * Routes schematic objects to two helper checks, one for bus range syntax and one for bus naming.
 * Visit(CompiledData) first passes the compiled data and the project's schematics to the helpers,
 * because the naming helper reads both when it checks a link. Cross-sheet connectors, ports, power
 * objects and unmasked sheet entries get only the range syntax check. Connection links get the
 * syntax check first and the naming check after it.
 */
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Validation.CheckEngine;


namespace Melnotro.Sch.Validation.Checks.Buses
{
	/// <summary>
	/// This check covers bus expression and name syntax, more exactly all the checks that referenced by <see cref="BusRangeSyntaxCheck"/> and <see cref="BusNamingCheck"/>.
	/// </summary>
	public class BusFieldsCheck : SchematicViolationCheck
	{
		private readonly BusRangeSyntaxCheck busRangeSyntaxCheck;
		private readonly BusNamingCheck busNamingCheck;

		public override void Visit(CompiledData compiledData)
		{
			busNamingCheck.CompiledData = compiledData;
			busRangeSyntaxCheck.Schematics = compiledData.Project.Schematics;
			busNamingCheck.Schematics = compiledData.Project.Schematics;
		}

		public override void Visit(CrossSheetConnector crossSheet)
		{
			Check(crossSheet);
		}

		public override void Visit(Port port)
		{
			Check(port);
		}

		public override void Visit(PowerObject powerObject)
		{
			Check(powerObject);
		}

		public override void Visit(SheetSymbol sheetSymbol)
		{
			foreach (SheetEntry sheetEntry in sheetSymbol.GetSheetEntries())
			{
				// Masked sheet entries are skipped, so they never get a syntax check.
				if (!Schematic.IsMasked(sheetEntry))
				{
					Check(sheetEntry);
				}
			}
		}

		private void Check<T>(T floatableObject) where T : CoreObject, IConnectionItem, IFloatableObject
		{
			// Only floating objects are passed on to the syntax check. Objects that are not
			// floating produce nothing here.
			if (floatableObject.IsFloating())
			{
				busRangeSyntaxCheck.CheckNetItem(floatableObject, Suppression);
			}
		}

		public override void Visit(ConnectionLink connectionLink)
		{
			// Naming consistency is checked only when the range syntax check returns true. A link
			// whose syntax check returns false gets no width, ordering or generic-mix violations.
			if (busRangeSyntaxCheck.Check(connectionLink, Suppression))
			{
				busNamingCheck.Check(connectionLink, Suppression);
			}
		}
	}
}
