/*
 * Groups differential pairs into a constraint class by keeping a set of member pair Guids
 * alongside a set of observed directive parameter ids. The base class handles the shared class
 * fields in both directions. ImportFromDto then parses each member reference's string id into a
 * Guid, and ExportToDto turns each Guid back into a ConstraintBase that holds only that id. After
 * construction, membership changes through ImportFromDto and the Add and Remove methods. Clone,
 * import and export each build new collections rather than share them.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Constraints.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintDifferentialPairClass : ConstraintClass, IConstraintDifferentialPairClass
    {
        /// <summary>
        /// Holds only the ids of member pairs, not the pair objects, and a duplicate id is stored
        /// once.
        /// </summary>
        private readonly HashSet<Guid> constraintDifferentialPairsIds;
        private readonly HashSet<string> observedDirectiveParamsUniqueIds;

        /// <summary>
        /// These are live views of the private sets; callers cannot add through IEnumerable without
        /// a cast, so membership changes go through the methods below.
        /// </summary>
        public IEnumerable<Guid> ConstraintDifferentialPairsIds => constraintDifferentialPairsIds;
        public IEnumerable<string> ObservedDirectiveParamsUniqueIds => observedDirectiveParamsUniqueIds;

        public ConstraintDifferentialPairClass()
        {
            constraintDifferentialPairsIds   = new HashSet<Guid>();
            observedDirectiveParamsUniqueIds = new HashSet<string>();
        }
        
        private ConstraintDifferentialPairClass(ConstraintDifferentialPairClass constraintDifferentialPairClass) : base(constraintDifferentialPairClass)
        {
            // Copies both sets so that the clone's membership can change independently of the
            // source.
            constraintDifferentialPairsIds   = new HashSet<Guid>(constraintDifferentialPairClass.constraintDifferentialPairsIds);
            observedDirectiveParamsUniqueIds = new HashSet<string>(constraintDifferentialPairClass.observedDirectiveParamsUniqueIds);
        }

        public static ConstraintDifferentialPairClass CreateFromDto(Dto.ConstraintDifferentialPairClass instance)
        {
            var constraintDifferentialPairClassDto = new ConstraintDifferentialPairClass();
            constraintDifferentialPairClassDto.ImportFromDto(instance);
            return constraintDifferentialPairClassDto;
        }

        protected new void ImportFromDto(Dto.ConstraintDifferentialPairClass instance)
        {
            base.ImportFromDto(instance);
            // Each reference's Id must parse as a Guid, or Guid.Parse throws and CreateFromDto
            // fails; repeated ids end up once in the set.
            instance.ConstraintDifferentialPairs.ForEach(baseDto => { constraintDifferentialPairsIds.Add(Guid.Parse(baseDto.Id)); });
            observedDirectiveParamsUniqueIds.AddRange(instance.ObservedDirectiveParamsUniqueIds);
        }

        /// <summary>
        /// Hides the base Clone with new, so a call made through a ConstraintClass reference runs
        /// the base version, not this one.
        /// </summary>
        public new ConstraintDifferentialPairClass Clone()
        {
            return new ConstraintDifferentialPairClass(this);
        }

        public new Dto.ConstraintDifferentialPairClass CreateDtoInstance()
        {
            var constraintDifferentialPairClassDto = new Dto.ConstraintDifferentialPairClass();
            ExportToDto(constraintDifferentialPairClassDto);
            return constraintDifferentialPairClassDto;
        }

        protected new void ExportToDto(Dto.ConstraintDifferentialPairClass instance)
        {
            base.ExportToDto(instance);
            // Member ids become a new list of ConstraintBase objects with string ids in set order;
            // for example, a class with one member yields one entry whose Id is that Guid's
            // hyphenated form.
            instance.ConstraintDifferentialPairs = constraintDifferentialPairsIds
                .Select(constraintDifferentialPairId => new Dto.ConstraintBase { Id = constraintDifferentialPairId.ToString() })
                .ToList();
            instance.ObservedDirectiveParamsUniqueIds = observedDirectiveParamsUniqueIds.ToList();
        }
        
        public bool AddConstraintDifferentialPair(Guid objectId)
        {
            // A pair already in the class returns false here before Add is reached; otherwise Add
            // stores the id and returns true.
            if (constraintDifferentialPairsIds.Contains(objectId)){
                return false;
            }

            return constraintDifferentialPairsIds.Add(objectId);
        }

        public bool RemoveConstraintDifferentialPair(Guid objectId)
        {
            // Returns false when the id was not a member, which lets callers tell a real removal
            // from none.
            return constraintDifferentialPairsIds.Remove(objectId);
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
