/*
 * Container data for an Open Bus pin group, holding a designator string and a harness type string.
 * CopyFieldsTo copies the base fields first and transfers these two only when the target is an
 * ISchDataOpenBusPinGroup. SetDefault resets both to empty strings after the base defaults. A
 * newly constructed group leaves them null until SetDefault or a setter runs.
 */
namespace Melnotro.Sch.DataModel.Objects
{
    using DataModel.Interfaces;
    using Melnotro.Sch.Interfaces.Objects;
    using RT_SchDataModel;
    using Rt_Schematic;

    /// <summary>
    ///     Specifies Open Bus Pin Group data.
    /// </summary>
    public class SchDataOpenBusPinGroup : SchDataContainer, ISchDataOpenBusPinGroup
    {
        private string designator;

        private string harnessType;

        public SchDataOpenBusPinGroup(ISch_BasicContainer owner, TObjectId objectId) :
            base(owner, objectId)
        {
        }

        public string GetDesignator()
        {
            return designator;
        }

        public string GetHarnessType()
        {
            return harnessType;
        }

        public void SetDesignator(string argValue)
        {
            designator = argValue;
        }

        public void SetHarnessType(string argValue)
        {
            harnessType = argValue;
        }

        /// <summary>
        ///     Copies properties to another object.
        /// </summary>
        /// <param name="argDataObject">Target object.</param>
        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);
            if (!(argDataObject is ISchDataOpenBusPinGroup objGroup))
            {
                return;
            }

            // Both strings are passed as references without any trimming or validation.
            objGroup.SetDesignator(designator);
            objGroup.SetHarnessType(harnessType);
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            designator = string.Empty;
            harnessType = string.Empty;
        }
    }
}
