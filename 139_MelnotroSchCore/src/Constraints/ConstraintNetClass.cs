/*
 * Groups nets into a constraint class that also carries a TConstraintDomain value, a set of member
 * net Guids and a set of observed directive parameter ids. Import runs the base class import
 * first, then converts the DTO's numeric domain and string net ids. Export mirrors this by writing
 * the domain as an int and each Guid as a ConstraintBase id string. Clone copies the domain and
 * builds new sets for the copy.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Constraints.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintNetClass : ConstraintClass, IConstraintNetClass
    {
        /// <summary>
        /// Stores member net ids only; Add returns false for an id already present, and Remove
        /// returns false for one that is absent.
        /// </summary>
        private readonly HashSet<Guid> constraintNetsIds;
        private readonly HashSet<string> observedDirectiveParamsUniqueIds;

        public TConstraintDomain Domain { get; set; }
        public IEnumerable<Guid> ConstraintNetsIds => constraintNetsIds;
        public IEnumerable<string> ObservedDirectiveParamsUniqueIds => observedDirectiveParamsUniqueIds;

        public ConstraintNetClass()
        {
            constraintNetsIds = new HashSet<Guid>();
            observedDirectiveParamsUniqueIds = new HashSet<string>();
        }
        
        private ConstraintNetClass(ConstraintNetClass constraintNetClass) : base(constraintNetClass)
        {
            // Domain is copied by value, and the two sets are rebuilt so that the clone and the
            // source can diverge.
            Domain = constraintNetClass.Domain;
            constraintNetsIds = new HashSet<Guid>(constraintNetClass.constraintNetsIds);
            observedDirectiveParamsUniqueIds = new HashSet<string>(constraintNetClass.observedDirectiveParamsUniqueIds);
        }

        public static ConstraintNetClass CreateFromDto(Dto.ConstraintNetClass instance)
        {
            var constraintNetClassDto = new ConstraintNetClass();
            constraintNetClassDto.ImportFromDto(instance);
            return constraintNetClassDto;
        }

        protected new void ImportFromDto(Dto.ConstraintNetClass instance)
        {
            base.ImportFromDto(instance);
            // The domain passes through a byte before the enum cast, so only the low eight bits
            // survive: in the default unchecked context an incoming 258 becomes 2, and export then
            // writes 2 back.
            this.Domain = (TConstraintDomain) ((byte) instance.Domain);
            // A malformed or null id makes Guid.Parse throw, and repeated ids collapse into one
            // entry.
            instance.ConstraintNets.ForEach(baseDto => { constraintNetsIds.Add(Guid.Parse(baseDto.Id)); });
            observedDirectiveParamsUniqueIds.AddRange(instance.ObservedDirectiveParamsUniqueIds);
        }

        public new ConstraintNetClass Clone()
        {
            return new ConstraintNetClass(this);
        }

        public new Dto.ConstraintNetClass CreateDtoInstance()
        {
            var constraintNetClassDto = new Dto.ConstraintNetClass();
            ExportToDto(constraintNetClassDto);
            return constraintNetClassDto;
        }

        protected new void ExportToDto(Dto.ConstraintNetClass instance)
        {
            base.ExportToDto(instance);
            instance.Domain = (int) this.Domain;
            // Each member Guid becomes a ConstraintBase whose Id is its string form, which the
            // Guid.Parse in ImportFromDto accepts when it is read back.
            instance.ConstraintNets = constraintNetsIds
                .Select(constraintNetId => new Dto.ConstraintBase { Id = constraintNetId.ToString() })
                .ToList();
            // Both collections go out as new lists in the sets' unspecified order, detached from
            // this instance.
            instance.ObservedDirectiveParamsUniqueIds = observedDirectiveParamsUniqueIds.ToList();
        }
        
        public bool AddConstraintNet(Guid objectId)
        {
            return constraintNetsIds.Add(objectId);
        }

        public bool RemoveConstraintNet(Guid objectId)
        {
            return constraintNetsIds.Remove(objectId);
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
