/*
 * Represents a library document that owns a list of components, kept apart from the base
 * container's children, and tracks one current component plus a description and three GUID
 * strings. AddComponent inserts each new component just before the current one. For saving,
 * AddToListForSave writes the library and then each component, with the component's owner index
 * pointing back at the library's slot. MarkFontEntryInFontTable flags the system font and every
 * component's fonts, and FillChildrenListForSave adds nothing. SetDefault sets up a custom-size,
 * bordered sheet with no title block or reference zones.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataLibrary : SchDataDocument, ISchDataLibrary
    {
        /// <summary>
        /// Readonly, and GetComponentList hands out this same list, so callers that edit it change
        /// the library's components.
        /// </summary>
        private readonly ISchDataObjectList componentList;
        private bool alwaysShowCD;
        private ISchDataComponent currentComponent;

        private string description;
        private string folderGUID;
        private string lifeCycleDefinitionGUID;
        private string revisionNamingSchemeGUID;

        public SchDataLibrary(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
            currentComponent = null;
            componentList = new SchDataObjectList();
        }

        public void AddComponent(ISchDataComponent argValue)
        {
            // insert as the previous sibling of the current component
            int index = currentComponent == null ? -1 : componentList.IndexOf(currentComponent);
            index = index < 0 ? 0 : index;
            componentList.Insert(index, argValue);

            SetOwnershipFields(argValue);
        }

        public bool GetAlwaysShowCD()
        {
            return alwaysShowCD;
        }

        public ISchDataObjectList GetComponentList()
        {
            return componentList;
        }

        public ISchDataComponent GetCurrentComponent()
        {
            return currentComponent;
        }

        public string GetDescription()
        {
            return description;
        }

        public string GetFolderGUID()
        {
            return folderGUID;
        }

        public string GetLifeCycleDefinitionGUID()
        {
            return lifeCycleDefinitionGUID;
        }

        public string GetRevisionNamingSchemeGUID()
        {
            return revisionNamingSchemeGUID;
        }

        public void SetAlwaysShowCD(bool argValue)
        {
            alwaysShowCD = argValue;
        }

        public void SetCurrentComponent(ISchDataComponent argValue)
        {
            currentComponent = argValue;
        }

        public void SetDescription(string argValue)
        {
            description = argValue;
        }

        public void SetFolderGUID(string argValue)
        {
            folderGUID = argValue;
        }

        public void SetLifeCycleDefinitionGUID(string argValue)
        {
            lifeCycleDefinitionGUID = argValue;
        }

        public void SetRevisionNamingSchemeGUID(string argValue)
        {
            revisionNamingSchemeGUID = argValue;
        }

        // need to add the child components as well
        public override void AddToListForSave(ISchDataObjectList argBaseList, ISchDataObjectList argAdditionalList)
        {
            // the first object in the baseList is the library, all children components will reference
            // that index for their owner index
            var ownerIndex = argBaseList.Count();

            // Reading the count before this call gives the slot the base call fills. For example,
            // with 5 objects already listed, each component records owner index 5.
            base.AddToListForSave(argBaseList, argAdditionalList);

            for (var i = 0; i < componentList.Count(); i++)
            {
                // Entries that aren't ISchDataComponent are skipped, both here and in
                // MarkFontEntryInFontTable.
                if (componentList.Get(i) is ISchDataComponent componentData)
                {
                    componentData.SetOwnerIndexForSave(ownerIndex);

                    // Components are appended in componentList order, after the library's own
                    // entry.
                    componentData.AddToListForSave(argBaseList, argAdditionalList);
                }
            }
        }

        public override void MarkFontEntryInFontTable()
        {
            // mark the system font as used
            SchDataFontManager.Instance.SetSaveFlag(GetSystemFont());

            // mark all the fontIds of all components
            for (var i = 0; i < componentList.Count(); i++)
            {
                if (componentList.Get(i) is ISchDataComponent componentData)
                {
                    componentData.MarkFontEntryInFontTable();
                }
            }

            // The base class marks its fonts last, after the system font and all component fonts.
            base.MarkFontEntryInFontTable();
        }

        // Lib has no pins!
        protected override void FillChildrenListForSave(IList<ISchDataContainer> list)
        {
        }

        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);

            if (!(argDataObject is ISchDataLibrary dataLibrary))
            {
                return;
            }

            // Of the library's own fields, only the description is copied; the GUIDs, current
            // component and component list are not.
            dataLibrary.SetDescription(description);
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            // A new library starts with an empty description. The sheet is custom-sized with
            // quarter workspace orientation and a border on, title block, reference zones and
            // hot-spot grid off, and colors taken from the sheet preferences.
            description = string.Empty;
            SetReferenceZonesOn(false);
            SetTitleBlockOn(false);
            SetDocumentBorderStyle(TSheetDocumentBorderStyle.eBorderStyle_Font);
            SetSheetStyle(TSheetStyle.SCH_SHEET_SIZE_CUSTOM);
            SetUseCustomSheet(true);
            SetWorkspaceOrientation(TSheetOrientation.eQuarter);
            SetBorderOn(true);
            SetHotSpotGridOn(false);
            SetColor(Melnotro.Sch.DataModel.Preferences.SchDataColorPreferences.Instance.GetSheetBorder());
            SetAreaColor(Melnotro.Sch.DataModel.Preferences.SchDataColorPreferences.Instance.GetSheetArea());
        }
    }
}
