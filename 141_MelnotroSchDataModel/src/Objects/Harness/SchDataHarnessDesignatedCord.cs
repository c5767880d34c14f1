/*
 * Wire-based harness cord that carries its own designator, comment and description child objects
 * plus two designator flags. The constructor builds the three children with no owner, names them,
 * hides the comment and description, and gives the designator the default text passed in.
 * GetFieldObjects yields them after the base wire's field objects, so code that walks field
 * objects reaches them too. CopyFieldsTo and SetDefault handle only the two flags, and the
 * children are reached through their get and set methods.
 */
using System.Collections.Generic;


using RT_Memberwise;
using RT_Memberwise.Enums;
using RT_SchDataModel;

using Rt_Schematic;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;


namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public class SchDataHarnessDesignatedCord : SchDataWire, ISchDataHarnessDesignatedCord
    {
        private ISchDataDesignator designator;
        private ISchDataParameter comment;
        private ISchDataParameter description;

        public bool DesignatorLocked { get; set; }
        public bool ShouldSetDesignatorVisible { get; set; }

        public SchDataHarnessDesignatedCord(ISch_BasicContainer owner, TObjectId objectId, string defaultDesignator) : base(owner, objectId)
        {
            comment = new SchDataParameter(null, TObjectId.eParameter);
            comment.SetName("Comment");
            comment.SetIsHidden(true);

            designator = new SchDataDesignator(null, TObjectId.eDesignator);
            designator.SetName("Designator");
            designator.SetText(defaultDesignator);

            description = new SchDataParameter(null, TObjectId.eParameter);
            description.SetName("Description");
            description.SetIsHidden(true);
        }

        public virtual ISchDataDesignator GetDesignator() { return designator; }
        public virtual void SetDesignator(ISchDataDesignator value) { designator = value; }

        public virtual ISchDataParameter GetComment() { return comment; }
        public virtual ISchDataParameter GetDescription() { return description; }

        public virtual void SetComment(ISchDataParameter value) { comment = value; }
        public virtual void SetDescription(ISchDataParameter value) { description = value; }

        /// <summary>
        /// The order is the base field objects first, then designator, comment and description;
        /// whatever object a setter last put in place is what gets yielded.
        /// </summary>
        public override IEnumerable<ISchDataObject> GetFieldObjects()
        {
            foreach (var fieldObject in base.GetFieldObjects())
                yield return fieldObject;

            yield return designator;
            yield return comment;
            yield return description;
        }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);

            if (dataObject is ISchDataHarnessDesignatedCord harnessDocument)
            {
                harnessDocument.DesignatorLocked = DesignatorLocked;
                harnessDocument.ShouldSetDesignatorVisible = ShouldSetDesignatorVisible;                
            }
        }

        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);

            // Both flags start out cleared.
            DesignatorLocked = false;
            ShouldSetDesignatorVisible = false;
        }
    }
}
