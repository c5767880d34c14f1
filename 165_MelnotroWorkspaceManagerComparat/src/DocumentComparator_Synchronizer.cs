/*
 * Runs a two-way comparison between a target and a reference document as a logical comparator,
 * after first repairing the component links between them. For a PCB target, the constructor
 * replaces the difference manager's first connective with the ECO document returned for the
 * original one. ReleaseResources puts the original back, so the two calls belong together. Run
 * starts with CheckAndUpdateComponentLinks, which can match components by designator through a
 * DocumentComparator_ComponentSynchronizer and then rebuild every wrapper and list pair through
 * PostProcessComponentLinks. After that, Run runs each list pair in order and stops at the first
 * one that fails.
 */
using System.Collections.Generic;

using Melnotro.WorkspaceManager.Core;
using Melnotro.WorkspaceManager.Core.EDP;
using Melnotro.WorkspaceManager.Core.EDP.EICKeys;
using Melnotro.WorkspaceManager.Core.EDP.EICMasks;

using Differences.Interfaces;


namespace Melnotro.WorkspaceManager.Comparators
{
	/// <summary>
	/// Represents workspace two way synchronizer logic.
	/// </summary>
	internal class DocumentComparator_Synchronizer : DocumentComparator_Logical
	{
		/// <summary>
		/// Holds the first connective the difference manager had before the swap. It is only
		/// assigned when the target is a PCB document, and ReleaseResources restores it under the
		/// same condition.
		/// </summary>
		RT_Workspace.IDocument originalReferenceDocument;

		public DocumentComparator_Synchronizer(IDifferenceManager aDifferenceManager) :
			base(aDifferenceManager, true)
		{
			if (TargetDocument.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentPCB)
			{
				// The original connective is saved before it is overwritten on the next line;
				// without it, ReleaseResources would have nothing to restore.
				this.originalReferenceDocument = (RT_Workspace.IDocument)DifferenceManager.GetConnective1();

				// Need to get Source SCH project for PCB reference document.
				DifferenceManager.SetConnective1(this.originalReferenceDocument.DM_GetDocumentForECO());
				// Wrappers created by the base constructor still refer to the document that was
				// just replaced. Releasing them lets the list pairs below be built from the ECO
				// document.
				this.ReleaseDocumentWrappers();
			
			}

			// List pairs are rebuilt here, after the swap, so they compare against the replacement
			// connective.
			ReCreateListPairs();
		}

		public override void ReleaseResources()
		{
			if (TargetDocument.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentPCB)
			{
				// Restores the connective saved in the constructor before the wrappers and base
				// resources are released.
				DifferenceManager.SetConnective1(this.originalReferenceDocument); 
				this.ReleaseDocumentWrappers();
			}
			base.ReleaseResources();
		}


		public override bool Run()
		{
			bool result = true;


			/********************************************************************************
			 * Need to check component links for Schematic and PCB documents.               *
			 ********************************************************************************/
			CheckAndUpdateComponentLinks();

			DXP.Utils.BeginHourGlass();

			try
			{
				EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().ClearMessages();

				// Both documents build their matching variant component lists before any list pair
				// runs. They are cleared again once all pairs are done.
				TargetDocument.MatchingVariantComponentList_Create();
				ReferenceDocument.MatchingVariantComponentList_Create();

				int count = ListPairs.Count;

				for (int i = 0; i < count; i++)
				{
					// Pairs run in list order. The first pair that returns false sets the result
					// to false and skips the remaining pairs, but the search lists are still
					// cleared.
					if (!ListPairs[i].RunExt())
					{
						result = false;
						break;
					}
				}


				TargetDocument.ClearAllSearchLists();
				ReferenceDocument.ClearAllSearchLists();
			}
			finally
			{
				DXP.Utils.EndHourGlass();
			}

			return result;
		}

		/// <summary>
		/// Uses a temporary components list pair to detect broken component links. In silent
		/// compare mode, or when the user picks no match method, it returns without changing
		/// anything. Otherwise it runs a component synchronizer (automatic or manual, according to
		/// the constructor flag), rebuilds this comparator's state, and carries the saved component
		/// matches into the rebuilt ListPairs_Components.
		/// </summary>
		void CheckAndUpdateComponentLinks()
		{
			var listPair_Components = new ListPair_Components(this, TargetDocument.Components, ReferenceDocument.Components);
			List<ComponentMatchRec> matchList = new List<ComponentMatchRec>();
			bool needToMatch = false;

			var soft = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
            try
            {

                // The counts of unmatched reference and target components are passed to the
                // match-method selection below.
                if (listPair_Components.RunTestUnmatchedLinksFound(out int unmatchedRefCount, out int unmatchedTargetCount))
                {
                    soft.TrackFeature("ComponentLinks", "Broken");

                    if (ComparisonManagerFactory.ComparisonManager.GetSilentCompareMode())
                    {
                        soft.TrackFeature("ComponentLinksMatch", "Abort"); // Silent Mode. Abort on mismatch.
                        return;
                    }
                    switch (ComponentMatchHelper.SelectMatchMethodPcbSch(unmatchedRefCount, unmatchedTargetCount))
                    {
                        case ComponentMatchHelper.MatchMethod.AutomaticMatch:
                            {
                                soft.TrackFeature("ComponentLinksMatch", "ByDesignators");
                                var componentsLogicalSynchronizer = new DocumentComparator_ComponentSynchronizer(DifferenceManager, true);
                                if (componentsLogicalSynchronizer.Run())
                                {
                                    needToMatch = componentsLogicalSynchronizer.HasUnidentifiedReferenceIds();
                                    if (needToMatch)
                                    {
                                        componentsLogicalSynchronizer.ListPairs_Components.SaveComponentMatches(matchList);
                                    }
                                }
                                // The rebuild runs whether or not the component synchronizer
                                // succeeded. The saved matchList survives because it is a local
                                // list, not part of the state being cleared.
                                PostProcessComponentLinks();
                            }
                            break;
                        case ComponentMatchHelper.MatchMethod.ManualMatch:
                            {
                                soft.TrackFeature("ComponentLinksMatch", "ByDesignators");
                                var componentsLogicalSynchronizer = new DocumentComparator_ComponentSynchronizer(DifferenceManager, false);
                                if (componentsLogicalSynchronizer.Run())
                                {
                                    needToMatch = componentsLogicalSynchronizer.HasUnidentifiedReferenceIds();
                                    if (needToMatch)
                                    {
                                        componentsLogicalSynchronizer.ListPairs_Components.SaveComponentMatches(matchList);
                                    }
                                }
                                PostProcessComponentLinks();
                            }
                            break;
                        default: //Abort
                            soft.TrackFeature("ComponentLinksMatch", "Abort");
                            return;
                    }
                }
                else
                {
                    soft.TrackFeature("ComponentLinks", "Valid");
                }

                // Matches are loaded only after PostProcessComponentLinks has recreated the list
                // pairs, so they go into the new ListPairs_Components rather than the cleared one.
                if (needToMatch)
                {
                    //UnmatchedComponents_Design are reference components - they will be matched to target during the comparison.
                    ListPairs_Components.LoadComponentMatches(matchList);
                }
            }
			finally
			{
				// The temporary pair is cleared on every exit path, including the early returns
				// for silent mode and abort.
				listPair_Components.Clear();
            }
		}

		/// <summary>
		/// Discards all comparison state and recompiles the target so it is rebuilt from the
		/// document's current links. The order matters: differences, list pairs and wrappers
		/// (including the shared WrapperFactory cache) are cleared before the target is reset,
		/// compiled and elaborated. ReCreateListPairs then wraps the freshly elaborated data.
		/// </summary>
		void PostProcessComponentLinks()
		{
			DifferenceManager.Clear();
			Clear();
			ListPairs.Clear();
			ReleaseDocumentWrappers();
			WrapperFactory.Instance.Clear();

			// The null-conditional calls skip the reset, compile and elaborate steps when there is
			// no target document.
			TargetDocument?.DocumentIntf.Reset();
			TargetDocument?.DocumentIntf.Compile();
			TargetDocument?.DocumentIntf.Elaborate();

			ReCreateListPairs();
		}
	}
}
