/*
 * Holds a named net group made of members, layer rules and three scope-based rule lists (preserved
 * clearance pairs, creepage and Z-axis clearance), and converts it to and from its Dto
 * counterpart. CreateFromDto builds an empty group and lets ImportFromDto replace every list,
 * while CreateDtoInstance fills a fresh Dto through ExportToDto. Clone goes through a private copy
 * constructor: members and layer rules are cloned one by one, but the three rule lists are only
 * copied into new lists, with their entries not cloned. Creepage and Z-axis rules carry only a
 * target scope and a distance, and preserved rules carry a from/to scope pair.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintNetGroup : IConstraintNetGroup
    {
        public List<ScopePair> PreservedClearanceRules { get; set; }
        public List<CreepageRuleInfo> CreepageRules { get; set; }
        public List<ZAxisClearanceRuleInfo> ZAxisClearanceRules { get; set; }
        public List<ConstraintNetGroupMember> Members { get; set; }
        public List<ConstraintNetGroupLayerRule> Rules { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Name and all five lists start non-null, so a fresh group can go straight to ExportToDto,
        /// which calls Select on each list.
        /// </summary>
        public ConstraintNetGroup()
        {
            // Initializations
            Name = string.Empty;
            Members = new List<ConstraintNetGroupMember>();
            Rules = new List<ConstraintNetGroupLayerRule>();
            PreservedClearanceRules = new List<ScopePair>();
            CreepageRules = new List<CreepageRuleInfo>();
            ZAxisClearanceRules = new List<ZAxisClearanceRuleInfo>();
        }

        // Clone constructor
        private ConstraintNetGroup(ConstraintNetGroup constraintNetGroup)
        {
            Name = constraintNetGroup.Name;
            // Each member and layer rule is cloned so that edits made through the copy's elements
            // do not reach the source group.
            Members = constraintNetGroup.Members
                .Select(member => member.Clone())
                .ToList();

            Rules = constraintNetGroup.Rules
                .Select(rule => rule.Clone())
                .ToList();

            // ToList gives the copy its own list, so adding or removing entries does not affect
            // the source, but the entries themselves are not cloned.
            PreservedClearanceRules = constraintNetGroup.PreservedClearanceRules
                .ToList();

            CreepageRules = constraintNetGroup.CreepageRules
                .ToList();

            ZAxisClearanceRules = constraintNetGroup.ZAxisClearanceRules
                .ToList();
        }

        /// <summary>
        /// Starts from the default constructor, so Name and the lists are set before ImportFromDto
        /// replaces them.
        /// </summary>
        public static ConstraintNetGroup CreateFromDto(Dto.ConstraintNetGroup instance)
        {
            var netGroup = new ConstraintNetGroup();
            netGroup.ImportFromDto(instance);
            return netGroup;
        }

        public virtual ConstraintNetGroup Clone()
        {
            return new ConstraintNetGroup(this);
        }

        public Dto.ConstraintNetGroup CreateDtoInstance()
        {
            var instance = new Dto.ConstraintNetGroup();
            ExportToDto(instance);
            return instance;
        }

        private void ImportFromDto(Dto.ConstraintNetGroup instance)
        {
            Name = instance.Name;
            // Each list is replaced with a new one built from the Dto rather than appended to. A
            // null list in the Dto would make Select throw.
            Members = instance.Members
                .Select(ConstraintNetGroupMember.CreateFromDto)
                .ToList();

            Rules = instance.Rules
                .Select(ConstraintNetGroupLayerRule.CreateFromDto)
                .ToList();

            // The Dto names this list PreservedConstraintRules, and it maps onto
            // PreservedClearanceRules here and back again in ExportToDto.
            PreservedClearanceRules = instance.PreservedConstraintRules
                .Select(pair => new ScopePair(pair.FromScope, pair.ToScope))
                .ToList();

            CreepageRules = instance.CreepageRules
                .Select(pair => new CreepageRuleInfo(pair.ToScope, pair.Distance))
                .ToList();

            ZAxisClearanceRules = instance.ZAxisClearanceRules
                .Select(pair => new ZAxisClearanceRuleInfo(pair.ToScope, pair.Distance))
                .ToList();
        }

        /// <summary>
        /// Mirrors ImportFromDto field for field, so an export followed by CreateFromDto gives back
        /// the same name, members, rules and rule values.
        /// </summary>
        private void ExportToDto(Dto.ConstraintNetGroup instance)
        {
            instance.Name = Name;
            instance.Members = Members
                .Select(constraintNode => constraintNode.CreateDtoInstance())
                .ToList();

            instance.Rules = Rules
                .Select(constraintNet => constraintNet.CreateDtoInstance())
                .ToList();

            instance.PreservedConstraintRules = PreservedClearanceRules
                .Select(pair => new Dto.ConstraintNetGroupPreservedScope()
                {
                    FromScope = pair.FromScope,
                    ToScope = pair.ToScope
                }).ToList();

            instance.CreepageRules = CreepageRules
                .Select(pair => new Dto.ConstraintNetGroupCreepage()
                {
                    ToScope = pair.ToScope,
                    Distance = pair.Distance
                }).ToList();

            instance.ZAxisClearanceRules = ZAxisClearanceRules
                .Select(pair => new Dto.ConstraintNetGroupZAxisClearance()
                {
                    ToScope = pair.ToScope,
                    Distance = pair.Distance
                }).ToList();
        }
    }
}
