/*
 * Wraps an AnnotationManager model object so designator, sheet number and net annotation records
 * can be read and changed through IAnnotationManager and IWSM_AnnotationManager. Record getters
 * hand model records back as interfaces via BasicUtils.ObjectSupports. Calls that take a record
 * unwrap it to the model DesignatorRecord it adapts. File-related calls take a project path and
 * leave file handling to the model.
 */
using System.Collections.Generic;
using Basic;
using RT_SafeInterfaceList;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class AnnotationManagerAdapter : BaseAdapter, IAnnotationManager,
                                              IWSM_AnnotationManager
    {
        public AnnotationManagerAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }
        AnnotationManager AdaptedObject { get { return GetAdaptedObject<AnnotationManager>(); } }

        public void EnsureAnnotationFileExists(string argProjectPath)
        {
            AdaptedObject.EnsureAnnotationFileExists(argProjectPath);
        }

        public int GetDesignatorRecordCount()
        {
            return AdaptedObject.DesignatorRecordCount;
        }

        public IDesignatorRecord GetDesignatorRecords(int argIndex)
        {
            BasicUtils.ObjectSupports<IDesignatorRecord>(AdaptedObject.DesignatorRecords(argIndex), out IDesignatorRecord result);
            return result;
        }

        public int GetSheetNumberRecordCount()
        {
            return AdaptedObject.SheetNumberRecordCount;
        }

        public ISheetNumberRecord GetSheetNumberRecords(int argIndex)
        {
            BasicUtils.ObjectSupports<ISheetNumberRecord>(AdaptedObject.SheetNumberRecords(argIndex), out ISheetNumberRecord result);
            return result;
        }

        /// <summary>
        /// Converts between the interface list types and the plain lists the model works with.
        /// Parts go in as a List&lt;IPart&gt;, and the model fills a separate list of matched
        /// designator records that is then wrapped one by one.
        /// </summary>
        public global::RT_InterfaceListAdapter.IInterfaceListAdapter MatchDesignatorRecordToParts(ISafeInterfaceList argParts)
        {
            var parts = new List<IPart>();
            var designatorRecords = new List<DesignatorRecord>();
            // Entries that are not IPart are dropped silently; for example, a list of three items
            // where one is some other object yields two parts for matching.
            for (int i = 0, cnt = argParts.GetCount_ISafeInterfaceList(); i < cnt; i++)
            {
                if (argParts.Get_ISafeInterfaceList(i) is IPart part)
                {
                    parts.Add(part);
                }
            }
            // The model fills designatorRecords in place; the list starts empty, so the result
            // contains only what this call added.
            AdaptedObject.MatchDesignatorRecordToParts(parts, designatorRecords);
            var result = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            for (int j = 0, cnt = designatorRecords.Count; j < cnt; j++)
            {
                // The boolean from ObjectSupports is not checked, so each record's out value is
                // added as produced, keeping the model's order.
                BasicUtils.ObjectSupports<IDesignatorRecord>(designatorRecords[j], out IDesignatorRecord designatorRecord);
                result.Add(designatorRecord);
            }
            return result;
        }

        public bool RemoveDesignatorRecord(IDesignatorRecord argRecord)
        {
            // Only records that came from a DesignatorRecordAdapter can be mapped back to a model
            // record. Any other IDesignatorRecord, including null, returns false without touching
            // the model.
            if (argRecord is DesignatorRecordAdapter recordAdapter)
            {
                return AdaptedObject.RemoveDesignatorRecord((DesignatorRecord)recordAdapter.Adaptee);
            }  
            return false;
        }

        public void SaveToAnnotationFile(string argProjectPath)
        {
            AdaptedObject.SaveToAnnotationFile(argProjectPath);
        }

        public void UpdateDesignatorRecord(IDesignatorRecord argRecord,
                                           string argLogicalDesignator,
                                           int argLogicalPartID,
                                           string argDocumentName,
                                           string argChannelName,
                                           string argUniqueId)
        {
            // Unlike RemoveDesignatorRecord there is no result to report, so a record that is not
            // a DesignatorRecordAdapter makes this call do nothing.
            if (argRecord is DesignatorRecordAdapter recordAdapter)
            {
                AdaptedObject.UpdateDesignatorRecord((DesignatorRecord)recordAdapter.Adaptee,
                                                     argLogicalDesignator,
                                                     argLogicalPartID,
                                                     argDocumentName,
                                                     argChannelName,
                                                     argUniqueId);
            }
        }

        public void UpdateNetRecord(string argNetName, string argAlias)
        {
            AdaptedObject.UpdateNetRecord(argNetName, argAlias);
        }

        public ISheetNumberRecord AddSheetNumberRecord(string argDocumentName, string argUniqueIDPath, string argSheetNumber)
        {
            BasicUtils.ObjectSupports<ISheetNumberRecord>(AdaptedObject.AddSheetNumberRecord(argDocumentName, argUniqueIDPath, argSheetNumber),
                                                          out ISheetNumberRecord result);
            return result;
        }

        public void ClearAllSheetNumberRecords()
        {
            AdaptedObject.ClearAllSheetNumberRecords();
        }

        public string GetAnnotationFilePath(string argProjectPath)
        {
            return AdaptedObject.GetAnnotationFilePath(argProjectPath);
        }

        public TSheetNumberMethod GetSheetNumberMethod()
        {
            return AdaptedObject.SheetNumberMethod;
        }

        public TSheetNumberOrder GetSheetNumberOrder()
        {
            return AdaptedObject.SheetNumberOrder;
        }

        public void SetSheetNumberMethod(TSheetNumberMethod argValue)
        {
            AdaptedObject.SheetNumberMethod = argValue;
        }

        public void SetSheetNumberOrder(TSheetNumberOrder argValue)
        {
            AdaptedObject.SheetNumberOrder = argValue;
        }
    }
}
