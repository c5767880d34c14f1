/*
 * Pairs reuse blocks from a target list and a reference list and turns matched pairs and leftover
 * blocks into difference objects. The constructor builds one content cache per list; each cache
 * later maps a component back to the reuse block that holds it in that list. The block id feeds
 * the perfect-match test, and the reference cache feeds the similarity score. The component
 * lookups, including the interface versions that first wrap a raw component, also read these
 * caches.
 */
using System;
using Comparators.Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class ListPair_ReuseBlock : DocumentListPair, IListPair_ReuseBlock
    {
        /// <summary>
        /// Built from TargetList in the constructor; it answers which target reuse block contains a
        /// given component.
        /// </summary>
        ReuseBlocksContentCache fTargetReuseBlocksContentCache;
        /// <summary>
        /// Built from ReferenceList; GetSimilarityScore and FindReferenceReuseBlockByComponent both
        /// query it.
        /// </summary>
        ReuseBlocksContentCache fReferenceReuseBlocksContentCache;
        public ListPair_ReuseBlock(Comparator_Abstract aComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
            : base(aComparator, aTargetList, aReferenceList)
        {
            // TargetList and ReferenceList are already set here because the base constructor runs
            // first, so the caches can be built from them.
            fTargetReuseBlocksContentCache = new ReuseBlocksContentCache(TargetList);
            fReferenceReuseBlocksContentCache = new ReuseBlocksContentCache(ReferenceList);
        }

        void WriteLog(String aText)
        {
            LogFile.WriteLine(aText);
        }

        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            var targetReuseBlock = (ReuseBlock)aMatchedPair.TargetObject;
            var referenceReuseBlock = (ReuseBlock)aMatchedPair.ReferenceObject;
            // A dissolve difference is raised only when the target block is intact and the
            // reference block is dissolved. The opposite case, where the target is dissolved, is
            // not reported here.
            if ((targetReuseBlock.IsDissolved != referenceReuseBlock.IsDissolved) && (!targetReuseBlock.IsDissolved))
            {
                DifferenceManager.CreateDifferenceObject_ReuseBlockDissolved(
                   referenceReuseBlock.ObjectIntf,
                   targetReuseBlock.ObjectIntf,
                   ReferenceDocument.DocumentIntf,
                   TargetDocument.DocumentIntf);
            }
            // This check does not depend on the dissolve check, so one pair can yield both
            // differences.
            if (IsReuseBlockItemRevisionChanged(targetReuseBlock, referenceReuseBlock))
            {
                DifferenceManager.CreateDifferenceObject_ReuseBlockItemRevisionId(
                   referenceReuseBlock.ObjectIntf,
                   targetReuseBlock.ObjectIntf,
                   ReferenceDocument.DocumentIntf,
                   TargetDocument.DocumentIntf);
            }
        }
        /// <summary>
        /// Scans the matched pairs linearly and compares objects by reference. A target block
        /// returns its reference partner, a reference block returns its target partner, and a block
        /// in no pair returns null.
        /// </summary>
        public ReuseBlock FindMatchedPair(ReuseBlock aReuseBlock)
        {
            foreach (MatchedPair pair in MatchedPairs)
            {
                if (pair.TargetObject == aReuseBlock)
                    return (ReuseBlock)(pair.ReferenceObject);
                if (pair.ReferenceObject == aReuseBlock)
                    return (ReuseBlock)(pair.TargetObject);
            }
            return null;
        }
        override protected String GetObjectIdentifier(DMObject anObject)
        {
            return ((ReuseBlock)anObject).BlockId;
        }

        override protected Boolean ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
        {
            String targetIdentifier = GetObjectIdentifier(aTargetObject);
            String referenceIdentifier = GetObjectIdentifier(aReferenceObject);
            // Null or empty ids are excluded, so two blocks that both lack an id never count as a
            // perfect match.
            return ((!String.IsNullOrEmpty(targetIdentifier)) && (!String.IsNullOrEmpty(referenceIdentifier)) && (DXP.StringUtils.SameText(targetIdentifier, referenceIdentifier)));
        }

        override protected Double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
        {
            var targetReuseBlock = (ReuseBlock)aTargetObject;
            var referenceReuseBlock = (ReuseBlock)aReferenceObject;
            // Only the first target component with a non-null Component decides the score. If the
            // reference cache places that component in referenceReuseBlock, the score is 1;
            // otherwise it is 0. For example, components [null, C] score 1 when C sits in the
            // reference block. A block with no such component scores 0.
            for (int i = 0, iCount = targetReuseBlock.ReuseComponents.Count; i < iCount; i++)
            {
                var component = ((ReuseComponent)targetReuseBlock.ReuseComponents[i]).Component;
                if (component != null)
                    return (fReferenceReuseBlocksContentCache.GetComponentReuseBlock(component) == referenceReuseBlock) ? 1d : 0d;
            }
            return 0;
        }

        override protected void CreateDifferenceObject_ExtraObject(Document aOwnerDocument, DMObject aObjectInDocument1, DMObject aObjectInDocument2)
        {
            var reuseBlock = (ReuseBlock)aObjectInDocument1;
            var otherReuseBlock = (ReuseBlock)aObjectInDocument2;
            // An extra block is not reported when either argument is a dissolved block; either
            // argument may be null.
            if ((reuseBlock != null) && reuseBlock.IsDissolved)
                return;
            if ((otherReuseBlock != null) && otherReuseBlock.IsDissolved)
                return;

            base.CreateDifferenceObject_ExtraObject(aOwnerDocument, aObjectInDocument1, aObjectInDocument2);
        }

        /// <summary>
        /// Returns false when either block is missing or dissolved, or when the reference has no
        /// selected PCB item revision. Otherwise it returns true when the block item revision GUIDs
        /// differ.
        /// </summary>
        public static Boolean IsReuseBlockItemRevisionChanged(ReuseBlock targetReuseBlock, ReuseBlock referenceReuseBlock)
        {
            if ((targetReuseBlock == null) || (targetReuseBlock.IsDissolved))
                return false;
            if ((referenceReuseBlock == null) || (referenceReuseBlock.IsDissolved))
                return false;
            if (String.IsNullOrEmpty(referenceReuseBlock.SelectedPcbItemRevisionGUID))
                return false;
            return (!DXP.StringUtils.SameText(targetReuseBlock.BlockItemRevisionGUID, referenceReuseBlock.BlockItemRevisionGUID));
        }
        /// <summary>
        /// Narrower than IsReuseBlockItemRevisionChanged: the selected PCB item revision GUIDs must
        /// differ as well.
        /// </summary>
        public static Boolean IsReuseBlockPcbItemRevisionChanged(ReuseBlock targetReuseBlock, ReuseBlock referenceReuseBlock)
        {
            if (!IsReuseBlockItemRevisionChanged(targetReuseBlock, referenceReuseBlock))
                return false;
            return (!DXP.StringUtils.SameText(targetReuseBlock.SelectedPcbItemRevisionGUID, referenceReuseBlock.SelectedPcbItemRevisionGUID));
        }

        public ReuseBlock FindReferenceReuseBlockByComponent(Component aComponent)
        {
            return fReferenceReuseBlocksContentCache.GetComponentReuseBlock(aComponent);
        }

        public ReuseBlock FindTargetReuseBlockByComponent(Component aComponent)
        {
            return fTargetReuseBlocksContentCache.GetComponentReuseBlock(aComponent);
        }

        private static IReuseBlock FindReuseBlockUnwrapped(IComponent component, Func<Component, ReuseBlock> method)
        {
            // Wraps the raw interface through the shared WrapperFactory so the Component-based
            // cache lookups can be used. It returns the found block's interface, or null when no
            // block holds the component.
            var changedComponent = (Component)WrapperFactory.Instance.GetOrCreateWrapper(component);
            var foundReuseBlock = method(changedComponent);
            return (IReuseBlock)foundReuseBlock?.ObjectIntf;
        }

        IReuseBlock IListPair_ReuseBlock.FindReferenceReuseBlockByComponent(IComponent component) => FindReuseBlockUnwrapped(component, FindReferenceReuseBlockByComponent);
        IReuseBlock IListPair_ReuseBlock.FindTargetReuseBlockByComponent(IComponent component) => FindReuseBlockUnwrapped(component, FindTargetReuseBlockByComponent);
    }
}
