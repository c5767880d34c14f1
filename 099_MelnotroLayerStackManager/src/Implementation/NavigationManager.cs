/*
 * Holds a startup substack id, branch section id and tab id. Each getter returns whatever its
 * setter last stored, and each is null until set.
 */
using Melnotro.LayerStackManager.Services;
using System;

namespace Melnotro.LayerStackManager.Implementation
{
    public class NavigationManager : INavigationManager
    {
        private string viewId;
        private Guid? substackId;
        private BranchSectionId? branchSectionId;

        public void SetStartupSubstack(Guid? id)
        {
            substackId = id;
        }

        public Guid? GetSubStack()
        {
            return substackId;
        }

        public void SetStartupBranchSection(BranchSectionId? id)
        {
            branchSectionId = id;
        }

        public BranchSectionId? GetBranchSection()
        {
            return branchSectionId;
        }

        public void SetStartupTab(string id)
        {
            viewId = id;
        }

        public string GetStartupTab()
        {
            return viewId;
        }

        /// <summary>
        /// Clears only the tab id, to an empty string rather than null; the substack and branch
        /// section ids keep their values.
        /// </summary>
        public void Dispose()
        {
            viewId = string.Empty;
        }
    }
}
