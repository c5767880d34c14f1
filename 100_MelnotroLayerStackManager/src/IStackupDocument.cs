/*
 * Open stackup document, disposable, joining document data with its manager, data provider, layer
 * schema, live stackup, info service and editor. Mode flags, file and document names, a change
 * flag and dimension preferences sit beside two save methods. Six events announce changes,
 * renames, preference updates, and the moments before and after saving.
 */
using System;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Services;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager
{
    public interface IStackupDocument : IDisposable, IStackupDocumentData
    {
        ILayerStackManager LayerStackManager { get; }

        IStackupDocumentDataProvider DocumentDataProvider { get; }

        ITypeMetadataProvider LayerSchema { get; }

        IStackup Stackup { get; }

        IStackupInfoService StackupInfoService { get; }

        IStackupDocumentEditor DocumentEditor { get; }

        /// <summary>
        /// IsSilentMode and DimPreferences are the only settable properties declared here.
        /// </summary>
        bool IsSilentMode { get; set; }

        bool IsReadOnly { get; }

        bool IsRigidFlex2 { get; }
        
        bool IsSingleLayerMode { get; }

        string DocumentFileName { get; }

        string DocumentName { get; }

        bool HasChanges { get; }

        DimPreferences DimPreferences { get; set; }

        void Save();

        /// <summary>
        /// Takes a format but no path.
        /// </summary>
        void SaveSilentToFile(StackupDocumentFormat format);

        event EventHandler DocumentHasChangesEvent;

        event EventHandler DocumentFileNameChangedEvent;

        event EventHandler DocumentNameChangedEvent;

        event EventHandler DocumentDimPreferencesChanged;

        event EventHandler DocumentBeforeSaveEvent;

        event EventHandler DocumentSavedEvent;
    }
}
