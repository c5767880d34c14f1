/*
 * Moves constraint nets whose flattened net name no longer exists in the current flattened
 * document onto the current net that has the same connectivity hash. For each mapped name missing
 * from the current document, the original net with that name is hashed and looked up in a
 * hash-to-name table of all current nets, which is built lazily on first need. A match is renamed
 * in the project container's constraints data and logged, and it is applied to the input's
 * constraints data only after the loop, because the loop enumerates that data's map.
 */
namespace Melnotro.Sch.Compilation.Compiler.Plugins.PostCompile
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Compilation.Adapters;
	using Compilation.AdaptersUtils;
	using Core.Design;
	using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Compilation.DDM;


	public class ConstraintNetsAutoRenamerPlugin : ConstraintNetsAutoModifierPlugin
	{
		public override string Name => "ConstraintNetsAutoRenamer";

		public override void Execute(PostCompilerPluginsInput input)
		{
			Compilation.Adapters.ProjectAdapter projectAdapter = input.ProjectAdapter;
			ProjectContainer originalProjectContainer =  input.ProjectContainer;

			if (projectAdapter.GetDocumentFlattened() is not IDDMDocument documentFlattened ||
				originalProjectContainer.ProjectAdapter.GetDocumentFlattened() is not IDDMDocument originalDocumentFlattened)
			{
				return;
			}

			var originalConstraintsData = input.ConstraintsData;

			IReadOnlyDictionary<int, string>? renamedNets = null;
			List<(string PreviousName, string ActualName, Guid ConstraintNetId)>? renamingsToApplyAfterEnumerationFinish = null;
			// Updates to originalConstraintsData are collected in
			// renamingsToApplyAfterEnumerationFinish and applied after this loop, which enumerates
			// that object's map.
			foreach (var entry in originalConstraintsData.FlattenedNetName2ConstraintNetId)
			{
				var netName = entry.Key;
				// A name still present in the current document needs no rename.
				if (!documentFlattened.GetNetsByNetName(netName)
						.Any())
				{
					if (originalDocumentFlattened.GetNetsByNetName(netName).FirstOrDefault() is NetAdapter originalNet)
					{
						int hashcode = GetHashCodeForNetsComparison(originalNet.Signal);

						// The table is built at most once, and only when some name has
						// disappeared.
						renamedNets ??= CollectHashCode2FlattenedNetName(documentFlattened);

						if (renamedNets.TryGetValue(hashcode, out string newName))
						{
							Guid constraintNetId = entry.Value;
							// The container's data is updated first. Only a successful update
							// there is queued for the input's data and logged.
							if (originalProjectContainer.ConstraintsData.TryUpdateFlattenedNetName2ConstraintNetId(netName, newName, constraintNetId))
							{
								renamingsToApplyAfterEnumerationFinish ??= new List<(string PreviousName, string ActualName, Guid ConstraintNetId)>();
								renamingsToApplyAfterEnumerationFinish.Add((netName, newName, constraintNetId));
								Logger.Info("Constraint Net \"{0}\" was automatically renamed to \"{1}\".", netName, newName);
							}
						}
					}
				}
			}

			if (renamingsToApplyAfterEnumerationFinish is not null)
			{
				foreach ((string PreviousName, string ActualName, Guid ConstraintNetId) renaming in renamingsToApplyAfterEnumerationFinish)
				{
					originalConstraintsData.TryUpdateFlattenedNetName2ConstraintNetId(renaming.PreviousName, renaming.ActualName, renaming.ConstraintNetId);
				}
			}
		}

		/// <summary>
		/// Example: if two current nets hash alike, TryAdd keeps the name of the first one
		/// enumerated and ignores the second, so a disappeared net matching that hash is renamed to
		/// the first.
		/// </summary>
		private static IReadOnlyDictionary<int, string> CollectHashCode2FlattenedNetName(IDDMDocument documentFlattened)
		{
			Dictionary<int, string> hashcode2FlattenedNetName = new();
			foreach (NetAdapter net in documentFlattened.DM_NetCount().GetObjectAdapters<NetAdapter>(documentFlattened.DM_Nets))
			{
				int hashcode = GetHashCodeForNetsComparison(net.Signal);
				hashcode2FlattenedNetName.TryAdd(hashcode, net.DM_FullNetName());
			}

			return hashcode2FlattenedNetName;
		}
	}
}
