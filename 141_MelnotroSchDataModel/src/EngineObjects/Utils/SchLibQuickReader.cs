/*
 * Loads schematic components from library files and from the integrated library system.
 * LoadComponentFromLibrary reads a component by reference from a library path through the file
 * cache, and the Create methods add fix-ups after loading. CreateAndLoadSymbol first resolves the
 * library file and model name through the library interface, then applies placement parameters and
 * source-library details. LoadLibraryComponent resolves a library component object without loading
 * a schematic model.
 */
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.Utils;
using Basic;
using EDP.Classes;
using RT_IntegratedLibrary;
using RT_Library;
using RT_LibraryInterface;
using RT_SchDataModel;
using Rt_EDMS;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public static class SchLibQuickReader
    {
        /// <summary>
        /// Returns null when the path does not exist in the VFS, or when the cached file is of a
        /// kind other than the three handled. The library is cached first and the cached copy is
        /// read; its path comes back through cachedFile.
        /// </summary>
        public static ISchComponent? LoadComponentFromLibrary(string libReference, string libraryPath)
        {
            if (!SchDataModel.Instance.Helper.VFS_FileExists(libraryPath))
            {
                return null;
            }

            string cachedFile = string.Empty;
            SchDataModel.Instance.Helper.FileCache_CacheDDBLibraryDocumentModel(libraryPath, libReference, ref cachedFile);
            switch (FileFormatUtils.GetFileKindFromFileName(cachedFile))
            {
                // Binary library files use the binary serializer with a default format version.
                // The two data kinds use the overload without serializer arguments.
                case TFileKind.eLibFile:
                    return SaveLoadUtilsBase.LoadComponent(cachedFile, libReference, TSerializerType.eSerializeBinary, default(TFileFormatVersion));
                case TFileKind.eLibData:
                case TFileKind.eLibDataCD:
                    return SaveLoadUtilsBase.LoadComponent(cachedFile, libReference);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Performs the same load, then converts old library data and applies the comment and
        /// configurator-name fix-ups.
        /// </summary>
        public static ISchComponent? CreateAndLoadComponentFromLibrary(string libReference, string libraryPath)
        {
            var component = LoadComponentFromLibrary(libReference, libraryPath);
            if (component == null)
            {
                return null;
            }

            component.ConvertLibraryData_OldToNew();
            component.SetCommentToLibRefIfNecessary();
            component.AddConfiguratorNameIfNecessary();
            return component;
        }

        /// <summary>
        /// Create a symbol object and load it from VFS.
        /// </summary>
        public static ISchComponent? CreateAndLoadComponent(TLibIdentifierKind libIdentifierKind, string libIdentifier, string designItemID, string designItemHRID = "")
        {
            // The extension argument is the lower-cased text after the leading dot, here schlib.
            // The GUID is passed through as contentTypeGUID.
            return CreateAndLoadSymbol(libIdentifierKind, libIdentifier, designItemID, designItemHRID, "CB22DA24-E317-11DF-B822-12313F0024A2", ".SchLib".Substring(1).ToLower());
        }

        public static ISchComponent? CreateAndLoadHarnessComponent(TLibIdentifierKind libIdentifierKind, string libIdentifier, string designItemID, string designItemHRID = "")
        {
            // Takes the same path as CreateAndLoadComponent, with its own content type GUID and
            // the extension harnesslib.
            return CreateAndLoadSymbol(libIdentifierKind, libIdentifier, designItemID, designItemHRID, "152706E5-21EA-42FD-A924-BE2BA9348771", ".HarnessLib".Substring(1).ToLower());
        }

        /// <summary>
        /// Returns null if either library service is unavailable, the model cannot be found, or the
        /// library file fails to load. On success the placement parameters are applied, then the
        /// source library name, table name and design item id are set.
        /// </summary>
        private static ISchComponent? CreateAndLoadSymbol(TLibIdentifierKind libIdentifierKind, string libIdentifier, string designItemID, string designItemHRID, string contentTypeGUID, string libraryExt)
        {
            var integratedLibManager = EDP.Utils.LoadIntegratedLibraryManager();
            var libraryInterface = EDP.Utils.GetLibraryInterface();

            if ((integratedLibManager == null) || (libraryInterface == null))
            {
                return null;
            }


            if (!libraryInterface.FindComponentModel(libIdentifierKind, libIdentifier, designItemID, contentTypeGUID, libraryExt, out string libraryFilePath, out string modelName))
            {
                return null;
            }

            // Runs before the load, which reads through the file cache.
            integratedLibManager.UpdateCachedFileIfNecessary(libraryFilePath);

            // The model name found by the lookup is used as the library reference.
            ISchComponent? component = LoadComponentFromLibrary(modelName, libraryFilePath);
            if (component == null)
            {
                return null;
            }

            string placementParams = libraryInterface.GetComponentPlacementParameters(libIdentifierKind, libIdentifier, designItemID);
            SetComponentFromPlacementParameters(component, placementParams);

            // Without library information, the resolved library file is recorded as the source and
            // no table name is set, so UseDBTableName ends up false.
            if (!libraryInterface.FindLibraryInformation(libIdentifierKind, libIdentifier, designItemID, out string dblLibFullPath, out string dblLibTableName))
            {
                dblLibFullPath = libraryFilePath;
                dblLibTableName = string.Empty;
            }

            component.SetState_SourceLibraryName(Melnotro.Sch.Base.Utils.PathHelper.GetFileName(dblLibFullPath));
            component.SetState_DatabaseTableName(dblLibTableName);
            component.SetState_UseLibraryName(true);
            component.SetState_UseDBTableName(!string.IsNullOrEmpty(dblLibTableName));
            // A non-empty designItemHRID takes precedence over designItemID.
            component.SetState_DesignItemId(string.IsNullOrEmpty(designItemHRID) ? designItemID : designItemHRID);
            component.SetCommentToLibRefIfNecessary();
            component.AddConfiguratorNameIfNecessary();
            return component;
        }

        /// <summary>
        /// A PlacingFromDesignLibrary entry equal to true in any letter case selects the
        /// design-library preparation. A missing entry or any other value applies the string as
        /// database parameters. The whole unparsed string is passed in both cases.
        /// </summary>
        private static void SetComponentFromPlacementParameters(ISchComponent component, string placementParams)
        {
            IDictionary<string, string> paramsDictionary = ParameterUtils.ParseParametersStateString(placementParams);
            if (paramsDictionary.TryGetValue("PlacingFromDesignLibrary", out string? placingFromDesignLibrary) && string.Equals(placingFromDesignLibrary, "true", StringComparison.OrdinalIgnoreCase))
            {
                component.PrepareForPlacingFromDesignLibrary(placementParams);
            }
            else
            {
                component.SetState_FromDatabaseParameters(placementParams);
            }
        }

        /// <summary>
        /// Returns null when either library service is unavailable or the component is not found.
        /// </summary>
        public static IULB_Component LoadLibraryComponent(string libIdentifier, string designItemID)
        {
            return LoadLibraryComponent(libIdentifier, designItemID, "CB3C11C4-E317-11DF-B822-12313F0024A2");
        }

        private static IULB_Component LoadLibraryComponent(string libIdentifier, string designItemID, string contentTypeGUID)
        {
            IIntegratedLibraryManager integratedLibManager = EDP.Utils.LoadIntegratedLibraryManager();
            ILibraryInterface libraryInterface = EDP.Utils.GetLibraryInterface();

            if ((integratedLibManager == null) || (libraryInterface == null))
            {
                return null;
            }

            IULB_Component libComponent;
            if (!libraryInterface.FindLibraryComponent(libIdentifier, designItemID, contentTypeGUID, out libComponent))
            {
                return null;
            }

            return libComponent;
        }
    }
}
