/*
 * Stores component issues and answers queries for all of them or for one component.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Validation
{
    public class BomIssueSet : IBomIssueSet
    {
        private readonly List<IBomComponentIssue> all;

        public BomIssueSet()
        {
            this.all = new List<IBomComponentIssue>();
        }

        public void Assign(IEnumerable<IBomComponentIssue> issues)
        {
            all.Assign(issues);            
        }

        /// <summary>
        /// A read-only view over the live list, so it reflects later Assign calls.
        /// </summary>
        public IReadOnlyList<IBomComponentIssue> All => all.AsReadOnly();

        /// <summary>
        /// Compares components by reference and returns a separate snapshot list.
        /// </summary>
        public IReadOnlyList<IBomComponentIssue> For(IBomComponent component) => all.Where(issue => issue.Component == component).ToList().AsReadOnly();
    }
}
