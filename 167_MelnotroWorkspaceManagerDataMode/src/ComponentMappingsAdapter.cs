/*
 * Exposes how ComponentMappings paired components through its ListPairs_Components list. It gives
 * counts and items for matched pairs, for source components left unmatched and for target
 * components left unmatched. A matched pair supplies its reference object as the source and its
 * target object as the target. Every returned object is cast straight to IComponent rather than
 * converted through ObjectSupports.
 */
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ComponentMappingsAdapter : ConnectiveAdapter, IComponentMappings
    {
        public ComponentMappingsAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }

        private ComponentMappings AdaptedObject => GetAdaptedObject<ComponentMappings>();

        public int DM_MatchedComponentCount() => AdaptedObject.ListPairs_Components.GetMatchedPairCount();
        public IComponent DM_MatchedSourceComponent(int argIndex) => (IComponent)AdaptedObject.ListPairs_Components.GetMatchedPair(argIndex).GetReferenceObject();
        public IComponent DM_MatchedTargetComponent(int argIndex) => (IComponent)AdaptedObject.ListPairs_Components.GetMatchedPair(argIndex).GetTargetObject();
        /// <summary>
        /// Unmatched source components are the list's unmatched reference objects, so pair this
        /// with DM_UnmatchedSourceComponentCount when iterating.
        /// </summary>
        public IComponent DM_UnmatchedSourceComponent(int argIndex) => (IComponent)AdaptedObject.ListPairs_Components.GetUnMatchedReferenceObject(argIndex);
        public int DM_UnmatchedSourceComponentCount() => AdaptedObject.ListPairs_Components.GetUnMatchedReferenceObjectCount();
        public IComponent DM_UnmatchedTargetComponent(int argIndex) => (IComponent)AdaptedObject.ListPairs_Components.GetUnMatchedTargetObject(argIndex);
        public int DM_UnmatchedTargetComponentCount() => AdaptedObject.ListPairs_Components.GetUnMatchedTargetObjectCount();
    }
}
