#region Using directives
using System;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.SupplyDataInsertion;
using Melnotro.Edp.PartSearch.Plugin.EdpInteraction.DragDrop;
using DXP;
using RT_DragDrop;
using RT_SupplierManager;
using RT_SupplyChain;
#endregion

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    /// <summary>
    /// Performs data export operations into opened supply chain documents.
    /// </summary>
    public class SupplyDataInserter :
        ISupplyDataInserter,
        IPartSearchService
    {
        #region IPartSearchService

        /// <summary>
        /// Checks availability of the service.
        /// </summary>
        /// <returns>returns <see langword="true"/> if service is available, otherwise returns <see langword="false"/>.</returns>
        public bool IsServiceAvailable()
        {
            return true;
        }
        #endregion

        #region ISupplyDataInserter methods

        /// <summary>
        /// Starts data drag&drop operation.
        /// </summary>
        /// <param name="request">Request with data for sending via d&d operation.</param>
        public void StartDragDrop(IDragDropRequest request)
        {
            // Building the object first means an unsupported request throws before any drag
            // operation starts in the GUI.
            var dragDropObject = CrerateDragDropObject(request);
            GlobalVars.Client.GetGUIManager().BeginDragDrop(dragDropObject);
        }

        /// <summary>
        /// Checks whether export can be executed.
        /// </summary>
        /// <param name="request">Request with data for exporting.</param>
        /// <returns>Returns information whether data can be added into opened document
        /// and further warnings and/or errors.</returns>
        public ExportOperationState IsExportPossible(ExportRequestBase request)
        {
            //Check if opened supply chain document has ability to perform export operation
            var supplyChainLinkDocument = GlobalVars.Client.GetCurrentView()?.GetOwnerDocument() as ISupplyChainSupplierLinkDocument;

            // Only a supply chain document that takes supplier links can receive any of the three
            // request kinds, so any other view, or no view at all, ends the check at once.
            if (supplyChainLinkDocument == null)
            {
                return ExportOperationState.NotPossible;
            }

            // These start as true and empty and are passed by ref for the document to overwrite;
            // if the document leaves them untouched, the state reports the export as possible with
            // no message.
            var state = true;
            var valid = true;
            var canExecuteTransition = true;
            var refString = String.Empty;

            // The request types checked here must match the cases in Export, or a request could
            // pass this check and then be rejected there, or the reverse.
            switch (request)
            {
                case SupplierLinksExportRequest supplierLinksRequest:
                    {
                        var supplierPartsData = new SupplierLinksDragDropObject(supplierLinksRequest);

                        // The whole-item import takes precedence over IncludeParameters, so a
                        // request with both flags set is checked as an import only.
                        if (supplierLinksRequest.ExportWholeItemToLib)
                        {
                            supplyChainLinkDocument.GetState_ImportSupplierSourceRelationships(supplierPartsData, ref state, ref valid, ref canExecuteTransition, ref refString);
                        }
                        else if (supplierLinksRequest.IncludeParameters)
                        {
                            supplyChainLinkDocument.GetState_AddSupplierLinksAndParameters(supplierPartsData, ref state, ref valid, ref canExecuteTransition, ref refString);
                        }
                        else
                        {
                            supplyChainLinkDocument.GetState_AddSupplierLinks(supplierPartsData, ref state, ref valid, ref canExecuteTransition, ref refString);
                        }

                        // The valid flag is filled in by the document but is not passed into the
                        // returned state.
                        return new ExportOperationState(state, canExecuteTransition, refString);
                    }

                case ParametersExportRequest parametersRequest:
                    {
                        var parametersData = new ParametersDragDropObject(parametersRequest);

                        supplyChainLinkDocument.GetState_AddSupplierParameters(parametersData, ref state, ref valid, ref canExecuteTransition, ref refString);

                        return new ExportOperationState(state, canExecuteTransition, refString);
                    }

                case DatasheetsExportRequest datasheetsRequest:
                    {
                        var datasheetsData = new DatasheetsDragDropObject(datasheetsRequest);

                        supplyChainLinkDocument.GetState_AddSupplierDataSheetLinks(datasheetsData, ref state, ref valid, ref canExecuteTransition, ref refString);

                        return new ExportOperationState(state, canExecuteTransition, refString);
                    }
            }

            // Any other ExportRequestBase type cannot be exported, even when a suitable document
            // is open.
            return ExportOperationState.NotPossible;
        }

        /// <summary>
        /// Exports data.
        /// </summary>
        /// <param name="request">Request with data for exporting.</param>
        /// <returns>Execution result.</returns>
        public bool Export(ExportRequestBase request)
        {
            //Check if opened supply chain document has ability to perform export operation
            if (!(GlobalVars.Client.GetCurrentView()?.GetOwnerDocument() is ISupplyChainSupplierLinkDocument supplyChainLinkDocument))
            {
                return false;
            }

            switch (request)
            {
                case SupplierLinksExportRequest supplierLinksRequest:
                    {
                        var supplierPartsData = new SupplierLinksDragDropObject(supplierLinksRequest);

                        // The branch order must stay the same as in IsExportPossible so that the
                        // action carried out is the one that was checked.
                        if (supplierLinksRequest.ExportWholeItemToLib)
                        {
                            supplyChainLinkDocument.ImportSupplierSourceRelationships(supplierPartsData);
                        }
                        else if (supplierLinksRequest.IncludeParameters)
                        {
                            supplyChainLinkDocument.AddSupplierLinksAndParameters(supplierPartsData);
                        }
                        else
                        {
                            supplyChainLinkDocument.AddSupplierLinks(supplierPartsData);
                        }

                        // True only means a document method was called; it does not say whether
                        // the document accepted the data.
                        return true;
                    }

                case ParametersExportRequest parametersRequest:
                    {
                        var parametersData = new ParametersDragDropObject(parametersRequest);
                        supplyChainLinkDocument.AddSupplierParameters(parametersData);
                        return true;
                    }

                case DatasheetsExportRequest datasheetsRequest:
                    {
                        var datasheetsData = new DatasheetsDragDropObject(datasheetsRequest);
                        supplyChainLinkDocument.AddSupplierDataSheetLinks(datasheetsData);
                        return true;
                    }
            }

            // Returns false, rather than throwing, for a request type that has no case.
            return false;
        }

        /// <summary>
        /// Converts <see cref="IDragDropRequest" /> data into corresponding type of <see cref="IDragDropObject"/>
        /// </summary>
        /// <param name="request">Request with data for sending via d&d operation.</param>
        /// <returns>Specific <see cref="SupplierLinksDragDropObject"/>, <see cref="ParametersDragDropObject"/> or <see cref="DatasheetsDragDropObject"/> instance</returns>
        /// <exception cref="ArgumentOutOfRangeException">If request can't be converted into suitable instance of <see cref="IDragDropObject"/></exception>
        private static IDragDropObject CrerateDragDropObject(IDragDropRequest request)
        {
            if (request is SupplierLinksDragDropRequest supplierLinksRequest)
            {
                return new SupplierLinksDragDropObject(supplierLinksRequest);
            }

            if (request is ParametersDragDropRequest parametersRequest)
            {
                return new ParametersDragDropObject(parametersRequest);
            }

            if (request is DatasheetsDragDropRequest datasheetsRequest)
            {
                return new DatasheetsDragDropObject(datasheetsRequest);
            }

            // Only the three drag-drop request types are supported; any other type, or null, ends
            // up here.
            throw new ArgumentOutOfRangeException(nameof(request));
        }
        #endregion
    }
}
