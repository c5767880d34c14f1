/*
 * Intermediate graphical object type with no state of its own; both its constructors hand straight
 * to SchDataGraphicalObject.
 */
using Validations = Rt_Schematic.Validations;
using Melnotro.Sch.Interfaces.Objects;
using Rt_GeneralUtils;
using Rt_Schematic;
using Consts = Rt_Schematic.Consts;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataParametrizedGroup : SchDataGraphicalObject, ISchDataParametrizedGroup
    {
        public SchDataParametrizedGroup(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }

        /// <summary>
        /// Copy constructor; all copying happens in the base, since this class adds no fields.
        /// </summary>
        public SchDataParametrizedGroup(SchDataParametrizedGroup dataParametrizedGroup) : base(dataParametrizedGroup)
        {
        }
    }
}
