/*
 * Wraps one net group member, stored as a single packed scope string that is copied unchanged to
 * and from the Dto's ScopeData. Clone copies that string, so a cloned member is independent of its
 * source.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintNetGroupMember : IConstraintNetGroupMember
    {
        /// <summary>
        /// Treated as opaque here: no code in this class parses or checks it, and it starts as an
        /// empty string.
        /// </summary>
        public string PackedScopeData { get; set; }

        public ConstraintNetGroupMember()
        {
            PackedScopeData = string.Empty;
        }

        // Clone constructor
        private ConstraintNetGroupMember(ConstraintNetGroupMember member)
        {
            PackedScopeData = member.PackedScopeData;
        }

        public static ConstraintNetGroupMember CreateFromDto(Dto.ConstraintNetGroupMember instance)
        {
            var member = new ConstraintNetGroupMember();
            member.ImportFromDto(instance);
            return member;
        }

        public virtual ConstraintNetGroupMember Clone()
        {
            return new ConstraintNetGroupMember(this);
        }

        public Dto.ConstraintNetGroupMember CreateDtoInstance()
        {
            var instance = new Dto.ConstraintNetGroupMember();
            ExportToDto(instance);
            return instance;
        }

        private void ImportFromDto(Dto.ConstraintNetGroupMember instance)
        {
            PackedScopeData = instance.ScopeData;
        }

        private void ExportToDto(Dto.ConstraintNetGroupMember instance)
        {
            instance.ScopeData = PackedScopeData;
        }
    }
}
