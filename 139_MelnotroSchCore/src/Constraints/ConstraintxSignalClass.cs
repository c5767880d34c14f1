/*
 * Models an xSignal class: a ConstraintClass that also refers to pin pairs by Guid id. The ids are
 * kept in a set, so adding an id twice has no effect and the Add and Remove methods return whether
 * the set changed. Import and export call the base first. Import then turns each DTO entry's Id
 * into a Guid, and export turns each Guid back into a bare ConstraintBase holding only the Id.
 * Unlike ConstraintxNetClass.CreateFromDto, no scope expressions are rewritten after import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintxSignalClass : ConstraintClass, IConstraintxSignalClass
    {
        private readonly HashSet<Guid> constraintPinPairsIds;

        public IEnumerable<Guid> ConstraintPinPairsIds => constraintPinPairsIds;

        public ConstraintxSignalClass()
        {
            constraintPinPairsIds = new HashSet<Guid>();
        }

        private ConstraintxSignalClass(ConstraintxSignalClass constraintxSignalClass)
            : base(constraintxSignalClass)
        {
            // Copying the set keeps pin-pair edits on a clone from reaching the original.
            constraintPinPairsIds = new HashSet<Guid>(constraintxSignalClass.constraintPinPairsIds);
        }

        public static ConstraintxSignalClass CreateFromDto(Dto.ConstraintxSignalClass instance)
        {
            ConstraintxSignalClass constraintxSignalClass = new ConstraintxSignalClass();
            constraintxSignalClass.ImportFromDto(instance);
            return constraintxSignalClass;
        }

        protected void ImportFromDto(Dto.ConstraintxSignalClass instance)
        {
            base.ImportFromDto(instance);
            // Guid.Parse throws on a null or malformed Id, so a single bad entry fails the import.
            instance.ConstraintPinPairs.ForEach(baseDto => constraintPinPairsIds.Add(Guid.Parse(baseDto.Id)));
        }

        public ConstraintxSignalClass Clone()
        {
            return new ConstraintxSignalClass(this);
        }

        public Dto.ConstraintxSignalClass CreateDtoInstance()
        {
            Dto.ConstraintxSignalClass result = new Dto.ConstraintxSignalClass();
            ExportToDto(result);
            return result;
        }

        protected void ExportToDto(Dto.ConstraintxSignalClass instance)
        {
            base.ExportToDto(instance);
            // Ids are written in the set's enumeration order and in the lower-case hyphenated Guid
            // form.
            instance.ConstraintPinPairs = constraintPinPairsIds
                .Select(constraintPinPairId => new ConstraintBase { Id = constraintPinPairId.ToString() }).ToList();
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
