/*
 * Holds one differential pair constraint: a name, the ids of its positive and negative nets, and a
 * set of observed directive parameter ids. CreateFromDto builds an empty instance and fills it
 * through ImportFromDto, and CreateDtoInstance goes the other way through ExportToDto. Both handle
 * the shared constraint fields first and then the pair's own. Net references cross the DTO
 * boundary as strings inside ConstraintBase objects and are held here as Guids. Clone goes through
 * a private copy constructor that gives the copy its own id set.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Constraints.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintDifferentialPair : ConstraintObject, IConstraintDifferentialPair
    {
        /// <summary>
        /// Set semantics mean adding an id already present does nothing and returns false, and
        /// removing an absent id also returns false.
        /// </summary>
        private readonly HashSet<string> observedDirectiveParamsUniqueIds;

        /// <summary>
        /// Live view of the set, so later Add and Remove calls show through it; changing the set
        /// while a caller enumerates this view makes the enumerator throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerable<string> ObservedDirectiveParamsUniqueIds => observedDirectiveParamsUniqueIds;

        public string Name { get; set; }
        public Guid PositiveConstraintNetId { get; set; }
        public Guid NegativeConstraintNetId { get; set; }

        public ConstraintDifferentialPair()
        {
            // Name starts non-null, and both net ids stay Guid.Empty until they are set or
            // imported.
            Name                              = string.Empty;
            observedDirectiveParamsUniqueIds = new HashSet<string>();
        }
        
        private ConstraintDifferentialPair(ConstraintDifferentialPair constraintDifferentialPair) : base(constraintDifferentialPair)
        {
            Name                              = constraintDifferentialPair.Name;
            PositiveConstraintNetId           = constraintDifferentialPair.PositiveConstraintNetId;
            NegativeConstraintNetId           = constraintDifferentialPair.NegativeConstraintNetId;
            // A new set is built so that adding or removing ids on the clone leaves the source
            // untouched; Guids are values and strings are immutable, so the other copied fields
            // need no such step.
            observedDirectiveParamsUniqueIds = new HashSet<string>(constraintDifferentialPair.observedDirectiveParamsUniqueIds);
        }

        public static ConstraintDifferentialPair CreateFromDto(Dto.ConstraintDifferentialPair instance)
        {
            var constraintDifferentialPairDto = new ConstraintDifferentialPair();
            constraintDifferentialPairDto.ImportFromDto(instance);
            return constraintDifferentialPairDto;
        }

        protected new void ImportFromDto(Dto.ConstraintDifferentialPair instance)
        {
            // Shared constraint fields are imported first through the generic overload typed to
            // Dto.Constraint, and the pair's own fields follow.
            this.ImportFromDto<Dto.Constraint>(instance);

            Name = instance.Name;
            // Guid.Parse throws on a null or malformed id, and the exception escapes
            // CreateFromDto, so no half-filled instance is returned.
            PositiveConstraintNetId = Guid.Parse(instance.PositiveConstraintNet.Id);
            NegativeConstraintNetId = Guid.Parse(instance.NegativeConstraintNet.Id);
            // Duplicates in the incoming list collapse into one entry.
            observedDirectiveParamsUniqueIds.AddRange(instance.ObservedDirectiveParamsUniqueIds);
        }

        public ConstraintDifferentialPair Clone()
        {
            return new ConstraintDifferentialPair(this);
        }

        public Dto.ConstraintDifferentialPair CreateDtoInstance()
        {
            var constraintDifferentialPairDto = new Dto.ConstraintDifferentialPair();
            ExportToDto(constraintDifferentialPairDto);
            return constraintDifferentialPairDto;
        }

        protected new void ExportToDto(Dto.ConstraintDifferentialPair instance)
        {
            this.ExportToDto<Dto.Constraint>(instance);

            instance.Name = Name;
            // Each net goes out as a ConstraintBase carrying only its id in Guid.ToString form,
            // which Guid.Parse in ImportFromDto reads back to the same Guid.
            instance.PositiveConstraintNet = new Dto.ConstraintBase { Id = PositiveConstraintNetId.ToString() };
            instance.NegativeConstraintNet = new Dto.ConstraintBase { Id = NegativeConstraintNetId.ToString() };
            // A fresh list is handed over, in the set's unspecified order, so later edits to the
            // set do not reach the DTO.
            instance.ObservedDirectiveParamsUniqueIds = observedDirectiveParamsUniqueIds.ToList();
        }
        
        public bool AddObservedDirectiveUniqueId(string directiveUniqueId)
        {
            return observedDirectiveParamsUniqueIds.Add(directiveUniqueId);
        }

        public bool RemoveObservedDirectiveUniqueId(string directiveUniqueId)
        {
            return observedDirectiveParamsUniqueIds.Remove(directiveUniqueId);
        }
    }
}
