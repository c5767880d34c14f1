/*
 * Builds and holds an in-memory snapshot of the functional blocks and components of an external
 * project. The builder walks the project's logical documents inside a BeginRead/EndRead bracket on
 * its data model, and each document's kind picks the route. "SdDoc" documents are reopened as SD
 * documents, and their system modules and entries are converted. "SCH" documents are expanded into
 * physical documents, whose components and sheet symbols are converted. Documents of any other
 * kind add nothing.
 */
using Melnotro.Designer.SystemDesign.Eco.Implementation;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.External.Sd;
using Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Edp;
using Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sd;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.Msg;
using Melnotro.Edp.Interfaces.RT_LogicalDocuments;
using RT_Workspace;
using Melnotro.Edp.Interfaces.RT_Workspace.Server;
using Melnotro.Edp.Interfaces.UnifiedData;
using Melnotro.Edp.Interfaces.UnifiedData.Enums;
using Melnotro.Edp.Interfaces.UnifiedData.Interfaces;
using Rt_SystemDesign.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.ExternalData.Cache
{
    public class ExternalProjectCache
    {
        private List<FunctionalBlock> functionalBlocks = new List<FunctionalBlock>();
        private List<Component> components = new List<Component>();

        internal ExternalProjectCache(
            string sourceProject)
        {
            SourceProject = sourceProject;
        }

        public string SourceProject { get; }

        /// <summary>
        /// The view hands out the live list, so later additions and removals are visible through
        /// any reference already taken.
        /// </summary>
        internal IReadOnlyList<FunctionalBlock> FunctionalBlocks => functionalBlocks;

        internal void AddFunctionalBlock(
            FunctionalBlock functionalBlock)
        {
            functionalBlocks.Add(functionalBlock);
        }

        internal void AddFunctionalBlocks(
            IEnumerable<FunctionalBlock> functionalBlocks)
        {
            // The "this." qualifier is required because the parameter shadows the field of the
            // same name.
            this.functionalBlocks.AddRange(functionalBlocks);
        }

        internal void RemoveFunctionalBlock(
            FunctionalBlock functionalBlock)
        {
            functionalBlocks.Remove(functionalBlock);
        }

        internal void RemoveFunctionalBlocks(
            Predicate<FunctionalBlock> predicate)
        {
            functionalBlocks.RemoveAll(predicate);
        }

        internal IReadOnlyList<Component> Components => components;

        internal void AddComponent(
            Component component)
        {
            // Duplicates are detected by a linear, case-sensitive comparison of source ids. Two
            // components that both have a null source id also count as equal, since
            // string.Equals(null, null) is true.
            if (components.Any(c => string.Equals(c.GetSourceId(), component.GetSourceId())))
            {
                // On a duplicate, a modal warning is shown even when the call comes from Build.
                // The component already cached is kept and the new one is dropped.
                Melnotro.Controls.Wpf.MessageBox.Show(
                    $"Component \"{component.Designator}\" is already in Cache \"{SourceProject}\".",
                    "Warning",
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Warning);

                return;
            }

            components.Add(component);
        }

        /// <summary>
        /// Unlike AddComponent, this appends every item without the source-id check, so duplicates
        /// can enter through this path.
        /// </summary>
        internal void AddComponents(
            IEnumerable<Component> components)
        {
            this.components.AddRange(components);
        }

        internal void RemoveComponent(
            Component component)
        {
            components.Remove(component);
        }

        internal void RemoveComponents(
            Predicate<Component> predicate)
        {
            components.RemoveAll(predicate);
        }
    }


    internal static class ExternalProjectCacheBuilder
    {
        /// <summary>
        /// Only functional blocks and connectors are taken, and any other component kind is
        /// skipped. A component that is both takes the functional-block branch first.
        /// </summary>
        private static void FillCacheFromEdpDocumentComponents(
            IDocument edpDocument,
            ExternalProjectCache cache)
        {
            foreach (IComponent item in edpDocument.Components())
            {
                if (item.IsFunctionalBlock())
                {
                    FunctionalBlock functionalBlock = Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Edp.FunctionalBlockCreator.CreateBlock(item);
                    cache.AddFunctionalBlock(functionalBlock);
                }
                else if (item.IsConnector())
                {
                    Component component = Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Edp.ComponentCreator.CreateComponent(item);
                    cache.AddComponent(component);
                }
            }
        }

        private static void FillCacheFromEdpDocumentSheetSymbols(
            IDocument edpDocument,
            ExternalProjectCache cache)
        {
            // Sheet symbols that are not functional blocks add nothing. Blocks found here are
            // appended after those from components of the same document.
            foreach (ISheetSymbol sheetSymbol in Melnotro.Designer.SystemDesign.External.Edp.EdpObjectHelper.SheetSymbols(edpDocument))
            {
                if (Melnotro.Designer.SystemDesign.External.Edp.EdpObjectHelper.IsFunctionalBlock(sheetSymbol))
                {
                    FunctionalBlock block = Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Edp.FunctionalBlockCreator.CreateBlock(sheetSymbol);
                    cache.AddFunctionalBlock(block);
                }
            }
        }

        private static void FillCacheFromSdModule(
            ISdModule sd_Module,
            ExternalProjectCache cache)
        {
            // The module and its entries are checked independently, so system entries of a
            // non-system module are still cached as components.
            if (sd_Module.GetIsSystem())
            {
                FunctionalBlock functionalBlock = Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sd.FunctionalBlockCreator.CreateBlock(sd_Module);
                cache.AddFunctionalBlock(functionalBlock);
            }

            foreach (ISdModuleEntry sd_ModuleEntry in sd_Module.Entries())
            {
                if (sd_ModuleEntry.GetIsSystem())
                {
                    Component component = Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sd.ComponentCreator.CreateComponent(sd_ModuleEntry);
                    cache.AddComponent(component);
                }
            }
        }

        private static void FillCacheFromSdDocument(
            ISdDocument sd_Document,
            ExternalProjectCache cache)
        {
            foreach (ISdModule sd_Module in sd_Document.Modules())
            {
                FillCacheFromSdModule(sd_Module, cache);
            }
        }

        private static void FillCacheFromEdpDocument(
            IDocument edpDocument,
            ExternalProjectCache cache)
        {
            string documentKind = edpDocument.DM_DocumentKind();

            if (documentKind == "SdDoc")
            {
                // The SD document is looked up by the logical document's full path, not taken from
                // the logical document object itself.
                ISdDocument sd_Document = SdHelper.GetSdDocumentByPath(edpDocument.DM_FullPath());
                FillCacheFromSdDocument(sd_Document, cache);
            }
            else if (documentKind == "SCH")
            {
                // A schematic logical document may span several physical documents, and each one
                // is scanned for components first and then for sheet symbols.
                foreach (IDocument physicalDocument in Melnotro.Designer.SystemDesign.External.Edp.EdpObjectHelper.PhysicalDocuments(edpDocument))
                {
                    FillCacheFromEdpDocumentComponents(physicalDocument, cache);
                    FillCacheFromEdpDocumentSheetSymbols(physicalDocument, cache);
                }
            }
        }

        internal static ExternalProjectCache Build(
            IProject edpProject,
            string sourceProject)
        {
            // The cache is created before reading starts, so a project with no matching documents
            // still returns an empty cache rather than null.
            ExternalProjectCache cache = new ExternalProjectCache(sourceProject);

            IUnifiedDataModel dataModel = edpProject.DM_DataModel();
            dataModel.BeginRead();
            // The finally block keeps BeginRead and EndRead paired when a creator or helper throws
            // partway through the documents.
            try
            {
                foreach (IDocument edpDocument in edpProject.LogicalDocuments())
                {
                    FillCacheFromEdpDocument(edpDocument, cache);
                }
            }
            finally
            {
                dataModel.EndRead();
            }

            return cache;
        }
    }
}
