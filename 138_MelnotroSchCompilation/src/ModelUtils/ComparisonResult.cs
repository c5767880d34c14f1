/*
 * Holds the outcome of comparing two compiled data sets: an overall Equal flag and, for objects,
 * pins and parts, the occurrence ids that were added, updated or removed.
 */
using Melnotro.Sch.SignalCreator.Model;
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.ModelUtils
{
	public class ComparisonResult
	{
		#region Properties 
		/// <summary>
		/// Starts true; CompiledDataComparator sets it false when any of its comparators reports a
		/// difference.
		/// </summary>
		public bool Equal { get; set; } = true;
		public List<Layer3Id> AddedObjectsOccurrencesIds { get; } = new List<Layer3Id>();
		public List<Layer3Id> UpdatedObjectsOccurrencesIds { get; } = new List<Layer3Id>();
		public List<Layer3Id> RemovedObjectsOccurrencesIds { get; } = new List<Layer3Id>();
		public List<Layer3Id> AddedPinsOccurrencesIds { get; } = new List<Layer3Id>();
		public List<Layer3Id> UpdatedPinsOccurrencesIds { get; } = new List<Layer3Id>();
		public List<Layer3Id> RemovedPinsOccurrencesIds { get; } = new List<Layer3Id>();
		public List<Layer3Id> AddedPartsOccurrencesIds { get; } = new List<Layer3Id>();
		public List<Layer3Id> UpdatedPartsOccurrencesIds { get; } = new List<Layer3Id>();
		public List<Layer3Id> RemovedPartsOccurrencesIds { get; } = new List<Layer3Id>();
		#endregion Properties 
	}
}
