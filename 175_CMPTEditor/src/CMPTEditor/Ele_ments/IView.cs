using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using CMPTEditor.Source_Code;
using CMPTEditor.Source_Code.Entities;
using Rt_EDMS;

namespace CMPTEditor.Ele_ments
{
    /// <summary>
    /// The component template editor's view as its presenter (MainPresenter) drives it: the vault,
    /// lifecycle, revision naming, component naming and default folder of the template, each with
    /// whether users may override it, and the grid of parameters, model links and component types.
    /// The lifecycle and revision naming are set by GUID and read as the selected list item
    /// (LifeCycleDefinitionItem, RevisionNamingItem).
    /// </summary>
    public interface IView
    {
        event EventHandler OnSaveShortcut;
        event EventHandler OnModified;
        event EventHandler<FileSystemEventArgs> OnImport;
        event EventHandler<FileSystemEventArgs> OnExport;

        BindingList<ParameterWrapper> Parameters { get; set; }
        DictionariesManager DictionariesManager { get; set; }
        IEDMS_Vault CurrentVault { get; set; }
        string SelectedVault { get; set; }
        object SelectedLifeCycleDefinition { get; set; }
        object SelectedRevisionNaming { get; set; }
        string SelectedComponentNaming { get; set; }
        string SelectedDefaultFolder { get; set; }
        bool AllowOverrideVaults { get; set; }
        bool AllowOverrideLifecycle { get; set; }
        bool AllowOverrideRevisionNaming { get; set; }
        bool AllowOverrideComponentNaming { get; set; }
        bool AllowOverrideDefaultFolder { get; set; }

        /// <summary>Lifecycle definitions by HRID (value: GUID).</summary>
        void LoadLifeCycleDefinitions(Dictionary<string, string> lifeCycleDefinitions);

        /// <summary>Revision naming schemes by HRID (value: GUID).</summary>
        void LoadRevisionNaming(Dictionary<string, string> revisionNamingSchemes);

        /// <summary>Ends a pending edit, so its value is in Parameters.</summary>
        void ForceSave();

        void UpdateControls();

        /// <summary>Asks for a file with the extension (without dot) and raises OnImport with it.</summary>
        void Import(string extension);

        /// <summary>Asks for a .CMPT file to write and raises OnExport with it.</summary>
        void Export();
    }
}
