/*
 * Graphical data object that fixes its owner part id and save index at zero when built and ignores
 * owner updates coming from object lists.
 */
using Validations = Rt_Schematic.Validations;
using Rt_GeneralUtils;
using RT_SchDataModel;
using RT_SchEditorGeometry;
using Rt_Schematic;
using Rt_Schematic.XmlSchema;

using Consts = Rt_Schematic.Consts;

using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataParameterList : SchDataGraphicalObject, ISchDataParameterList
    {
        public SchDataParameterList(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) :
            base(owner, objectId)
        {
            SetOwnerPartId(0);
            SetIndexInSheetForSave(0);
        }


        /// <summary>
        /// Left empty without calling the base, so owner updates from a list have no effect on this
        /// object.
        /// </summary>
        public override void UpdateOwner(ISchDataObjectList argList)
        {
        }
    }
}
