/*
 * Gathers constants shared across the workspace data model, including option and parameter names,
 * refresh notification codes, default settings, naming-scheme tokens and report messages. It also
 * holds a private helper that fills a TWorkspaceObjectIdSet with every id in an inclusive range.
 * The class is partial, so more members can be declared elsewhere in the same class.
 */
using System;
using WS_BasicDeclarations;
using RT_Workspace;


#pragma warning disable CS0436

namespace Melnotro.WorkspaceManager.DataModel
{
    internal static partial class BasicDeclarations
    {
        #region Public constants

        /// <summary>
        /// Every member is a compile-time const, so its value is copied into each place that uses
        /// it, and changing one means rebuilding those callers.
        /// </summary>
        public static class Consts
        {
            /// <summary>
            /// OptionNameIsShared ends with an underscore, so a caller can append further text to
            /// it to build the final option name.
            /// </summary>
            public const string PrimaryFileId                      = "Design",
                                ParamNameManagedProjectGUID        = "ManagedProjectGUID",
                                OptionNameLastIsShared             = "LastIsShared",
                                OptionNameIsShared                 = "IsShared_",
                                OptionNameIsActive                 = "IsActive",
                                OptionNameLocalPath                = "LocalPath",
                                SectionNameManagedProjects         = "Managed Projects";

            public const short NullLocation = -9999;
            public const string NullName = "?";
            /// <summary>
            /// The seven refresh notification codes are distinct sbyte values from 0 to 6.
            /// </summary>
            public const sbyte WNFullRefresh = 0,
                               WNRefreshWorkspace = 1,
                               WNRefreshProject = 2,
                               WNRefreshDocument = 3,
                               WNSoDPreferencesChanged = 4,
                               WNNewSchematicDoc = 5,
                               WNRefreshSharedWithMe = 6;

            public const string ContextParameterNameVCSIgnore = "VCSIgnore",
                                ContextParameterNameVCSProviderName = "VCSProviderName";

            public  const bool DefaultAllowPortNetNames                       = false,
                               DefaultAllowSheetEntryNetNames                 = true,
                               DefaultAutoSheetNumbering                      = false;
            public const       sbyte DefaultAutoCrossReferences = 1;
            
            public const bool DefaultNewIndexingOfSheetSymbols    = true,
                              DefaultReportSuppressedErrors       = false;

            public  const bool DefaultCanPowerObjectNameNets                  = true,
                               DefaultNetLabelObjectNameNets                  = true;


            #region Client AnalyzeDocument Flags: IsNoERCActive, DesignatorWithNoConnects, ErrorKindSetToSuppress, ConnectionPairsToSuppress

            /// <summary>
            /// Names of the parameters that carry the analysis flags listed in the region title.
            /// </summary>
            public const string ParameterNameErrorKindSetToSuppress     = "ErrorKindSetToSuppress",
                                ParameterNameConnectionPairsToSuppress   = "ConnectionPairsToSuppress",
                                ParameterNameIsNoERCActive               = "IsNoERCActive",
                                ParameterNameDesignator                  = "Designator";

            #endregion



            public const string ParamNameIgnoreModifications = "IgnoreModifications",
                                ParamNameDocumentPath        = "DocumentPath",
                                ParamNameVaultName           = "VaultName";
  

            #region Component/Channel naming scheme created from CSV

            /// <summary>
            /// Every token starts with "$", and "$Component" is a prefix of "$ComponentPrefix" and
            /// "$ComponentIndex", so any text substitution has to replace the longer tokens first
            /// or it will split them.
            /// </summary>
            public const string NamingSchemeElementPrefix       = "$ComponentPrefix",
                                NamingSchemeElementLocalIndex   = "$ComponentIndex",
                                NamingSchemeElementComponent    = "$Component",
                                NamingSchemeElementRoomName     = "$RoomName",
                                NamingSchemeElementChannelAlpha = "$ChannelAlpha",
                                NamingSchemeElementChannelPrefix= "$ChannelPrefix",
                                NamingSchemeElementChannelIndex = "$ChannelIndex",
                                NamingSchemeElementSheetDesignator = "$SheetDesignator",
                                NamingSchemeElementSheetNumber    = "$SheetNumber",
                                NamingSchemeElementDocumentNumber = "$DocumentNumber";

            #endregion


            #region Constraints

            //This next string indicates the file content version (if < then versionup is perhaps needed)
            public const string ConstraintsHeader = "DXP Constraints v1.0";

            public const string ExtensionHarnessFile = ".Harness";

            #endregion

            #region Multichannel

            /// <summary>
            /// DefaultVariantName is bracketed text that is kept apart from the parameter names
            /// declared with it.
            /// </summary>
            public const string DefaultVariantName = "[No Variations]",
                                ParamNameTemplate = "Template",
                                ParamNameCurrentVariant = "CurrentVariant";

            #endregion


            public const double FileVersionPCB = 5.01;


            #region Nexus specific parameters added by SCH for export to PCB

            public const string NexusParameterNameConnector = "NEXUS_JTAG_CONNECTOR";

            #endregion

            #region String definitions

            public const string StringDefinitionLocked     = "LOCKED;";

            #endregion


            #region DocumentName

            /// <summary>
            /// Messages for a compare or link request that has no top-level document.
            /// </summary>
            public const string NoTopLevelDocToCompWith  = "No top level document to compare with",
                                NoTopLevelDocToLinkWith  = "No top level document to link with";

            #endregion


            public const string DefaultWorkspaceName = "Project Group 1.DsnWrk";
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Both ends are included, so passing the same id twice gives a one-member set, and passing
        /// aFrom greater than aTo gives an empty set because the loop never runs.
        /// </summary>
        private static TWorkspaceObjectIdSet CreateWorkspaceObjectIdSetFromTo(TWorkspaceObjectId aFrom, TWorkspaceObjectId aTo)
        {
            TWorkspaceObjectIdSet result;

            result = new TWorkspaceObjectIdSet();

            // Relies on ++ stepping through consecutive values of TWorkspaceObjectId, so every id
            // between the two ends is added.
            for(var workspaceObjectId = aFrom; workspaceObjectId <= aTo; ++workspaceObjectId)
                result.Set(workspaceObjectId);

            return result;
        }

        #endregion
    }
}
