/*
 * Models an xNet class: a ConstraintClass that also refers to member xNets by Guid id, kept in a
 * set so duplicates collapse. CreateFromDto imports the DTO, then rewrites the first scope
 * expression of each imported constraint so it names the class rather than a single xNet. That
 * step must follow the import, because it reads the constraints the import adds. It runs only in
 * CreateFromDto, not in ImportFromDto or Clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintxNetClass : ConstraintClass, IConstraintxNetClass
    {
        private readonly HashSet<Guid> constraintxNetsIds;

        public IEnumerable<Guid> ConstraintxNetsIds => constraintxNetsIds;

        public ConstraintxNetClass()
        {
            constraintxNetsIds = new HashSet<Guid>();
        }

        private ConstraintxNetClass(ConstraintxNetClass constraintxNetClass)
            : base(constraintxNetClass)
        {
            constraintxNetsIds = new HashSet<Guid>(constraintxNetClass.constraintxNetsIds);
        }

        public static ConstraintxNetClass CreateFromDto(Dto.ConstraintxNetClass instance)
        {
            ConstraintxNetClass constraintxNetClass = new ConstraintxNetClass();
            constraintxNetClass.ImportFromDto(instance);
            CorrectConstraintsWithWronglySetScope(constraintxNetClass);
            return constraintxNetClass;
        }

        protected void ImportFromDto(Dto.ConstraintxNetClass instance)
        {
            base.ImportFromDto(instance);
            // Guid.Parse throws on a null or malformed Id, so one bad entry fails the whole
            // CreateFromDto.
            instance.ConstraintxNets.ForEach(baseDto => constraintxNetsIds.Add(Guid.Parse(baseDto.Id)));
        }

        private static void CorrectConstraintsWithWronglySetScope(ConstraintxNetClass constraintxNetClass)
        {
            // Only items of the concrete Constraint type are visited, and only their first scope
            // is rewritten; the second scope is left untouched.
            foreach (Constraint constraint in constraintxNetClass.Constraints.OfType<Constraint>())
            {
                string scope = constraint.Scope1Expression;
                // Scopes already naming the class are left as they are; others have each bare "InxNet"
                // renamed, e.g. "InxNet('A')" becomes "InxNetClass('A')". A null scope would throw
                // here.
                if (!scope.StartsWith("InxNetClass"))
                {
                    // The lookahead spares names already followed by Class. For example,
                    // "InxNet('A') or InxNetClass('B')" becomes "InxNetClass('A') or
                    // InxNetClass('B')", rather than the second name turning into
                    // InxNetClassClass.
                    constraint.Scope1Expression = Regex.Replace(scope, "InxNet(?!Class)", "InxNetClass");
                }
            }
        }

        public ConstraintxNetClass Clone()
        {
            return new ConstraintxNetClass(this);
        }

        public Dto.ConstraintxNetClass CreateDtoInstance()
        {
            Dto.ConstraintxNetClass result = new Dto.ConstraintxNetClass();
            ExportToDto(result);
            return result;
        }

        protected void ExportToDto(Dto.ConstraintxNetClass instance)
        {
            base.ExportToDto(instance);
            instance.ConstraintxNets = constraintxNetsIds
                .Select(constraintNetId => new ConstraintBase { Id = constraintNetId.ToString() }).ToList();
        }

        public bool AddConstraintNet(Guid objectId)
        {
            return constraintxNetsIds.Add(objectId);
        }

        public bool RemoveConstraintNet(Guid objectId)
        {
            return constraintxNetsIds.Remove(objectId);
        }
    }
}
