/*
 * Wraps the node container as a net constraint and adds a DTO factory, a DTO export and a
 * copy-based Clone; the import and export field work comes from the base class.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintNet : ConstraintNodesContainer, IConstraintNet
    {
        public ConstraintNet()
        { }

        protected ConstraintNet(ConstraintNet constraintNet) : base(constraintNet)
        { }

        public static ConstraintNet CreateFromDto(Dto.ConstraintNet instance)
        {
            var constraintNetDto = new ConstraintNet();
            constraintNetDto.ImportFromDto(instance);
            return constraintNetDto;
        }
        
        /// <summary>
        /// The copy is always a plain ConstraintNet, so the as cast gives null when T is a type
        /// derived from ConstraintNet.
        /// </summary>
        public virtual T Clone<T>() where T : ConstraintNet
        {
            return new ConstraintNet(this) as T;
        }
        
        public Dto.ConstraintNet CreateDtoInstance()
        {
            var constraintNetDto = new Dto.ConstraintNet();
            ExportToDto(constraintNetDto);
            return constraintNetDto;
        }
    }
}
