/*
 * Checks placed parts against their vault data. During Visit, parts are collected into the
 * inherited vaultComponents map, keyed by vault GUID and then by item GUID. ProcessParts receives
 * one such component map together with the vault's items result. For each part it reports a
 * deleted component when the item is inactive. Otherwise it reports a missing revision, an
 * unapplicable revision state, or an out-of-date revision. Deleted-component violations with the
 * same designator and message are merged into one.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Validation.Violations.Components;
using RT_Workspace;
using Rt_EDMS;
using System.Collections.Generic;

namespace Melnotro.Sch.Validation.Checks.Components
{
	public class UnApplicableRevisionStateAndOutOfDateRevisionCheck : UnApplicableRevisionStateAndOutOfDateRevisionCheckBase<Part>
	{
		// A component's kinds, as the reuse blocks' check gives its own; deleted components too.
		public UnApplicableRevisionStateAndOutOfDateRevisionCheck() : base(TErrorKind.eError_UnApplicableRevisionState, TErrorKind.eError_OutOfDateRevision,
			[TErrorKind.eError_UnApplicableRevisionState, TErrorKind.eError_OutOfDateRevision, TErrorKind.eError_DeletedComponent])
		{
		}

		public override void Visit(Part part)
		{
			string vaultGUID = part.SchData.GetVaultGUID();
			string itemGUID = part.SchData.GetItemGUID();

			// A part is tracked only if it has an item GUID, a revision GUID and a vault GUID.
			// Missing any of the three means it is never looked up.
			if (string.IsNullOrEmpty(itemGUID))
			{
				return;
			}
			if (string.IsNullOrEmpty(part.SchData.GetRevisionGUID()))
			{
				return;
			}
			if (string.IsNullOrEmpty(vaultGUID))
			{
				return;
			}
			// Both levels are created on demand. Parts sharing an item GUID in the same vault end
			// up in one list.
			if (!this.vaultComponents.TryGetValue(vaultGUID, out Dictionary<string, List<Part>> dictionary))
			{
				dictionary = new Dictionary<string, List<Part>>();
				this.vaultComponents.Add(vaultGUID, dictionary);
			}
			if (!dictionary.TryGetValue(itemGUID, out List<Part> list))
			{
				list = new List<Part>();
				dictionary.Add(itemGUID, list);
			}
			list.Add(part);
		}

		protected override void ProcessParts(Dictionary<string, List<Part>> components, ComWrapperExt<IULB_ItemsResult> vaultItems,
			bool isLifecycleCheckAllowed)
		{
			// The newest revisions are computed once per call and reused for every part.
			Dictionary<string, double> newestRevisions = ExtractNewestRevisions(vaultItems.Value);
			foreach (List<Part> parts in components.Values)
			{
				foreach (Part part in parts)
				{
					using (var item = new ComWrapperExt<IULB_Item>(vaultItems.Value.GetItemByGUID(part.SchData.GetItemGUID()),
						vaultItems.Value))
					{
						// A null item is not treated as deleted. It falls through to the revision
						// lookup.
						if (!(item.Value is null) && !item.Value.GetIsActive())
						{
							AddDeletedComponent(part, RT_Workspace.Consts.cErrorKindStrings[TErrorKind.eErrorKind_DeletedComponent]);
							// Deleted components skip all revision checks.
							continue;
						}
					}

					using (var revision = new ComWrapperExt<IULB_ItemRevision>(
						vaultItems.Value.GetItemRevisionByGUID(part.SchData.GetRevisionGUID()), vaultItems.Value))
					{
						if (revision.Value is null)
						{
							// For a missing revision, out-of-date is always reported. Unapplicable
							// is reported only when lifecycle checks are allowed.
							if (isLifecycleCheckAllowed)
							{
								AddUnApplicableRevisionState(part, "Can't perform revision status validation: Revision not found.");
							}
							AddOutOfDateRevision(part, "Can't perform revision status validation: Revision not found.");
							continue;
						}
						else if (!revision.Value.GetIsApplicable())
						{
							// An unapplicable revision with lifecycle checks disallowed skips the
							// part entirely, so it also gets no out-of-date check.
							if (!isLifecycleCheckAllowed)
							{
								continue;
							}
							else
							{
								AddUnApplicableRevisionState(part, RT_Workspace.Consts.cErrorKindStrings[TErrorKind.eErrorKind_UnapplicableRevisionState]);
								continue;
							}
						}
						else if (IsOutOfDateRevision(newestRevisions, revision.Value))
						{
							// Only revisions that exist and are applicable are compared with the
							// newest revision.
							AddOutOfDateRevision(part, "Component revision is Out of Date.");
						}
					}
				}
			}
		}

		private void AddDeletedComponent(Part part, string message)
		{
			if (deletedComponentViolations == null)
			{
				deletedComponentViolations = new Dictionary<(string, string), DeletedComponent>();
			}
			// Parts with the same designator and message join the first violation's affected
			// objects. Suppression info therefore comes only from the first part.
			var key = (part.Designator, message);
			if (deletedComponentViolations.TryGetValue(key, out DeletedComponent deletedComponentViolation))
			{
				deletedComponentViolation.AddAffectedObject(part);
				return;
			}
			var violation = new DeletedComponent(TErrorKind.eErrorKind_DeletedComponent, part, message);
			AddViolation(violation, GetNoErcInfo(part));
			deletedComponentViolations.Add(key, violation);
		}

		/// <summary>
		/// Created on first use and kept for the lifetime of this check instance.
		/// </summary>
		private Dictionary<(string, string), DeletedComponent> deletedComponentViolations;
	}
}
