/*
 * Holds a named constraint set on top of the shared ConstraintObject state, adding a set type and
 * an origin board id, and converts it to and from the generic Dto.ConstraintSet. CreateFromDto and
 * CreateDtoInstance wrap the protected ImportFromDto and ExportToDto pair. Each of those calls the
 * base version first, so the inherited fields move with the three added here. Clone goes through
 * the protected copy constructor, which likewise chains to the base copy.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintSet : ConstraintObject, IConstraintSet
    {
        public string Name { get; set; }

        public RT_SchConstraintsManager.TConstraintSetType ConstraintSetType { get; set; }

        public string OriginBoardId { get; set; }

        public ConstraintSet()
        {
            Name = string.Empty;
            ConstraintSetType = RT_SchConstraintsManager.TConstraintSetType.CSP_SourceConstraintSetPart;
            OriginBoardId = string.Empty;
        }

        protected ConstraintSet(ConstraintSet constraintSet)
            : base(constraintSet)
        {
            Name = constraintSet.Name;
            ConstraintSetType = constraintSet.ConstraintSetType;
            OriginBoardId = constraintSet.OriginBoardId;
        }

        public static ConstraintSet CreateFromDto(Dto.ConstraintSet<Dto.Constraint> instance)
        {
            ConstraintSet result = new ConstraintSet();
            result.ImportFromDto(instance);
            return result;
        }

        public virtual T Clone<T>() where T : ConstraintSet
        {
            return new ConstraintSet(this) as T;
        }

        public virtual Dto.ConstraintSet<T> CreateDtoInstance<T>() where T : Dto.Constraint
        {
            Dto.ConstraintSet<T> result = new Dto.ConstraintSet<T>();
            ExportToDto(result);
            return result;
        }

        protected void ImportFromDto<T>(Dto.ConstraintSet<T> instance) where T : Dto.Constraint
        {
            base.ImportFromDto(instance);
            Name = instance.Name;
            // The int is cast without a range check, so a value with no matching enum member is
            // kept as that number and ExportToDto writes it back unchanged.
            ConstraintSetType = (RT_SchConstraintsManager.TConstraintSetType)instance.ConstraintSetType;
            // A missing board id is stored as empty, so a later export writes an empty string
            // instead of null.
            OriginBoardId = instance.OriginBoardId ?? string.Empty;
        }

        protected void ExportToDto<T>(Dto.ConstraintSet<T> instance) where T : Dto.Constraint
        {
            base.ExportToDto(instance);
            instance.Name = Name;
            instance.ConstraintSetType = (int)ConstraintSetType;
            instance.OriginBoardId = OriginBoardId;
        }
    }
}
