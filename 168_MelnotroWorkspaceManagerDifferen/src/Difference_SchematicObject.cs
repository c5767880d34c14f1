/*
 * Describes schematic object differences by object type and picks an image for them. A graphical
 * schematic entity is named by the display string for its object id and gets the image for that
 * id. A group of moved schematic objects is named by how many objects it holds. Only the first
 * document's object drives the image choice.
 */
using System;
using EDPI = Melnotro.Edp.Interfaces.V1;
using EDP = Melnotro.Edp.Classes.V1;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;
namespace Melnotro.WorkspaceManager.Differences
{
  #region Difference_SchematicObject
    internal class Difference_SchematicObject : ChangedObjectDifference
    {
        #region Constructors
        public Difference_SchematicObject(IDocument aOwnerDocument,
                TDifferenceKind aDifferenceKind,
                IDocument aDocument1,
                IDocument aDocument2,
                IDMObject aObjectInDocument1,
                IDMObject aObjectInDocument2)
            : base(aOwnerDocument,
                aDifferenceKind,
                aDocument1,
                aDocument2,
                aObjectInDocument1,
                aObjectInDocument2)
        { }
        #endregion

        /// <summary>
        /// Order matters: a graphical entity wins, then a non-empty moved group gets the fixed
        /// index 32, and anything else, including a null first side, uses the base image.
        /// </summary>
        public override int GetImageIndex_Impl()
        {
            if (ObjectInDocument1 != null)
            { 
                if (DMObjectHelper.HasSchEntity(ObjectInDocument1) && DMObjectHelper.SchEntity_IsGraphicalObject(ObjectInDocument1))
                    return WMBasicUtils.GetImageIndexFromSchematicObject(DMObjectHelper.SchEntity_ObjectId(ObjectInDocument1));
                else if (ObjectInDocument1.DM_ObjectKind() == TWorkspaceObjectId.eMovedSchObjects &&
                    ((IWrapper)ObjectInDocument1).DM_GroupedSchObjects_Count() > 0)
                    return 32;
            }
            return base.GetImageIndex_Impl();
        }

        protected override string ObjectDescriptor1()
        {
            if (ObjectInDocument1 != null)
            {
                if (DMObjectHelper.HasSchEntity(ObjectInDocument1) && DMObjectHelper.SchEntity_IsGraphicalObject(ObjectInDocument1))
                {
                    Rt_Schematic.TObjectId objId = DMObjectHelper.SchEntity_ObjectId(ObjectInDocument1);
                    return Rt_Schematic.Consts.cStringForObjectId[objId];
                }
                // A group of 3 moved objects reads "3 Moved Objects"; an empty group reads "0
                // Moved Objects", even though its image falls back to the base.
                if (ObjectInDocument1.DM_ObjectKind() == TWorkspaceObjectId.eMovedSchObjects)
                    return ((IWrapper)ObjectInDocument1).DM_GroupedSchObjects_Count().ToString() + " Moved Objects";
            }
            return String.Empty;
        }
        /// <summary>
        /// Mirrors ObjectDescriptor1 for the second document's object.
        /// </summary>
        protected override string ObjectDescriptor2()
        {
            if (ObjectInDocument2 != null)
            {
                if (DMObjectHelper.HasSchEntity(ObjectInDocument2) && DMObjectHelper.SchEntity_IsGraphicalObject(ObjectInDocument2))
                {
                    Rt_Schematic.TObjectId objId = DMObjectHelper.SchEntity_ObjectId(ObjectInDocument2);
                    return Rt_Schematic.Consts.cStringForObjectId[objId];
                }
                if (ObjectInDocument2.DM_ObjectKind() == TWorkspaceObjectId.eMovedSchObjects)
                    return ((IWrapper)ObjectInDocument2).DM_GroupedSchObjects_Count().ToString() + " Moved Objects";
            }
            return String.Empty;
        }
    }
  #endregion

}
