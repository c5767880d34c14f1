/*
 * Describes one constraint node by its object id, the unique ids of a pin and its component, and
 * its from-to index, role and order id, and converts it to and from a Dto. On the Dto side the id
 * is a string and the role is an int, so import parses and casts, and export formats and casts
 * back.
 */
using Melnotro.Sch.Core.Constraints.Interfaces;
using System;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintNode : IConstraintNode
    {
        // Properties
        public Guid ObjectId { get; set; }
        public string PinUniqueId { get; set; }
        public string ComponentUniqueId { get; set; }
        public int FromToIndex { get; set; }
        public RT_SchConstraintsManager.TConstraintFromToRole FromToRole { get; set; }
        public int FromToOrderId { get; set; }

        /// <summary>
        /// Index and order id default to -1 and the role to Discrete, so a node that has not been
        /// placed in a from-to has these values.
        /// </summary>
        public ConstraintNode()
        {
            ObjectId = Guid.Empty;
            PinUniqueId = string.Empty;
            ComponentUniqueId = string.Empty;
            FromToIndex = -1;
            FromToRole = RT_SchConstraintsManager.TConstraintFromToRole.Discrete;
            FromToOrderId = -1;
        }

        /// <summary>
        /// Unlike the other constraint classes, this copy constructor is public. Clone uses it to
        /// copy all six values.
        /// </summary>
        public ConstraintNode(ConstraintNode constraintNode)
        {
            ObjectId = constraintNode.ObjectId;
            PinUniqueId = constraintNode.PinUniqueId;
            ComponentUniqueId = constraintNode.ComponentUniqueId;
            FromToIndex = constraintNode.FromToIndex;
            FromToRole = constraintNode.FromToRole;
            FromToOrderId = constraintNode.FromToOrderId;
        }

        // Create from DTO
        public static ConstraintNode CreateFromDto(Dto.ConstraintNode instance)
        {
            var node = new ConstraintNode();
            node.ImportFromDto(instance);
            return node;
        }

        // Import from DTO
        protected void ImportFromDto(Dto.ConstraintNode instance)
        {
            // Guid.Parse throws if the Dto Id is null or not a valid GUID string, so a malformed
            // node stops the import.
            ObjectId = Guid.Parse(instance.Id);
            PinUniqueId = instance.PinUniqueId;
            ComponentUniqueId = instance.ComponentUniqueId;
            FromToIndex = instance.FromToIndex;
            // The int is cast with no range check, so a value outside the enum's defined members
            // is stored as it is.
            FromToRole = (RT_SchConstraintsManager.TConstraintFromToRole)instance.FromToRole;
            FromToOrderId = instance.FromToOrderId;
        }

        public ConstraintNode Clone()
        {
            return new ConstraintNode(this);
        }

        // Create DTO instance
        public Dto.ConstraintNode CreateDtoInstance()
        {
            var instance = new Dto.ConstraintNode();
            ExportToDto(instance);
            return instance;
        }

        // Export to DTO
        protected void ExportToDto(Dto.ConstraintNode instance)
        {
            // Guid.ToString() writes the hyphenated 36-character form, which Guid.Parse in
            // ImportFromDto reads back.
            instance.Id = ObjectId.ToString();
            instance.PinUniqueId = PinUniqueId;
            instance.ComponentUniqueId = ComponentUniqueId;
            instance.FromToIndex = FromToIndex;
            instance.FromToRole = (int)FromToRole;
            instance.FromToOrderId = FromToOrderId;
        }
    }
}
