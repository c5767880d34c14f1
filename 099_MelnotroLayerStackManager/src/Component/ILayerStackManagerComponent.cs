/*
 * Declares the public face of the layer stack manager component. It combines IComponent and
 * ILayerStackManager and adds access to the component's container, the list of stackup technology
 * components, factories for file-backed document data providers, and document creation from either
 * integration services or a data provider.
 */
using System;
using System.Collections.Generic;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.LayerStackManager.Parts;
using Melnotro.LayerStackManager.Services;


namespace Melnotro.LayerStackManager.Component
{
    public interface ILayerStackManagerComponent: IComponent, ILayerStackManager
    {
        IDIContainer ComponentContainer { get; }

        /// <summary>
        /// Raised when the component's general settings change (the 3D view reads the document's
        /// units again).
        /// </summary>
        event EventHandler SettingsChanged;

        IEnumerable<IStackupTechnologyComponent> GetStackupTechnologyComponents();

        /// <summary>
        /// In LayerStackManagerComponent this overload resolves the interactive process factory
        /// from the component container and forwards to the overload below.
        /// </summary>
        IFileStackupDocumentDataProvider CreateStackupDocumentDataFileProvider(
            bool isReadOnly,
            bool createNewDocument,
            string filePath,
            string defaultDirectory = null);

        IFileStackupDocumentDataProvider CreateStackupDocumentDataFileProvider(
            IInteractiveProcessFactory interactiveProcessFactory,
            bool isReadOnly,
            bool createNewDocument,
            string filePath,
            string defaultDirectory = null);

        IStackupDocument CreateStackupDocument(IStackupIntegrationServicesProvider integrationServicesProvider);

        IStackupDocument CreateStackupDocument(IStackupDocumentDataProvider dataProvider);
    }    
}
