/*
 * Models a named xNet that refers to constraint nets and pin pairs only by their Guid ids, on top
 * of the node state held by its ConstraintNodesContainer base. The ids live in two sets, so adding
 * an id twice has no effect, and the Add and Remove methods return whether anything changed.
 * Import parses each DTO entry's Id string into a Guid, and export writes each id back as a bare
 * ConstraintBase carrying only that Id. Both call the base first, so the inherited state moves
 * too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintxNet : ConstraintNodesContainer, IConstraintxNet
    {
        private readonly HashSet<Guid> constraintNetsIds;

        private readonly HashSet<Guid> constraintPinPairsIds;

        public string Name { get; set; }

        public IEnumerable<Guid> ConstraintNetsIds => constraintNetsIds;

        public IEnumerable<Guid> ConstraintPinPairsIds => constraintPinPairsIds;

        public ConstraintxNet()
        {
            Name = string.Empty;
            constraintNetsIds = new HashSet<Guid>();
            constraintPinPairsIds = new HashSet<Guid>();
        }

        private ConstraintxNet(ConstraintxNet constraintxNet)
            : base(constraintxNet)
        {
            Name = constraintxNet.Name;
            // The sets are copied, so adding or removing ids on a clone leaves the original
            // untouched.
            constraintNetsIds = new HashSet<Guid>(constraintxNet.constraintNetsIds);
            constraintPinPairsIds = new HashSet<Guid>(constraintxNet.constraintPinPairsIds);
        }

        public static ConstraintxNet CreateFromDto(Dto.ConstraintxNet instance)
        {
            ConstraintxNet constraintxNet = new ConstraintxNet();
            constraintxNet.ImportFromDto(instance);
            return constraintxNet;
        }

        protected void ImportFromDto(Dto.ConstraintxNet instance)
        {
            base.ImportFromDto(instance);
            Name = instance.Name;
            // Guid.Parse throws on a null or malformed Id, failing the whole import, and an id
            // listed twice collapses into one entry.
            instance.ConstraintNets.ForEach(baseDto => constraintNetsIds.Add(Guid.Parse(baseDto.Id)));
            instance.ConstraintPinPairs.ForEach(baseDto => constraintPinPairsIds.Add(Guid.Parse(baseDto.Id)));
        }

        public ConstraintxNet Clone()
        {
            return new ConstraintxNet(this);
        }

        public Dto.ConstraintxNet CreateDtoInstance()
        {
            Dto.ConstraintxNet result = new Dto.ConstraintxNet();
            ExportToDto(result);
            return result;
        }

        protected void ExportToDto(Dto.ConstraintxNet instance)
        {
            base.ExportToDto(instance);
            instance.Name = Name;
            // Guid.ToString writes the lower-case hyphenated form, so an id read as upper-case or
            // braced text comes back in that form. The output order follows the set and need not
            // match the order the ids were read in.
            instance.ConstraintNets = constraintNetsIds
                .Select(constraintNetId => new ConstraintBase { Id = constraintNetId.ToString() }).ToList();
            instance.ConstraintPinPairs = constraintPinPairsIds
                .Select(constraintPinPairId => new ConstraintBase { Id = constraintPinPairId.ToString() }).ToList();
        }

        public bool AddConstraintNet(Guid objectId)
        {
            return constraintNetsIds.Add(objectId);
        }

        public bool RemoveConstraintNet(Guid objectId)
        {
            return constraintNetsIds.Remove(objectId);
        }

        public bool AddConstraintPinPair(Guid objectId)
        {
            return constraintPinPairsIds.Add(objectId);
        }

        public bool RemoveConstraintPinPair(Guid objectId)
        {
            return constraintPinPairsIds.Remove(objectId);
        }
    }
}
