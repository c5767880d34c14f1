/*
 * Pairs the components of two documents once, in the constructor, and exposes the result as
 * ListPairs_Components. The object has no owner document.
 */
using RT_Workspace;
using Melnotro.Dxp.Classes;

namespace Melnotro.WorkspaceManager.DataModel
{
    class ComponentMappings : Connective
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentMappings" /> class.
        /// </summary>
        public ComponentMappings( IDocument aReferenceDocument, IDocument aTargetDocument )
            : base(null)
        {
            // The comparison manager is resolved from the IoC container. The pair is built with
            // the target document first and then mapped by unique id, all between BeginComparison
            // and EndComparison. The finally block ends the comparison even if either step throws.
            var manager = Core.IoCProvider.Resolve<ComparisonManager.Interfaces.IComparisonManager>();
            manager.BeginComparison();
            try
            {
                ListPairs_Components = manager.CreateListPair_Components( aTargetDocument, aReferenceDocument);
                ListPairs_Components.RunMapByUniqueId_UseSearchLists();
            }
            finally
            {
                manager.EndComparison();
            }
        }

        #endregion Constructors

        public Comparators.Interfaces.IListPair_Components ListPairs_Components
        {
            get;
            private set;
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new ComponentMappingsAdapter(this);
        }
    }
}
