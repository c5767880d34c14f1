/*
 * Creates an add-object modification for each reuse block whose components are all among those
 * being added to the same PCB or PCB library target. The first pass groups enabled add-component
 * modifications by the component's source document, keeping only sources that have reuse blocks,
 * and then by target document. The second pass checks each source's blocks against each target's
 * set of components. GenerateModifications builds a new generator for each call, so the grouping
 * state does not carry over between calls.
 */
using System.Collections.Generic;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Changes
{
	internal class ReuseBlocksGenerator
	{
		private class ComponentList : Dictionary<IDMObject, long>
		{
			/// <summary>
			/// Only the keys matter. The value is always 0, and adding the same component again
			/// keeps a single entry.
			/// </summary>
			public new void Add(IDMObject aComponent)
			{
				this[aComponent] = 0L;
			}
			/// <summary>
			/// Returns true for a block with no components or when any block component is missing
			/// from this list. Returns false only when all of them are present. Example: a block of
			/// R1 and R2 against {R1} gives true; against {R1, R2, C3} it gives false.
			/// </summary>
			public bool IsReuseBlockPlaced(IReuseBlock aReuseBlock)
			{
				int reuseComponentCount = aReuseBlock.DM_GetReuseComponentCount();
				if (reuseComponentCount == 0)
				{
					return true;
				}
				for (int i = 0; i < reuseComponentCount; i++)
				{
					IReuseComponent reuseComponent = aReuseBlock.DM_GetReuseComponentByIndex(i);
					if (!ContainsKey(reuseComponent.DM_Component()))
					{
						return true;
					}
				}
				return false;
			}
		}
		private class TargetDocumentToComponents : Dictionary<IDocument, ComponentList>
		{
			public ComponentList GetOrNew(IDocument aTargetDocument)
			{
				if (TryGetValue(aTargetDocument, out ComponentList value))
				{
					return value;
				}
				value = new ComponentList();
				Add(aTargetDocument, value);
				return value;
			}
		}
		private class SourceDocumentToTarget : Dictionary<IDocument, TargetDocumentToComponents>
		{
			public TargetDocumentToComponents GetOrNew(IDocument aSourceDocument)
			{
				if (TryGetValue(aSourceDocument, out TargetDocumentToComponents value))
				{
					return value;
				}
				value = new TargetDocumentToComponents();
				Add(aSourceDocument, value);
				return value;
			}
		}
		private readonly SourceDocumentToTarget sourceDocumentToTarget;
		public ReuseBlocksGenerator()
		{
			sourceDocumentToTarget = new SourceDocumentToTarget();
		}
		public static void GenerateModifications(List<IModification> aAddComponentModifications, List<Modification> aReuseBlockModifications)
		{
			ReuseBlocksGenerator reuseBlocksGenerator = new ReuseBlocksGenerator();
			reuseBlocksGenerator.Generate(aAddComponentModifications, aReuseBlockModifications);
		}
		public void Generate(List<IModification> aAddComponentModifications, List<Modification> aReuseBlockModifications)
		{
			PrepareDictionaries(aAddComponentModifications);
			BuildModificationsFromNotPlacedReuseBlocks(aReuseBlockModifications);
		}
		private void PrepareDictionaries(List<IModification> aAddComponentModifications)
		{
			foreach (IModification aAddComponentModification in aAddComponentModifications)
			{
				// Disabled modifications and any kind other than add-component are skipped.
				if (!aAddComponentModification.GetEnabled() || aAddComponentModification.GetModificationKind() != TModificationKind.eModification_AddComponent)
				{
					continue;
				}
				IDocument targetDocument = aAddComponentModification.GetTargetDocument();
				if (targetDocument != null && (DXP.StringUtils.SameText(targetDocument.DM_DocumentKind(), "PCB") || DXP.StringUtils.SameText(targetDocument.DM_DocumentKind(), "PCBLIB")))
				{
					// For add-component modifications the first cross-probe object is the
					// component being added.
					IDMObject addedComponent = aAddComponentModification.GetState_CrossProbeObject1();
					if (addedComponent != null)
					{
						IDocument sourceDocument = addedComponent.DM_OwnerDocument();
						if (sourceDocument != null)
						{
							IReuseBlocks reuseBlocks = sourceDocument.DM_ReuseBlocks();
							// Sources without reuse blocks are never registered, so the second
							// pass only visits documents that have blocks.
							if (reuseBlocks != null && reuseBlocks.DM_GetReuseBlockCount() != 0)
							{
								sourceDocumentToTarget.GetOrNew(sourceDocument).GetOrNew(targetDocument).Add(addedComponent);
							}
						}
					}
				}
			}
		}
		private void BuildModificationsFromNotPlacedReuseBlocks(List<Modification> aReuseBlockModifications)
		{
			foreach (KeyValuePair<IDocument, TargetDocumentToComponents> sourceEntry in sourceDocumentToTarget)
			{
				IReuseBlocks reuseBlocks = sourceEntry.Key.DM_ReuseBlocks();
				int i = 0;
				for (int reuseBlockCount = reuseBlocks.DM_GetReuseBlockCount(); i < reuseBlockCount; i++)
				{
					IReuseBlock reuseBlock = reuseBlocks.DM_GetReuseBlockByIndex(i);
					foreach (KeyValuePair<IDocument, ComponentList> targetEntry in sourceEntry.Value)
					{
						// A block is checked separately for each target, so one block can yield
						// one modification per target document.
						if (!targetEntry.Value.IsReuseBlockPlaced(reuseBlock))
						{
							Modification modification = new Modification_AddObject(targetEntry.Key, reuseBlock);
							aReuseBlockModifications.Add(modification);
						}
					}
				}
			}
		}
	}
}
