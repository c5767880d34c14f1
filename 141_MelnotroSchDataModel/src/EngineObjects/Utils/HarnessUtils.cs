/*
 * Builds hover text for harness objects and finds the logical signals tied to a container.
 * GetHarnessObjectPopupString accepts only connective harness objects in a signal harness project.
 * It takes the harness type from the object or, when that is blank, from its harness net. It then
 * appends the matching definition's entries, a compilation mask note and any displayed error.
 * GetAssociatedLogicalSignals scans the container's document at sheet depth for logical signals
 * whose first or second connection equals the container's unique id.
 * InvalidateAssociatedLogicalSignals calls GraphicallyInvalidate on each signal found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Pin;
using Melnotro.Sch.DataModel.Utils;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public static class HarnessUtils
    {
        /// <summary>
        /// Example: type "T" with one plain entry "E" gives "Harness Type  T", a newline, fixed
        /// indentation and "-  E". Entries recognised as harness id strings show the instance name
        /// followed by the id in braces.
        /// </summary>
        public static string GetHarnessDefinitionPopupString(
          RT_Workspace.IHarnessDefinition harnessDefinition,
          string harnessTypeName)
        {
            if (harnessDefinition == null)
                return string.Empty;
            var harnessDefinitionPopupString = "Harness Type  " + harnessTypeName;
            int entryCount = harnessDefinition.DM_GetState_EntryCount();
            for (int index = 0; index < entryCount; ++index)
            {
                var entry = harnessDefinition.DM_GetState_Entry(index);
                if (entry.IsHarnessIdString())
                {
                    entry.ExtractHarnessIdAndInstanceName(out var harnessIdString, out var instanceName);
                    harnessDefinitionPopupString = 
                        $"{harnessDefinitionPopupString}\n                     -  {instanceName} {{{harnessIdString}}}";
                }
                else
                    harnessDefinitionPopupString = harnessDefinitionPopupString + "\n                     -  " + entry;
            }

            return harnessDefinitionPopupString;
        }

        public static string GetHarnessObjectPopupString(
          SCHInterfaces.IGraphicalObject obj,
          string objectName)
        {
            // Any failed check gives an empty string. The cast to ISch_BasicContainer is a direct
            // cast, so it throws if an object passing the earlier checks is not one.
            if (obj == null || !RtSchematicExt.ConnectiveObjectsSet.Contains(obj.GetState_ObjectId()) ||
                !(obj is Rt_Schematic.IHarnessTypeHolder harnessTypeHolder) || !harnessTypeHolder.GetState_IsHarnessObject() ||
                !(((Rt_Schematic.ISch_BasicContainer)obj).Sch_GetOwnerProject() is RT_Workspace.ISignalHarnessProject schSignalHarnessProject))
            {
                return string.Empty;
            }

            var harnessDefinitionList = schSignalHarnessProject.DM_GetHarnessDefinitionList();
            if (harnessDefinitionList == null)
            {
                return string.Empty;
            }

            // The header starts with the display string for the object id, followed by the object
            // name.
            var harnessObjectPopupString = Rt_Schematic.Consts.cStringForObjectId[obj.GetState_ObjectId()] + " " + objectName;
            var stateHarnessType = harnessTypeHolder.GetState_HarnessType();
            if (string.IsNullOrEmpty(stateHarnessType))
            {
                // A blank harness type on the object falls back to the type of its harness net,
                // when one is found.
                var netForHarnessNetObject =
                    SchDataModel.Instance.Helper.GetHarnessNetFromHarnessNetObject(obj as ISch_GraphicalObject);
                if (netForHarnessNetObject != null)
                    stateHarnessType = netForHarnessNetObject.DM_HarnessType();
            }
            if (!string.IsNullOrEmpty(stateHarnessType))
            {
                // Definitions are loaded before the lookup by type. With no matching definition,
                // only the header is kept.
                harnessDefinitionList.DM_LoadHarnessDefinitions();
                var harnessDefinition = harnessDefinitionList.DM_GetState_HarnessDefinition_ByType(stateHarnessType);
                if (harnessDefinition != null)
                    harnessObjectPopupString = harnessObjectPopupString + "\n" + 
                        GetHarnessDefinitionPopupString(harnessDefinition, stateHarnessType);
            }
            if (obj.GetState_CompilationMasked())
                harnessObjectPopupString += "\nRemoved by Compilation Mask";


            // The error text is appended only when an error kind is set, error display is on and
            // the text is non-empty.
            if (obj.GetState_ErrorKind() == RT_Workspace.TErrorKind.eError_NoError ||
                !obj.GetState_DisplayError() 
                || string.IsNullOrEmpty(obj.GetState_ErrorString()))
                return harnessObjectPopupString;
            return harnessObjectPopupString + "\n" + obj.GetState_ErrorString();
        }

        public static IEnumerable<SCHInterfaces.ISchHarnessLogicalSignal> GetAssociatedLogicalSignals(
            this SCHInterfaces.IBasicContainer schContainer)
        {
            string associatedUniqueId = schContainer.GetState_UniqueId();
            foreach (SCHInterfaces.ISchHarnessLogicalSignal schObject in SchIterator
                         .GetObjects<SCHInterfaces.ISchHarnessLogicalSignal>(
                             schContainer.GetOwnerDocumentExt(), RT_SchDataModel.TLookupDepth.eLookupSheet,
                             TObjectId.eHarnessLogicalSignal))
            {
                // The container counts as associated when either connection end refers to its
                // unique id.
                if (string.Equals(associatedUniqueId, schObject.GetState_Connection1Comp()) ||
                      string.Equals(associatedUniqueId, schObject.GetState_Connection2Comp()))
                {
                    yield return schObject;                    
                }
            }            
        }

        public static void InvalidateAssociatedLogicalSignals(
            this SCHInterfaces.IBasicContainer schContainer)
        {
            // Each matched signal is invalidated as it is produced by the lazy enumeration.
            schContainer.GetAssociatedLogicalSignals().ForEach(schLogicalSignal =>
            {
                schLogicalSignal.GraphicallyInvalidate();
            });
        }
    }
}
