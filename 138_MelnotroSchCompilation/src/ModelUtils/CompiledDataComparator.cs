/*
 * Compares two compiled data sets by running the object, pin and part comparators, which share one
 * result and one visitor, and combines their answers into Equal.
 */
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Interfaces;

namespace Melnotro.Sch.Compilation.ModelUtils
{
	public static class CompiledDataComparator
	{
		#region Methods 
		public static ComparisonResult Compare(CompiledData compiledData1, CompiledData compiledData2, ISchematicsCollection? schematics1, ISchematicsCollection? schematics2)
		{
			// With no earlier data, the new data only has its ids initialized, and the result
			// reports equal with empty lists.
			if (compiledData1 == null)
			{
				compiledData2.InitIds();
				return new ComparisonResult();
			}

			var comparisonResult = new ComparisonResult();
			// The null is cast to select the constructor overload that takes a
			// SchematicDataComparator.
			var compareVisitor = new CompareVisitor((SchematicDataComparator?)null);
			// Each comparator's answer is stored before the check, so all three always run and
			// fill their lists even after one finds a difference.
			var objectsEqual = ObjectsComparator.Compare(compiledData1.GetObjectsOccurrencesCollector(), compiledData2.GetObjectsOccurrencesCollector(), schematics1, schematics2, comparisonResult, compareVisitor);
			var pinsEqual = PinsComparator.Compare(compiledData1.GetPinIdToOccurrences(), compiledData2.GetPinIdToOccurrences(), schematics1, schematics2, comparisonResult, compareVisitor);
			var partsEqual = PartsComparator.Compare(compiledData1.GetPartIdToOccurrences(), compiledData2.GetPartIdToOccurrences(), schematics1, schematics2, comparisonResult, compareVisitor);

			if (!objectsEqual || !pinsEqual || !partsEqual)
			{
				comparisonResult.Equal = false;
			}

			return comparisonResult;
		}
		#endregion Methods 
	}
}
