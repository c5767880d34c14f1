/*
 * Holds constraints in a dictionary keyed by Guid, together with a Kind number, and converts them
 * to and from Dto.ConstraintsGroup. Import builds each member through Constraint.CreateFromDto,
 * and export builds each through its CreateDtoInstance. Clone copies every constraint through its
 * own Clone, so the copy can be edited without touching the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintsGroup
    {
        private readonly Dictionary<Guid, Constraint> constraints;

        /// <summary>
        /// A live view over the dictionary's values: later Add and Remove calls show through it,
        /// and changing the group while enumerating it throws.
        /// </summary>
        public IEnumerable<IConstraint> Constraints => constraints.Values;

        public int Kind { get; set; }

        public ConstraintsGroup()
        {
            constraints = new Dictionary<Guid, Constraint>();
        }

        private ConstraintsGroup(ConstraintsGroup other)
        {
            Kind = other.Kind;
            // Each copy is keyed by its own ObjectId rather than by the key its original was added
            // under, and two constraints sharing an ObjectId make ToDictionary throw.
            constraints = other.constraints.Values.Select(c => c.Clone<Constraint>()).ToDictionary(c => c.ObjectId);
        }

        public static ConstraintsGroup CreateFromDto(Dto.ConstraintsGroup instance)
        {
            ConstraintsGroup result = new ConstraintsGroup();
            result.ImportFromDto(instance);
            return result;
        }

        protected void ImportFromDto(Dto.ConstraintsGroup instance)
        {
            Kind = instance.Kind;
            instance.Constraints
                .Select(Constraint.CreateFromDto)
                .ForEach(c => constraints.Add(c.ObjectId, c));
        }

        public ConstraintsGroup Clone()
        {
            return new ConstraintsGroup(this);
        }

        public Dto.ConstraintsGroup CreateDtoInstance()
        {
            Dto.ConstraintsGroup result = new Dto.ConstraintsGroup();
            ExportToDto(result);
            return result;
        }

        protected void ExportToDto(Dto.ConstraintsGroup instance)
        {
            instance.Kind = Kind;
            instance.Constraints = constraints.Values.Select(c => c.CreateDtoInstance<Dto.Constraint>()).ToList();
        }

        public bool TryGetValue(Guid guid, out Constraint constraint)
        {
            return constraints.TryGetValue(guid, out constraint);
        }

        public void Add(Guid guid, Constraint constraint)
        {
            // Throws if the key is already present, and the key is not checked against the
            // constraint's ObjectId.
            constraints.Add(guid, constraint);
        }

        public bool Remove(Guid guid)
        {
            return constraints.Remove(guid);
        }
    }
}
