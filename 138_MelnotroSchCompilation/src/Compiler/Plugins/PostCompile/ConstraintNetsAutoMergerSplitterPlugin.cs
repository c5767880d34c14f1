/*
 * Compares each constrained net between the flattened document of the original project container
 * and that of the input project. Where a net's connectivity has changed, its constraints move onto
 * the global signals that now hold its objects. For each entry of the flattened-name map, the
 * base-class connectivity hash is compared, and equal hashes need no work. Otherwise the original
 * net's objects are matched to the current compilation's collected occurrences and counted per
 * global signal, and the qualifying signals are picked.
 * MergeOrSplitConstraintNetBasedOnFoundSignals then copies the constraints into those signals'
 * nets in both the container's data and the input's data, and it removes the source net when the
 * net was merged away.
 */
namespace Melnotro.Sch.Compilation.Compiler.Plugins.PostCompile
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Base.ObjectPooling;
	using Base.Utils;
	using Compilation.Adapters;
	using Compilation.AdaptersUtils;
	using Compilation.Model;
	using Core.Constraints;
	using Core.Constraints.Interfaces;
	using Core.Design;
	using Melnotro.Sch.Interfaces.Compilation.DDM;
	using Layer2Base.Design.Interfaces;
	using SignalCreator.Model;


	public class ConstraintNetsAutoMergerSplitterPlugin : ConstraintNetsAutoModifierPlugin
	{
		public override string Name => "ConstraintNetsAutoMergerSplitter";

		public override void Execute(PostCompilerPluginsInput input)
		{
			Compilation.Adapters.ProjectAdapter projectAdapter = input.ProjectAdapter;
			ProjectContainer originalProjectContainer = input.ProjectContainer;

			// Both flattened documents are needed for the comparison, so if either one is not an
			// IDDMDocument the plugin does nothing.
			if (projectAdapter.GetDocumentFlattened() is not IDDMDocument documentFlattened ||
				originalProjectContainer.ProjectAdapter.GetDocumentFlattened() is not IDDMDocument originalDocumentFlattened)
			{
				return;
			}

			ConstraintsData copiedConstraintsData = input.ConstraintsData;
			if (copiedConstraintsData.FlattenedNetName2ConstraintNetId.Count == 0)
			{
				return;
			}

			var compiledData = projectAdapter.CompiledData;
			// The map is copied into a new case-insensitive dictionary before the loop, so nets
			// that MergeOrSplitConstraintNetBasedOnFoundSignals adds or removes during the loop do
			// not change the sequence being enumerated. Keys that differ only by letter case make
			// ToDictionary throw.
			foreach (KeyValuePair<string, Guid> entry in copiedConstraintsData.FlattenedNetName2ConstraintNetId.ToDictionary(
				entry => entry.Key,
				entry => entry.Value,
				StringComparer.OrdinalIgnoreCase))
			{
				string flatNetName = entry.Key;

				if (copiedConstraintsData.TryGetConstraintNetById(entry.Value, out IConstraintNet constraintNet))
				{
					// Only the first net with this name is used. A name absent from the original
					// flattened document has no earlier connectivity to compare, so it is skipped.
					var originalNets = originalDocumentFlattened.GetNetsByNetName(flatNetName);
					if (originalNets.FirstOrDefault() is not NetAdapter originalDocumentFlattenedNet)
					{
						continue;
					}

					var currentNets = documentFlattened.GetNetsByNetName(flatNetName);
					// If the net still exists and its hash of objects, pins and connections
					// matches the original, the constraint net is left as it is. A net missing
					// from the current document fails this test and goes on to be redistributed.
					if (currentNets.FirstOrDefault() is NetAdapter documentFlattenedRenetsedNet &&
						GetHashCodeForNetsComparison(originalDocumentFlattenedNet.Signal) ==
						GetHashCodeForNetsComparison(documentFlattenedRenetsedNet.Signal))
					{
						continue;
					}

					// Keyed case-insensitively by global signal full name, this counts how many of
					// the original net's objects now belong to each signal. It stays null when no
					// object resolves to a global signal, and then the constraint net is not
					// touched.
					Dictionary<string, (GlobalSignalInfo SignalFoundGlobally, int CountOfFoundObjects)>? signals = null;

					foreach (BaseObjectInfo constraintNetObject in originalDocumentFlattenedNet.Signal.Content)
					{
						// Objects with no collected match, or whose match is not an ObjectInfo
						// with a global signal, add nothing to the counts.
						ObjectInfo? signalObject = compiledData.GetCollectedOccurrenceThatMatches(constraintNetObject) as ObjectInfo;
						var signal = signalObject?.GlobalSignal;
						string? signalFullName = signal?.FullNameInfo.FullName;
						if (signalFullName is not null)
						{
							signals ??= new Dictionary<string, (GlobalSignalInfo, int)>(StringComparer.OrdinalIgnoreCase);
							if (!signals.TryGetValue(signalFullName, out (GlobalSignalInfo, int) signalFound))
							{
								signals.Add(signalFullName, (signal!, 1));
							}
							else
							{
								// The tuple is a value copy, so the incremented count has to be
								// written back into the dictionary.
								signals[signalFullName] = (signalFound.Item1, signalFound.Item2 + 1);
							}
						}
					}

					if (signals is not null)
					{
						List<string> signalsContainingConstraintNetObjectsFullNames;
						// With only one candidate signal, the net is taken as moved entirely to
						// it, and no threshold is applied.
						if (signals.Count == 1)
						{
							signalsContainingConstraintNetObjectsFullNames = signals.Keys.ToList();
						}
						else
						{
							signalsContainingConstraintNetObjectsFullNames = new List<string>();
							foreach (KeyValuePair<string, (GlobalSignalInfo SignalFoundGlobally, int CountOfFoundObjects)> signalInfo in signals)
							{
								// Because && binds tighter than ||, a signal qualifies if it
								// carries the net's own name, or if it holds more than one of the
								// net's objects and more than half its own content. Example: with
								// ContentCount 5 it needs 3 objects (3 > 5/2 = 2). With
								// ContentCount 2 it needs 2 objects, because of the > 1 rule.
								if (signalInfo.Key.EqualsIgnoreCase(flatNetName) ||
									signalInfo.Value.CountOfFoundObjects > 1 &&
									signalInfo.Value.CountOfFoundObjects > signalInfo.Value.SignalFoundGlobally.ContentCount / 2)
								{
									signalsContainingConstraintNetObjectsFullNames.Add(signalInfo.Key);
								}
							}
						}

						// An empty list reaches this call when no signal passes. In that case
						// decision is false and the net is kept.
						MergeOrSplitConstraintNetBasedOnFoundSignals(
							constraintNet,
							flatNetName,
							signalsContainingConstraintNetObjectsFullNames,
							originalProjectContainer,
							copiedConstraintsData);
					}
				}
			}
		}

		/// <summary>
		/// Copies the constraints to each target signal's constraint net, in both the original and
		/// copied data, creating the net if needed. The source net stays only if one of the targets
		/// is itself, or if there are no targets.
		/// </summary>
		private static void MergeOrSplitConstraintNetBasedOnFoundSignals(
			IConstraintNet constraintNet,
			string flattenedNetName,
			IReadOnlyList<string> signalsContainingConstraintNetObjectsFullNames,
			ProjectContainer projectContainer,
			ConstraintsData constraintsData)
		{
			// decision means the source net is removed at the end. It starts true for a non-empty
			// list and is cleared when any target name already maps to the source net itself.
			bool decision = signalsContainingConstraintNetObjectsFullNames.Count > 0;
			foreach (string signalFullName in signalsContainingConstraintNetObjectsFullNames)
			{
				Guid constraintNetId;
				// An existing constraint net mapped to the target signal's name is reused.
				// Otherwise a net with a fresh id is registered under that name.
				if(constraintsData.TryGetConstraintNetByFlattenedNetName(signalFullName, out IConstraintNet anotherConstraintNet))
				{
					constraintNetId = anotherConstraintNet.ObjectId;

					// The source net is its own target here: nothing is copied into it, and it
					// will not be removed.
					if (constraintNetId == constraintNet.ObjectId)
					{
						decision = false;
						continue;
					}
				}
				else
				{
					constraintNetId = Guid.NewGuid();
					
					// Constraint Net for merged signal should be created
					projectContainer.ConstraintsData.AddConstraintNetIfDoesNotExist(constraintNetId, signalFullName);
					// The new net is added to both data sets, so the two copy calls below can find
					// the destination id in each.
					constraintsData.AddConstraintNetIfDoesNotExist(constraintNetId, signalFullName);
				}
				
				string constraintNetScope = RuleScopesNamesUtils.ForNet(signalFullName);
				CopyConstraintsFromOneConstraintNetToAnother(constraintNet, constraintNetId, constraintNetScope, projectContainer.ConstraintsData);
				// CopyConstraintsFromOneConstraintNetToAnother returns without change for any data
				// set that lacks the destination id.
				CopyConstraintsFromOneConstraintNetToAnother(constraintNet, constraintNetId, constraintNetScope, constraintsData);
			}

			// Example: targets A and B, neither of them mapped to the source net. Constraints are
			// copied to both, the source is removed, and "merged into "A", "B"" is logged. If A
			// maps to the source net, only B receives copies, the source stays, and with two
			// targets the split message is logged.
			if (decision)
			{
				projectContainer.ConstraintsData.RemoveConstraintNet(constraintNet.ObjectId);
				constraintsData.RemoveConstraintNet(constraintNet.ObjectId);
				Logger.Info("Constraint Net \"{0}\" was automatically merged into {1}.", flattenedNetName, GetProperlyFormattedStringFromSignalsFullNamesList(signalsContainingConstraintNetObjectsFullNames));
			}
			else if(signalsContainingConstraintNetObjectsFullNames.Count > 1)
			{
				Logger.Info("Constraint Net \"{0}\" was automatically split into {1}.", flattenedNetName, GetProperlyFormattedStringFromSignalsFullNamesList(signalsContainingConstraintNetObjectsFullNames));
			}
		}

		/// <summary>
		/// Adds to the destination net a copy of each source constraint whose Kind the destination
		/// does not yet have, so constraints already there keep their values. Each copy gets a new
		/// Guid and the destination net's scope, and takes its name, description, comment and
		/// attributes from the source.
		/// </summary>
		private static void CopyConstraintsFromOneConstraintNetToAnother(
			IConstraintNet srcConstraintNet,
			Guid dstConstraintNetId,
			string dstConstraintNetScope,
			ConstraintsData constraintsData)
		{
			// If the destination net is not present in this ConstraintsData, nothing is copied.
			if (!constraintsData.TryGetConstraintNetById(dstConstraintNetId, out IConstraintNet dstConstraintNet))
			{
				return;
			}
			
			foreach(IConstraint constraint in srcConstraintNet.Constraints)
			{
				if(!dstConstraintNet.Constraints.Any(
					cstr => cstr.Kind == constraint.Kind))
				{
					constraintsData.AddOrUpdateConstraint(
						dstConstraintNetId,
						Guid.NewGuid(),
						constraint.Kind,
						constraint.Name,
						constraint.Description,
						dstConstraintNetScope,
						"All",
						constraint.Comment,
						constraint.Attributes);
				}
			}
		}

		/// <summary>
		/// Orders the names with AlphaNumericComparatorFast and quotes each, giving for example
		/// "A", "B" for the log messages.
		/// </summary>
		private static string GetProperlyFormattedStringFromSignalsFullNamesList(IReadOnlyList<string> signalsFullNames)
		{
			return string.Join(
				", ",
				signalsFullNames
					.OrderBy(signalFullName => signalFullName, AlphaNumericComparatorFast.Instance)
					.Select(signalFullName => "\"" + signalFullName + "\""));
		}
	}
}
