/*
 * Comparison callbacks for sorting system design modules, connections, blocks, pins and module
 * entries, plus a check on document kinds. Each comparer takes untyped objects and casts them, so
 * arguments of the wrong type throw, except in CompareSdModuleEntries, which treats them as equal.
 * Text keys go through DXP.StringUtils.CompareText, and ties fall through to further keys.
 */
using RT_Melnotro = Melnotro.Edp.Classes;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal static class SystemDesignUtils
    {
        /// <summary>
        /// Orders modules by their expanded board file name only.
        /// </summary>
        public static int CompareSdModules(object object1, object object2)
        {
            DMSystemDesignModule module1 = (DMSystemDesignModule)object1;
            DMSystemDesignModule module2 = (DMSystemDesignModule)object2;

            return DXP.StringUtils.CompareText(module1.GetState_ExpandedBoardFileName(),module2.GetState_ExpandedBoardFileName());
        }

        /// <summary>
        /// Orders by designator, then by ItemIndex, then pin by pin over the shorter pin list.
        /// Example: equal designators with ItemIndex 4 and 7 give -3, and lists that differ only by
        /// extra trailing pins compare as 0.
        /// </summary>
        public static int CompareSdPhysicalConnections(object object1, object object2)
        {
            DMSystemDesignPhysicalConnection con1 = (DMSystemDesignPhysicalConnection)object1;
            DMSystemDesignPhysicalConnection con2 = (DMSystemDesignPhysicalConnection)object2;

            int result = DXP.StringUtils.CompareText(con1.Designator, con2.Designator);

            if (result == 0)
            {
                // The raw ItemIndex difference is returned, not just its sign.
                result = con1.ItemIndex - con2.ItemIndex;
            }

            if (result == 0)
            {
                int count = System.Math.Min(con1.Pins.Count, con2.Pins.Count);
                for (int i = 0; i < count; i++)
                {
                    result = CompareSdPins((DMSystemDesignPin)con1.Pins[i], (DMSystemDesignPin)con2.Pins[i]);
                    if (result != 0)
                    {
                        return result;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Orders pins by component schematic id, then by pin name.
        /// </summary>
        public static int CompareSdPins(object object1, object object2)
        {
            DMSystemDesignPin pin1 = (DMSystemDesignPin)object1;
            DMSystemDesignPin pin2 = (DMSystemDesignPin)object2;

            int result = DXP.StringUtils.CompareText(pin1.ComponentSchematicId, pin2.ComponentSchematicId);
            if (result == 0)
            {
                result = DXP.StringUtils.CompareText(pin1.PinName, pin2.PinName);
            }

            return result;
        }

        /// <summary>
        /// True when the object id derived from the path is a PCB, multi-board assembly or system
        /// design document.
        /// </summary>
        public static bool IsDiagramHierarchySourceProject(string aSource)
        {
            RT_Workspace.TWorkspaceObjectId objectId = BasicUtils.GetObjectIdFromFullPath(aSource);
            
            return objectId == RT_Workspace.TWorkspaceObjectId.eIdDocumentPCB                   ||
                   objectId == RT_Workspace.TWorkspaceObjectId.eIdDocumentMBA  ||
                   objectId == RT_Workspace.TWorkspaceObjectId.eIdDocumentSystemDesign;
        }

        /// <summary>
        /// Ties on designator are broken by UniqueIdName.
        /// </summary>
        public static int CompareSdConnections(object object1, object object2)
        {
            DMSystemDesignConnection con1 = (DMSystemDesignConnection)object1;
            DMSystemDesignConnection con2 = (DMSystemDesignConnection)object2;
            int result = DXP.StringUtils.CompareText(con1.Designator, con2.Designator);
            if (result == 0)
            {
                result = DXP.StringUtils.CompareText(con1.UniqueIdName, con2.UniqueIdName);
            }
            return result;
        }

        /// <summary>
        /// Blocks with the same designator compare as equal.
        /// </summary>
        public static int CompareSdBlocks(object object1, object object2)
        {
            DMSystemDesignFunctionalBlock block1 = (DMSystemDesignFunctionalBlock)object1;
            DMSystemDesignFunctionalBlock block2 = (DMSystemDesignFunctionalBlock)object2;

            int result = DXP.StringUtils.CompareText(block1.Designator, block2.Designator);

            return result;
        }

        /// <summary>
        /// Logical designators are compared only when both entries have a component; otherwise the
        /// comparison goes straight to the entry Designator and then UniqueId. Null or non-entry
        /// arguments give 0.
        /// </summary>
        public static int CompareSdModuleEntries(object object1, object object2)
        {
            DMSystemDesignModuleEntry obj1 = object1 as DMSystemDesignModuleEntry;
            DMSystemDesignModuleEntry obj2 = object2 as DMSystemDesignModuleEntry;
            if (obj1 == null || obj2 == null)
            {
                return 0;
            }
            int result = 0;
            if (obj1.Component != null && obj2.Component != null)
            {
                result = DXP.StringUtils.CompareText(obj1.Component.LogicalDesignator, obj2.Component.LogicalDesignator);
            }
            else
            {
                result = 0;
            }
            if (result == 0)
            {
                result = DXP.StringUtils.CompareText(obj1.Designator, obj2.Designator);
                if (result == 0)
                {
                    result = DXP.StringUtils.CompareText(obj1.UniqueId, obj2.UniqueId);
                }
            }

            return result;
        }
    }
}
