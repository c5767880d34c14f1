/*
 * Holds the editable settings of a components folder: the template choice, the component type
 * choice and a parameter list with visibility flags. Changing the selected template or type, or
 * any property of a parameter wrapper, sets HasChanges. Turning IsConfigParamsEnable on or off
 * clears ParameterList and reruns the collector on the folder's GUID. Collector_OnComplete then
 * rebuilds the wrappers from the collected names.
 */
using Melnotro.Controls.Wpf;

using DevExpress.Data;

using DXP;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using VaultExplorer.Common;
using VaultExplorer.Common.Data.AfsDataProvider;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Utils.ParametersCollector;
using VaultExplorer.Common.Wpf.Extensions;


namespace Plugins.FolderProperties.Wpf.ViewModels
{
    // ReSharper disable ClassWithVirtualMembersNeverInherited.Global
    internal class ComponentsFolderDetailsViewModel : NotifyPropertyChangedBase
    {
        public ComponentsFolderDetailsViewModel(bool useTemplates)
        {
            this.UseTemplates = useTemplates;
        }

        /// <summary>
        /// Starts as an empty sequence rather than null.
        /// </summary>
        public IEnumerable<TemplateItemData> TemplateList { get; private set; } = Enumerable.Empty<TemplateItemData>();

        public ObservableCollectionEx<ComponentTypeTreeItemViewModel> TypeList { get; } = new ();

        /// <summary>
        /// Only ever set to true in this class; nothing here clears it.
        /// </summary>
        public bool HasChanges { get; private set; }

        public bool IsConfigParamsEnable
        {
            get => isConfigParamsEnable;
            set => SetAndRun(ref isConfigParamsEnable, value, ReloadParameterList);
        }

        public IEnumerable<ParameterWrapper> ParameterList
        {
            get => parameterList;
            private set => Set(ref parameterList, value);
        }

        public TemplateItemData SelectedTemplateItem
        {
            get => selectedTemplateItem;

            set
            {
                // Items are compared by Guid, not by reference. For example, going from null to
                // NoneItem compares null with an empty string, so it counts as a change.
                if (selectedTemplateItem?.Guid == value?.Guid)
                {
                    return;
                }

                selectedTemplateItem = value;
                HasChanges = true;
                OnPropertyChanged();
            }
        }

        public ComponentTypeTreeItemViewModel SelectedTypeItem
        {
            get => selectedTypeItem;
            set => SetAndRun(ref selectedTypeItem, value, () => HasChanges = true);
        }

        public bool UseTemplates { get; }

        private void Collector_OnComplete(object sender, EventArgs e)
        {
            var parameterNames = collector?.Parameters.EmptyIfNull();

            // Each collected name is parsed, ignored keys are dropped, and each remaining key gets
            // one wrapper.
            var viewModels = parameterNames
                .Select(Helpers.ParseParameter)
                .Where(x => !IsParamShouldBeIgnored(x.Key))
                .Select(@as => CreateParameterModel(@as.Key))
                .ToList();

            // Checks the raw names, so a Comment row is always present in the list.
            if (!parameterNames.Contains("Comment"))
            {
                viewModels.Add(CreateParameterModel("Comment"));
            }

            foreach (var vm in viewModels)
            {
                // Handlers are attached after the wrappers are built, so setting IsVisible
                // initially does not mark changes.
                vm.PropertyChanged += (_, __) => HasChanges = true;
            }

            ParameterList = viewModels.ToObservableCollection();
        }

        private ParameterWrapper CreateParameterModel(string name)
        {
            return new ParameterWrapper
            {
                DisplayName = name,
                IsVisible = visibleParameters.Contains(name)
            };
        }

        /// <summary>
        /// Base names whose numbered copies are hidden; the unnumbered name itself is kept.
        /// </summary>
        private static readonly HashSet<string> footprintsParameters = new ()
        {
            "FootprintName",
            "FootprintDescription",
            "FootprintRevisionID"
        };

        private bool IsParamShouldBeIgnored(string paramName)
        {
            if (String.IsNullOrEmpty(paramName))
            {
                return true;
            }

            if (paramName.Equals("Description"))
            {
                return true;
            }

            // The base name is stripped and the rest must parse as a nonzero uint. For example,
            // FootprintName2 leaves "2" and is ignored, while FootprintName leaves "" and
            // FootprintName0 leaves 0, so both are kept.
            return footprintsParameters.Any(e => paramName.StartsWith(e) && uint.TryParse(paramName.Replace(e, string.Empty), out uint index) && (index != 0));
        }

        /// <summary>
        /// Returns null, not an empty list, when there is no vault or the search fails. Otherwise
        /// it returns the materialized revisions that pass EDMS.IsUsableRevision.
        /// </summary>
        private IEnumerable<IULB_ItemRevision> LoadTemplates()
        {
            if (this.vault == null)
            {
                return null;
            }

            // Searches with the fixed GUID string, requesting revisions across the versions and
            // logical views.
            var search = this.vault.SearchItems(String.Empty, String.Empty, "D26647D6-2546-4945-852E-CDE06B7E55AD", String.Empty, String.Empty, String.Empty, 0, 
                new TEDMS_GetOptionSet { TEDMS_GetOption.TEDMS_GetOpt_Revisions },
                new TEDMS_VaultFlagSet { TEDMS_VaultFlag.TEDMS_VaultFlag_VersionsView, TEDMS_VaultFlag.TEDMS_VaultFlag_LogicalView });
            
            if (search.GetResult().GetSuccess())
            {
                return search.GetItemRevisions().AsEnumerable().Where(r => EDMS.IsUsableRevision(vault, r)).ToList();
            }

            return null;
        }

        private void ReloadParameterList()
        {
            // Clears the list before the rerun; Collector_OnComplete assigns the new one. If
            // collector is null, the list stays null and folder is not read.
            this.ParameterList = null;
            this.collector?.Run(new() { folder.GetGUID() });
        }

        private IULB_Folder folder;

        private Dictionary<string, string> folderParameterDefaultDictionary;

        private bool isConfigParamsEnable;

        private IEnumerable<ParameterWrapper> parameterList;

        private TemplateItemData selectedTemplateItem;

        private IEDMS_Vault vault;

        private ComponentParametersCollector collector;

        private List<string> visibleParameters;

        private ComponentTypeTreeItemViewModel selectedTypeItem;

        internal class ParameterWrapper : NotifyPropertyChangedBase
        {
            public string DisplayName { get; set; }

            public string Id { get; set; }

            public bool IsVisible
            {
                get => isVisible;
                set => Set(ref isVisible, value);
            }

            private bool isVisible;
        }

        internal class TemplateItemData
        {
            /// <summary>
            /// A shared sentinel for choosing no template, with a localized label. Because equality
            /// goes by Guid, any item with an empty Guid matches it.
            /// </summary>
            public static TemplateItemData NoneItem { get; } = new ()
            {
                Guid = String.Empty,
                Hrid = Properties.Resources.NoneTemplateItemData,
                Description = null
            };

            public string Description { get; set; }

            public string Guid { get; set; } 

            public string Hrid { get; set; }

            public IULB_ItemRevision Revision { get; set; }
        }
    }
    // ReSharper restore ClassWithVirtualMembersNeverInherited.Global
}
