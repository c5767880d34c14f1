/*
 * Holds the predefined flag, the PCB liveness flag and the child scopes that scope and scope group
 * data share; the member list is created on the first AddMember call, and until then Members
 * yields an empty sequence.
 */
namespace Melnotro.ConstraintsManager.Implementation.Scopes
{
    using System.Collections.Generic;
    using System.Linq;

    public class BaseScopeData
    {
        private List<BaseScopeData> members;

        public BaseScopeData(bool isPredefined)
        {
            this.IsPredefined = isPredefined;
        }

        public bool IsPredefined { get; }

        public bool IsAliveOnPcb { get; set; }

        public IEnumerable<BaseScopeData> Members => this.members ?? Enumerable.Empty<BaseScopeData>();

        public void AddMember(BaseScopeData member)
        {
            if (this.members == null)
            {
                this.members = new List<BaseScopeData>();
            }

            this.members.Add(member);
        }
    }
}
