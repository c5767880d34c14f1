/*
 * Abstract base that adds a name and a predefined flag on top of ConstraintObject. The copy
 * constructor and the DTO import and export first handle the inherited part through the base, then
 * the two added fields, so derived classes can call these members rather than copying fields
 * themselves.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public abstract class ConstraintClass : ConstraintObject, IConstraintClass
    {
        public string Name { get; set; }

        public bool IsPredefined { get; set; }

        protected ConstraintClass()
        {
            Name = string.Empty;
            IsPredefined = false;
        }

        protected ConstraintClass(ConstraintClass constraintClass) : base(constraintClass)
        {
            Name = constraintClass.Name;
            IsPredefined = constraintClass.IsPredefined;
        }

        protected void ImportFromDto(Dto.ConstraintClass instance)
        {
            ImportFromDto<Dto.Constraint>(instance);
            Name = instance.Name;
            IsPredefined = instance.IsPredefined;
        }

        protected void ExportToDto(Dto.ConstraintClass instance)
        {
            ExportToDto<Dto.Constraint>(instance);
            instance.Name = Name;
            instance.IsPredefined = IsPredefined;
        }
    }
}
