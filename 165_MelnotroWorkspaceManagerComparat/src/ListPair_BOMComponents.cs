/*
 * Narrows two lists of BOM components to those that take part in a BOM comparison, pairs them and
 * reports how the pairs differ. The constructor filters both lists and sorts them by UniqueId. Run
 * then calls PreProcess, a perfect-match pass and a partial-match pass; each pass looks up the
 * target component for every unused reference component, first by UniqueId and then by physical
 * designator. Pairs are scored 100 or 50, and only pairs scoring under 100 go through the
 * parameter and property difference report. Components and their parameters share the Used flag:
 * the passes set it, and ObjectsPerfectMatch and the report clear it on members before each
 * comparison.
 */
using RT_Hide;
using RT_Process;
using RT_Workspace;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Melnotro.WorkspaceManager.Comparators
{
	internal class ListPair_BOMComponents : DocumentListPair
	{
		/// <summary>
		/// Queried for the GetState_AddUpdateUserParams and GetState_UpdateParams switches, which
		/// decide whether parameters are compared and whether unmatched objects are reported.
		/// </summary>
		private readonly RT_BOMItemInterfaces.IBOMTypeManager bomManager;
		/// <summary>
		/// Records which components passed the filter in the constructor, keyed by the component
		/// object.
		/// </summary>
		private BOMCompareFlagManager    bomCompareFlagManager;

		public ListPair_BOMComponents(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
		    : base(aDocumentComparator, aTargetList, aReferenceList)
		{
			bomCompareFlagManager = new BOMCompareFlagManager();

			// Keep only the components that should be checked in both lists,
			// then sort both reduced lists by UniqueId
			DMObjectList reducedTargetList = new DMObjectList(TargetDocument);
			DMObjectList reducedReferenceList = new DMObjectList(ReferenceDocument);
			// Each element is cast to Part, so both lists must hold only parts or the cast throws.
			foreach (DMObject targetObject in aTargetList)
			{
				if (ShouldSynchronizeComponent((Part)targetObject))
				{
					bomCompareFlagManager.SetIsBOMCompare(targetObject, true);
					reducedTargetList.Add(targetObject);
				}
				else
				{
					targetObject.Used = true; // So we don't find this as an unmatched object
				}
			}
			foreach (DMObject referenceObject in aReferenceList)
			{
				if (ShouldSynchronizeComponent((Part)referenceObject))
				{
					bomCompareFlagManager.SetIsBOMCompare(referenceObject, true);
					reducedReferenceList.Add(referenceObject);
				}
				else
				{
					referenceObject.Used = true; // So we don't find this as an unmatched object
				}
			}
			// Sort the lists by UniqueId
			ComponentByUniqueIdComparer uniqueIdComparer = new ComponentByUniqueIdComparer();
			// Both lists are put in the same alphanumeric UniqueId order, so the index-based
			// passes below walk the reference list in that order.
			reducedTargetList.Sort(uniqueIdComparer);
			reducedReferenceList.Sort(uniqueIdComparer);
			// Now set our aTargetList and aReferenceList to the reduced versions
			base.targetList = reducedTargetList;
			base.referenceList = reducedReferenceList;
			bomManager = null;
		}

		/// <summary>
		/// Left empty because Report_DifferencesInMatchedPairs is overridden below and calls the
		/// parameter report directly for each pair.
		/// </summary>
		protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
		{
			// Differences on matched components are reported through the parameter comparison
		}

		/// <summary>
		/// Only the graphical, no-BOM net tie and no-BOM standard kinds are excluded; every other
		/// kind takes part.
		/// </summary>
		protected override bool ShouldSynchronizeComponent(Part aComponent)
		{
			switch (aComponent.ComponentKind)
			{
				case TComponentKind.eComponentKind_Graphical:
				case TComponentKind.eComponentKind_NetTie_NoBOM:
				case TComponentKind.eComponentKind_Standard_NoBOM:
					return false;
				default:
					break;
			}
			return true;
		}

		/// <summary>
		/// Members must be Parameter objects or the casts throw; two parameters match when their
		/// LongDescriptorString_Upper_ValueId values are equal under ==.
		/// </summary>
		protected override bool MembersMatch(DMObject aMember1, DMObject aMember2)
		{
			Parameter parameter1 = (Parameter)aMember1;
			Parameter parameter2 = (Parameter)aMember2;
			return parameter1.LongDescriptorString_Upper_ValueId == parameter2.LongDescriptorString_Upper_ValueId;
		}

		protected override void Find_PerfectMatches()
		{
			// If either list is empty there is nothing to pair, so no progress bar is started.
			if (TargetList.Count == 0 || ReferenceList.Count == 0)
			{
				return;
			}
			DXP.Utils.PercentInit("Finding perfect matches...", ReferenceList.Count);
			for (int referenceObjectCounter = 0, referenceObjectListCount = ReferenceList.Count;
				referenceObjectCounter < referenceObjectListCount;
				referenceObjectCounter++)
			{
				Component referenceObject = (Component)ReferenceList[referenceObjectCounter];
				Component targetObject = null;
				
				if (!referenceObject.Used)
				{
					// The UniqueId lookup comes first; if the component has no UniqueId or no
					// target is found, the same lookup is retried with the physical designator.
					// For example, a reference R5 without a UniqueId is looked up in the target
					// document under R5.
					if (referenceObject.HasUniqueId)
					{
						targetObject = base.TargetDocument.FastFindComponentById(referenceObject.UniqueId);
					}
					if (targetObject == null)
					{
						targetObject = base.TargetDocument.FastFindComponentById(referenceObject.PhysicalDesignator);
					}
					// A target already consumed by an earlier pair is skipped, so each target
					// joins at most one pair; a perfect pair is stored with score 100.
					if (targetObject != null && !targetObject.Used && ObjectsPerfectMatch(targetObject, referenceObject))
					{
						LogFile.WriteLine("Add Perfect Pair - Ref:" + referenceObject.LongDescriptorString + " Tar:" + targetObject.LongDescriptorString);
						int referenceMember_Count = referenceObject.Members.Count;
						for (int iMember = 0; iMember < referenceMember_Count; iMember++)
						{
							LogFile.WriteLine("   ReferenceParameter:" + referenceObject.Members[iMember].LongDescriptorString);
						}
						int targetMember_Count = targetObject.Members.Count;
						for (int iMember = 0; iMember < targetMember_Count; iMember++)
						{
							LogFile.WriteLine("   TargetParameter:   " + targetObject.Members[iMember].LongDescriptorString);
						}
						MatchedPairs.Add(new MatchedPair(referenceObject, targetObject, 100.0d));
						targetObject.Used = true;
						referenceObject.Used = true;
					}
					DXP.Utils.PercentUpdate();
				}
			}
			DXP.Utils.PercentFinish();
		}

		/// <summary>
		/// Uses the same lookup as the perfect pass on the components that are still unused; a
		/// found target that is not a perfect match is paired with score 50.
		/// </summary>
		protected override void Find_PartialMatches()
		{
			if (TargetList.Count == 0 || ReferenceList.Count == 0)
			{
				return;
			}
			DXP.Utils.PercentInit("Finding partial matches...", ReferenceList.Count);
			for (int referenceObjectCounter = 0, referenceObjectListCount = ReferenceList.Count;
				referenceObjectCounter < referenceObjectListCount;
				referenceObjectCounter++)
			{
				Component referenceObject = (Component)ReferenceList[referenceObjectCounter];
				Component targetObject = null;
				
				if (referenceObject.Used == false)
				{
					if (referenceObject.HasUniqueId)
					{
						targetObject = base.TargetDocument.FastFindComponentById(referenceObject.UniqueId);
					}
					if (targetObject == null)
					{
						targetObject = base.TargetDocument.FastFindComponentById(referenceObject.PhysicalDesignator);
					}
					// ObjectsPerfectMatch runs again here, and as a side effect it clears and
					// resets the members' Used flags.
					if (targetObject != null && (targetObject.Used == false) && ObjectsPerfectMatch(targetObject, referenceObject) == false)
					{
						LogFile.WriteLine("Add Partial Pair - Ref:" + referenceObject.LongDescriptorString + " Tar:" + targetObject.LongDescriptorString);
						int referenceMember_Count = referenceObject.Members.Count;
						for (int iMember = 0; iMember < referenceMember_Count; iMember++)
						{
							LogFile.WriteLine("   ReferenceParameter:" + referenceObject.Members[iMember].LongDescriptorString);
						}
						int targetMember_Count = targetObject.Members.Count;
						for (int iMember = 0; iMember < targetMember_Count; iMember++)
						{
							LogFile.WriteLine("   TargetParameter:   " + targetObject.Members[iMember].LongDescriptorString);
						}
						MatchedPairs.Add(new MatchedPair(referenceObject, targetObject, 50.0d));
						targetObject.Used = true;
						referenceObject.Used = true;
					}
					DXP.Utils.PercentUpdate();
				}
			}
			DXP.Utils.PercentFinish();
		}

		/// <summary>
		/// Pairs from Find_PartialMatches (score 50) are reported and pairs from
		/// Find_PerfectMatches (score 100) are not.
		/// </summary>
		protected override void Report_DifferencesInMatchedPairs()
		{
			int    matchedPair_Count = this.MatchedPairs.Count;
			double score             = 0;
			for (int iMatchedPair = 0; iMatchedPair < matchedPair_Count; iMatchedPair++)
			{
				MatchedPair pair = this.MatchedPairs[iMatchedPair];
				score = pair.GetMatchingScore();
				if (score < 100.00)
				{
					Report_DifferencesForMatchedPair_Parameters(pair);
				}
			}
		}

		protected override void Report_DifferencesForMatchedPair_Parameters(MatchedPair aMatchedPair)
		{
			// Consults the override at the end of this class, which returns Value | Type.
			if (this.ShouldReportParameterDifferences() == ReportParameterDifferenceDetails.None)
			{
				return;
			}

			Component referenceComponent = (Component)aMatchedPair.ReferenceObject;
			Component targetComponent = (Component)aMatchedPair.TargetObject;
			if (referenceComponent == null || targetComponent == null)
			{
				return;
			}
			// Collects default-parameter IDs whose differences are handled elsewhere; the member
			// loop appends matched default parameters, so the property loop below skips them.
			List<RT_BOM.TDefaultParameterID> usedDefaultParamIDs = new List<RT_BOM.TDefaultParameterID>();

			// Check for designator differences
			if (!DXP.StringUtils.SameText(referenceComponent.PhysicalDesignator, targetComponent.PhysicalDesignator))
			{
				DifferenceManager.CreateDifferenceObject_ComponentDesignator(referenceComponent?.ObjectIntf, targetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
			}
			if (!DXP.StringUtils.SameText(referenceComponent.Description, targetComponent.Description))
			{
				DifferenceManager.CreateDifferenceObject_ComponentDescription(referenceComponent?.ObjectIntf, targetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
			}
			if (!DXP.StringUtils.SameText(referenceComponent.VaultGUID, targetComponent.VaultGUID))
			{
				DifferenceManager.CreateDifferenceObject_ComponentVaultGUID(referenceComponent?.ObjectIntf, targetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
			}
			if (!DXP.StringUtils.SameText(referenceComponent.ItemGUID, targetComponent.ItemGUID))
			{
				DifferenceManager.CreateDifferenceObject_ComponentItemGUID(referenceComponent?.ObjectIntf, targetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
			}
			if (!DXP.StringUtils.SameText(referenceComponent.RevisionGUID, targetComponent.RevisionGUID))
			{
				DifferenceManager.CreateDifferenceObject_ComponentRevisionGUID(referenceComponent?.ObjectIntf, targetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
			}
			
			// Any of the following default parameters that are different on matched-pairs should not additionally report differences as parameters
			usedDefaultParamIDs.Add(RT_BOM.TDefaultParameterID.eParameter_RevisionGUID);
			usedDefaultParamIDs.Add(RT_BOM.TDefaultParameterID.eParameter_DesignLinkString);
			usedDefaultParamIDs.Add(RT_BOM.TDefaultParameterID.eParameter_VaultGUID);
			usedDefaultParamIDs.Add(RT_BOM.TDefaultParameterID.eParameter_ItemGUID);
			usedDefaultParamIDs.Add(RT_BOM.TDefaultParameterID.eParameter_RevisionGUID);
			#region Member Checking

			// ObjectsPerfectMatch leaves member Used flags set, so they are cleared first; the
			// loops below pair parameters through these flags, and the final loops report whatever
			// remains unused.
			MemberObjects_SetState_NotUsed(targetComponent);
			MemberObjects_SetState_NotUsed(referenceComponent);

			// Check members BOM valued parameters with different value
			int referenceMember_Count = referenceComponent.Members.Count;
			int targetMember_Count = targetComponent.Members.Count;
			if (bomManager.GetState_AddUpdateUserParams())
			{
				// With no members on either side there is nothing to pair, and returning here also
				// skips the property checks and extra-member checks below.
				if (targetMember_Count == 0 && referenceMember_Count == 0)
				{
					return;
				}
				// Each target parameter is paired with the first unused reference parameter whose
				// name matches under SameText. Both are marked Used even when the ID is on the
				// skip list, so neither is later reported as an extra member.
				for (int targetIndex = 0; targetIndex < targetMember_Count; targetIndex++)
				{
					Parameter targetParameter = (Parameter)targetComponent.Members[targetIndex];
					if (targetParameter != null)
					{
						for (int referenceIndex = 0; referenceIndex < referenceMember_Count; referenceIndex++)
						{
							Parameter referenceParameter = (Parameter)referenceComponent.Members[referenceIndex];
							if (referenceParameter.Used == false)
							{
								if (DXP.StringUtils.SameText(referenceParameter.Name, targetParameter.Name))
								{
									referenceParameter.Used = true; // No more searching for this one
									targetParameter.Used = true;
									RT_BOM.TDefaultParameterID referenceDefaultParamID = EDP.BOMHelpers.BOMDefaultParamNameToID(referenceParameter.Name);
									// Parameters for the GUID and design-link defaults are paired
									// but not compared, because those values were already checked
									// on the component itself.
									if (referenceDefaultParamID != RT_BOM.TDefaultParameterID.eParameter_None && usedDefaultParamIDs.Contains(referenceDefaultParamID))
									{
										break;
									}
									if (!DXP.StringUtils.SameText(referenceParameter.Value, targetParameter.Value))
									{
										DifferenceManager.CreateDifferenceObject_ParameterValue(referenceParameter?.ObjectIntf, targetParameter?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
									}
									// Example: if a parameter's name maps to eParameter_Comment,
									// any value difference is reported above and the ID is added
									// here, so the Comment property check below is skipped for
									// this pair.
									if (referenceDefaultParamID != RT_BOM.TDefaultParameterID.eParameter_None)
									{
										usedDefaultParamIDs.Add(referenceDefaultParamID); // No need to check for this Default Parameter again.
									}
									// After the value check, a differing Kind is reported as a
									// parameter type difference; equal kinds end the search with
									// no further report.
									if (referenceParameter.Kind == targetParameter.Kind)
									{
										break;
									}
									DifferenceManager.CreateDifferenceObject_ParameterType(referenceParameter?.ObjectIntf, targetParameter?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
									break; // no more searching for this targetParameter
								} // if parameter names match
							} // if this referenceParameter hasn't been used
						} // for all referenceParameters
					} // if this target parameter is NOT null
				} // for all targetParameters
			}
			#endregion Member Checking

			#region Property Checking
			// Check Default BOM valued parameters with different value
			for (RT_BOM.TDefaultParameterID iParam = default; iParam < RT_BOM.TDefaultParameterID.eParameter_VaultGUID; iParam++)
			{
				// Walks default-parameter IDs from the enum's default value up to, but not
				// including, eParameter_VaultGUID; an ID with no case here leaves compareBOMParam
				// false.
				bool compareBOMParam = false;
				switch (iParam)
				{
					case RT_BOM.TDefaultParameterID.eParameter_Comment:
						compareBOMParam = !DXP.StringUtils.SameText(referenceComponent.Comment, targetComponent.Comment);
						break;
					case RT_BOM.TDefaultParameterID.eParameter_Footprint:
						// A footprint difference counts only when the reference side has a
						// footprint; for example, an empty reference footprint against a set
						// target footprint produces no report.
						compareBOMParam = !DXP.StringUtils.SameText(referenceComponent.Footprint, targetComponent.Footprint) && !string.IsNullOrEmpty(referenceComponent.Footprint);
						break;
					case RT_BOM.TDefaultParameterID.eParameter_ComponentKind:
						compareBOMParam = referenceComponent.ComponentKind != targetComponent.ComponentKind;
						break;
					case RT_BOM.TDefaultParameterID.eParameter_DesignItemId:
						compareBOMParam = !DXP.StringUtils.SameText(referenceComponent.DesignItemID, targetComponent.DesignItemID);
						break;
					case RT_BOM.TDefaultParameterID.eParameter_SourceLibraryName:
						// A library-name difference counts only if at least one side holds a name
						// that is neither empty nor "*". For example, target "*" against an empty
						// reference gives no report, while target "Lib" against reference "*"
						// does.
						compareBOMParam = (!DXP.StringUtils.SameText(referenceComponent.SourceLibraryName, targetComponent.SourceLibraryName)) && ((!String.IsNullOrEmpty(targetComponent.SourceLibraryName) && (!DXP.StringUtils.SameStr(targetComponent.SourceLibraryName, "*"))) || (!String.IsNullOrEmpty(referenceComponent.SourceLibraryName) && (!DXP.StringUtils.SameStr(referenceComponent.SourceLibraryName, "*"))));
						break;
				}
				// IDs already handled through the matching parameter are skipped, so the same
				// value is not reported twice.
				if (compareBOMParam && !usedDefaultParamIDs.Contains(iParam))
				{
					switch (iParam)
					{
						case RT_BOM.TDefaultParameterID.eParameter_Comment:
							DifferenceManager.CreateDifferenceObject_ComponentComment(referenceComponent?.ObjectIntf, targetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
							break;
						case RT_BOM.TDefaultParameterID.eParameter_Footprint:
							DifferenceManager.CreateDifferenceObject_ComponentFootprint(referenceComponent?.ObjectIntf, targetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
							break;
						case RT_BOM.TDefaultParameterID.eParameter_ComponentKind:
							DifferenceManager.CreateDifferenceObject_ComponentKind(referenceComponent?.ObjectIntf, targetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
							break;
						case RT_BOM.TDefaultParameterID.eParameter_DesignItemId:
							DifferenceManager.CreateDifferenceObject_ComponentDesignItemID(referenceComponent?.ObjectIntf, targetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
							break;
						case RT_BOM.TDefaultParameterID.eParameter_SourceLibraryName:
							DifferenceManager.CreateDifferenceObject_ComponentLibrary(referenceComponent?.ObjectIntf, targetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
							break;
					} // switch(iParam)
				} // if
			} // for
			#endregion Property Checking

			// Parameters still unused after name pairing exist on one side only. System parameters
			// are ignored, and a null argument marks the side that lacks the parameter.
			if (bomManager.GetState_AddUpdateUserParams())
			{
				for (int iParam = 0; iParam < targetMember_Count; iParam++)
				{
					Parameter parameter = (Parameter)targetComponent.Members[iParam];
					if ((parameter.Used == false) && (parameter.IsSystemParameter == false))
					{
						// No other reason to not create an extra parameter difference (including if this is a system pram)
						DifferenceManager.CreateDifferenceObject_ExtraMember(parameter.OwnerDocument?.DocumentIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf, null, parameter?.ObjectIntf, aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf);
					}
				} // for

				// Does the same for reference-only parameters, with the target slot passed as
				// null.
				for (int iParam = 0; iParam < referenceMember_Count; iParam++)
				{
					Parameter parameter = (Parameter)referenceComponent.Members[iParam];
					if ((parameter.Used == false) && (parameter.IsSystemParameter == false))
					{
						// No other reason to not create an extra parameter difference (including if this is a system pram)
						DifferenceManager.CreateDifferenceObject_ExtraMember(parameter.OwnerDocument?.DocumentIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf, parameter?.ObjectIntf, null, aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf);
					}
				} // for
			}
		}

		/// <summary>
		/// Decides whether two components are perfect matches: their identifying properties,
		/// their parameters and their default BOM values must all agree.
		/// </summary>
		/// <param name="aTargetObject"></param>
		/// <param name="aReferenceObject"></param>
		/// <returns></returns>
		protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
		{
			// A non-Component argument is never a perfect match.
			Component referenceComponent = aReferenceObject as Component; if (referenceComponent == null) { return false; }
			Component targetComponent    = aTargetObject as Component;    if (targetComponent == null) { return false; }

			// Both matching passes call this method, so member flags left by an earlier call are
			// cleared before parameters are paired again.
			MemberObjects_SetState_NotUsed(targetComponent);
			MemberObjects_SetState_NotUsed(referenceComponent);
			// Identity fields are compared first, and any mismatch returns at once without
			// checking the parameters.
			bool matchingFlag = DXP.StringUtils.SameText(referenceComponent.UniqueId, targetComponent.UniqueId) &&
			                    DXP.StringUtils.SameText(referenceComponent.PhysicalDesignator, targetComponent.PhysicalDesignator) &&
			                    DXP.StringUtils.SameText(referenceComponent.Description, targetComponent.Description) &&
			                    DXP.StringUtils.SameText(referenceComponent.VaultGUID, targetComponent.VaultGUID) &&
			                    DXP.StringUtils.SameText(referenceComponent.ItemGUID, targetComponent.ItemGUID) &&
			                    DXP.StringUtils.SameText(referenceComponent.RevisionGUID, targetComponent.RevisionGUID);
			if (matchingFlag == false)
			{
				return matchingFlag;
			}
			#region Member Checking
			if (bomManager.GetState_AddUpdateUserParams())
			{
				int targetMember_Count = aTargetObject.Members.Count;
				int referenceMember_Count = aReferenceObject.Members.Count;
				// Unequal parameter counts fail immediately, before any pairing is attempted.
				matchingFlag = targetMember_Count == referenceMember_Count ? true : false;
				if (matchingFlag == false)
				{
					return matchingFlag;
				}
				for (int targetIndex = 0; targetIndex < targetMember_Count; targetIndex++)
				{
					Parameter targetParameter = (Parameter)aTargetObject.Members[targetIndex];
					if (targetParameter != null)
					{
						// For each target parameter, the unused reference parameters are scanned
						// for the first one with the same name, and a name match with a different
						// value fails the whole comparison. Example: with reference [A, B] and
						// target [B, A], target B passes over reference A by name and pairs with
						// B, then target A pairs with A.
						for (int referenceIndex = 0; referenceIndex < referenceMember_Count; referenceIndex++)
						{
							Parameter referenceParameter = (Parameter)aReferenceObject.Members[referenceIndex];
							if (referenceParameter.Used == false)
							{
								RT_BOM.TDefaultParameterID referenceDefaultParamID = EDP.BOMHelpers.BOMDefaultParamNameToID(referenceParameter.Name);
								// A continue here moves on to the next reference parameter and
								// leaves this one unused.
								switch (referenceDefaultParamID)
				                {
									case RT_BOM.TDefaultParameterID.eParameter_RevisionGUID: continue; // don't check ItemRevGUID in Members
									case RT_BOM.TDefaultParameterID.eParameter_DesignLinkString: continue; // don't check DesignLinkString in Members
									case RT_BOM.TDefaultParameterID.eParameter_VaultGUID: continue; // don't check VaultGUID in Members
				                }
								if (referenceDefaultParamID != RT_BOM.TDefaultParameterID.eParameter_ItemGUID && referenceDefaultParamID != RT_BOM.TDefaultParameterID.eParameter_RevisionGUID)
								{
									matchingFlag = DXP.StringUtils.SameText(referenceParameter.Name, targetParameter.Name);
									if (matchingFlag == true)
									{
										matchingFlag = DXP.StringUtils.SameText(referenceParameter.Value, targetParameter.Value);
										if (matchingFlag == false)
										{
											return matchingFlag;
										}
										referenceParameter.Used = true; // No more searching for this one
										targetParameter.Used = true;
										break;
									}
								}
							} // if this referenceParameter hasn't been used
						} // for all referenceParameters

						// After the scan, matchingFlag holds the result of the last name
						// comparison made, so if the scan ended without a pairing and that
						// comparison failed, the components do not match.
						if (matchingFlag == false)
						{
							return matchingFlag;
						}
					}
				} // for all targetParameters
			}
			#endregion Member Checking

			#region Property Checking

			// Only IDs below eParameter_VaultGUID in the enum are visited. The six listed
			// properties are compared, any other ID is skipped by continue, and the first mismatch
			// returns false.
			for (RT_BOM.TDefaultParameterID iParam = default; iParam < RT_BOM.TDefaultParameterID.eParameter_VaultGUID; iParam++)
			{
				switch (iParam)
				{
					case RT_BOM.TDefaultParameterID.eParameter_Comment:
						matchingFlag = DXP.StringUtils.SameText(referenceComponent.Comment, targetComponent.Comment);
						break;
					case RT_BOM.TDefaultParameterID.eParameter_PartType:
						matchingFlag = DXP.StringUtils.SameText(referenceComponent.PartType, targetComponent.PartType);
						break;
					case RT_BOM.TDefaultParameterID.eParameter_DesignItemId:
						matchingFlag = DXP.StringUtils.SameText(referenceComponent.DesignItemID, targetComponent.DesignItemID);
						break;
					case RT_BOM.TDefaultParameterID.eParameter_SourceLibraryName:
						matchingFlag = DXP.StringUtils.SameText(referenceComponent.SourceLibraryName, targetComponent.SourceLibraryName);
						break;
					case RT_BOM.TDefaultParameterID.eParameter_Footprint:
						matchingFlag = DXP.StringUtils.SameText(referenceComponent.Footprint, targetComponent.Footprint);
						break;
					case RT_BOM.TDefaultParameterID.eParameter_ComponentKind:
						matchingFlag = referenceComponent.ComponentKind == targetComponent.ComponentKind;
						break;
					default: continue;
				}
				if (matchingFlag == false)
				{
					return matchingFlag;
				}
			}
			#endregion Property Checking
			// Every failed check has already returned, so this is reached with matchingFlag true.
			return matchingFlag;
		}

		/// <summary>
		/// Order matters: PreProcess runs before the lookups, and perfect matching must come before
		/// partial matching so that perfect pairs are not claimed at score 50. The difference
		/// report runs only after all pairs exist.
		/// </summary>
		public override bool Run()
		{
			PreProcess();
			Find_PerfectMatches();
			Find_PartialMatches();
			if (bomManager.GetState_UpdateParams())
			{
				// So we don't get the fabricated GUIDs in the report
			}
			else
			{
				Find_UnMatchedTargetObjects();
				Find_UnMatchedReferenceObjects();
			}
			Report_DifferencesInMatchedPairs();
            if (bomManager.GetState_UpdateParams())
			{
				// So we don't get the fabricated GUIDs in the report
			}
            else
            {
                Report_ExtraObjects();
            }
			PostProcess();
			return true;
		}

		public override void PreProcess()
		{
			base.PreProcess();
			// Search lists for both documents are created before the kind check, so they exist
			// even when the target is not a BOM document and only a log line is written.
			TargetDocument.ComponentSearchList_Create();
			ReferenceDocument.ComponentSearchList_Create();
			if (base.TargetDocument.ObjectKind != TWorkspaceObjectId.eIdDocumentBOM)
			{
				LogFile.WriteLine("BOM Components Synchronizer TargetDocument should be a BOM document but instead is [" + TargetDocument?.DocumentIntf.DM_ObjectKindString() + "]");
				return;
			}
		}

		protected override ReportParameterDifferenceDetails ShouldReportParameterDifferences()
		{
			return ReportParameterDifferenceDetails.Value | ReportParameterDifferenceDetails.Type;
		}

		/// <summary>
		/// Clears Used on every member so that the next name pairing starts fresh.
		/// </summary>
		private void MemberObjects_SetState_NotUsed(Component component)
		{
			int members_Count = component.Members.Count;
			for (int counter = 0; counter < members_Count; counter++)
			{
				component.Members[counter].Used = false;
			}
		}
		
		/// <summary>
		/// BOMCompareFlagManager tracks in a dictionary whether a DMObject takes part
		/// in a BOM compare/ Synchronization.
		/// </summary>
		private class BOMCompareFlagManager
		{
			private Dictionary<DMObject, bool> bomCompareFlags;

			public BOMCompareFlagManager()
			{
				this.bomCompareFlags = new Dictionary<DMObject, bool>();
			}

			/// <param name="dmObject">object</param>
			/// <returns>Returns a flag of the state of the object based off the dictionary of bom objects</returns>
			public bool GetIsBOMCompare(DMObject dmObject)
			{
				// An object that was never set reads as false.
				if (!bomCompareFlags.TryGetValue(dmObject, out bool bomState))
				{
					// The bom object is not in the dictionary. Return false
					bomState = false;
				}
				// Return the bomState
				return bomState;
			}

			/// <summary>
			/// Overwrites any earlier flag stored for the same object.
			/// </summary>
			public void SetIsBOMCompare(DMObject dmObject, bool used)
			{
				// Update/Set the dictionary
				bomCompareFlags[dmObject] = used;
			}

			public void Clear()
			{
				this.bomCompareFlags.Clear();
			}
		}

		private class ComponentByUniqueIdComparer : Comparer<DMObject>
		{
			public ComponentByUniqueIdComparer()
			{ }
			/// <summary>
			/// Orders components by UniqueId with the alphanumeric comparator; if either argument
			/// is not a Component, the two compare as equal.
			/// </summary>
			public override int Compare(DMObject aComponent1, DMObject aComponent2)
			{
				if ((aComponent1 is Component component1) && (aComponent2 is Component component2))
				{
					return DXP.Utils.AlphaNumericComparator.Compare(component1.UniqueId, component2.UniqueId);
				}
				return 0;
			}
		}
	}
}
