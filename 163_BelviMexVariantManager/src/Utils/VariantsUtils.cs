/*
 * Holds stateless helpers for the variant manager. UpdateComponentVariationFromAltPart brings a
 * component variation in line with its alternate library part, using CanParameterBeVaried to pick
 * which part parameters may become variations. CalculateLibraryIdentifier builds a library
 * identifier from GetFileName, GetFileNameWithoutExtension and IsDbLibraryFile. The remaining
 * methods work on their own, converting unique IDs, handles, library identifier kinds and document
 * kinds, or copying library-link fields.
 */
using System.IO;
using static RT_Library.Consts;
using RT_Workspace;
using RT_Library;

namespace BelviMex.VariantManager.Utils;

public static class VariantsUtils
{
    /// <summary>
    /// Extension checks on these ignore case, so ".dblib" and ".SVNDBLIB" also count.
    /// </summary>
    public const string DbLibFileExtension = ".DbLib";
    public const string SvnDbLibFileExtension = ".SvnDbLib";
    public const string Comment = "Comment";
    public const string Description = "Description";
    public const string Designator = "Designator";
    public const string Footprint = "Footprint";

    public static string CheckUniqueId(string uniqueId)
    {
        // A null or empty ID is replaced by a new Guid string on every call, so two calls with
        // empty input never return the same ID.
        return string.IsNullOrEmpty(uniqueId) ? Guid.NewGuid().ToString() : uniqueId;
    }

    public static bool CanParameterBeVaried(string parameterName)
    {
        // System parameter names cannot be varied, except Comment, Description and Footprint;
        // every other name is allowed. All comparisons ignore case.
        return !RT_Workspace.Consts.cSystemParameterNames.Values.Contains(parameterName, StringComparer.OrdinalIgnoreCase) ||
               Comment.Equals(parameterName, StringComparison.OrdinalIgnoreCase) ||
               Description.Equals(parameterName, StringComparison.OrdinalIgnoreCase) ||
               Footprint.Equals(parameterName, StringComparison.OrdinalIgnoreCase);
    }

    public static void ComponentLibraryLinkCopyTo(IComponentLibraryLink source, IComponentLibraryLink destination)
    {
        // The twelve settable fields are copied through the interface first, then IsSameFootprint;
        // neither argument may be null.
        destination.DM_SetLibIdentifierKind(source.DM_LibIdentifierKind());
        destination.DM_SetLibraryIdentifier(source.DM_LibraryIdentifier());
        destination.DM_SetSymbolReference(source.DM_SymbolReference());
        destination.DM_SetDesignItemID(source.DM_DesignItemID());
        destination.DM_SetUseLibraryName(source.DM_UseLibraryName());
        destination.DM_SetSourceLibraryName(source.DM_SourceLibraryName());
        destination.DM_SetUseDBTableName(source.DM_UseDBTableName());
        destination.DM_SetDatabaseTableName(source.DM_DatabaseTableName());
        destination.DM_SetVaultGUID(source.DM_VaultGUID());
        destination.DM_SetItemGUID(source.DM_ItemGUID());
        destination.DM_SetRevisionGUID(source.DM_RevisionGUID());
        destination.DM_SetFootprint(source.DM_Footprint());
        // When both ends are ComponentLibraryLink instances, the stored raw value is copied
        // instead of the result of DM_IsSameFootprint, so the destination keeps exactly what the
        // source holds.
        if (source is ComponentLibraryLink sourceLibLink && destination is ComponentLibraryLink destinationLibLink)
        {
            destinationLibLink.IsSameFootprintRaw = sourceLibLink.IsSameFootprintRaw;
        }
        else
        {
            destination.DM_SetIsSameFootprint(source.DM_IsSameFootprint());
        }
    }

    public static void UpdateComponentVariationFromAltPart(IComponentVariation componentVariation,
        bool resetParameters, bool resetParameterValues)
    {
        // With an invalid alternate link the method returns before changing anything, including
        // the needs-update flag.
        if (!componentVariation.DM_AlternateLibraryLink().DM_IsValid())
        {
            return;
        }
        var altPart = componentVariation.DM_ProjectVariant().DM_Project().DM_GetOrCreateLibraryPart(componentVariation.DM_AlternateLibraryLink());

        var variationCount = componentVariation.DM_VariationCount();
        // In the first pass with resetParameters, every variation except Comment, Description,
        // Footprint and "<no parameter>" is marked not used, so the later passes can tell which
        // ones the alternate part still backs. Without resetParameters, all are marked used.
        for (var j = 0; j < variationCount; j++)
        {
            var parameterVariation = componentVariation.DM_Variations(j);
            if (resetParameters &&
                !string.Equals(parameterVariation.DM_ParameterName(), Comment, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(parameterVariation.DM_ParameterName(), Description, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(parameterVariation.DM_ParameterName(), Footprint, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(parameterVariation.DM_ParameterName(), "<no parameter>", StringComparison.OrdinalIgnoreCase))
            {
                parameterVariation.DM_SetState_NotUsed();
            }
            else
            {
                parameterVariation.DM_SetState_Used();
            }
        }

        if (altPart != null)
        {
            var parameterCount = altPart.DM_ParameterCount();
            // The second pass goes over the alternate part's parameters, and each one that
            // CanParameterBeVaried accepts gets a variation. A new variation takes the part's raw
            // text; an existing one is overwritten only when resetParameterValues is set. Either
            // way it is marked used. A null part skips this pass.
            for (var j = 0; j < parameterCount; j++)
            {
                var param = altPart.DM_Parameters(j);
                var paramName = param.DM_Name();
                if (!CanParameterBeVaried(paramName))
                {
                    continue;
                }
                var paramVariation = componentVariation.DM_FindParameterVariation(paramName);
                if (paramVariation == null)
                {
                    paramVariation = componentVariation.DM_AddVariation(paramName, param.DM_RawText());
                }
                else if (resetParameterValues)
                {
                    paramVariation.DM_SetVariedValue(param.DM_RawText());
                }

                paramVariation.DM_SetState_Used();
            }
        }

        if (resetParameters)
        {
            // The third pass removes whatever is still marked not used, running backwards so a
            // removal does not shift variations not yet visited. Example: with resetParameters,
            // variations Comment and Tolerance, and a part offering only Rating, which
            // CanParameterBeVaried accepts, Comment stays, Rating is added and Tolerance is
            // removed.
            var varCount = componentVariation.DM_VariationCount();
            for (var j = varCount - 1; j >= 0; j--)
            {
                var paramVariation = componentVariation.DM_Variations(j);
                if (!paramVariation.DM_Used())
                {
                    componentVariation.DM_RemoveParameterVariationByName(paramVariation.DM_ParameterName());
                }
            }
        }

        if (componentVariation.DM_AlternateLibraryLink().DM_IsLinkedToVault())
        {
            componentVariation.DM_AlternateLibraryLink().DM_SetState_Component(altPart);
        }

        // This flag is cleared on every path past the validity check, even when no part was found.
        componentVariation.DM_SetNeedsUpdate(false);
    }

    public static bool DecodeHandle(string handle, out string documentId, out string id)
    {
        // The handle is split at the last separator, so "A\B\C" gives document ID "A\B" and ID
        // "C". The result is true only when both sides are non-empty: "\C" gives false with an
        // empty document ID. A null handle throws.
        var pivot = handle.LastIndexOf(Consts.UniqueIdsPathSeparator, StringComparison.Ordinal);
        if (pivot == -1)
        {
            documentId = string.Empty;
            id = string.Empty;
            return false;
        }

        documentId = handle[..pivot];
        id = handle[(pivot + 1)..];
        return documentId.Length != 0 && id.Length != 0;
    }

    public static bool IsDbLibraryFile(string fileName)
    {
        return fileName?.EndsWith(DbLibFileExtension, StringComparison.OrdinalIgnoreCase) == true
               || fileName?.EndsWith(SvnDbLibFileExtension, StringComparison.OrdinalIgnoreCase) == true;
    }

    /// <summary>
    /// Builds the identifier the given kind asks for: a name without extension, a file name, or the
    /// full path. For a database library with a table name, "/table" is appended. For example,
    /// "C:\x\Parts.DbLib" with table "Res" and the name-without-type kind gives "Parts/Res". Unknown kinds give
    /// an empty string and never get a suffix.
    /// </summary>
    public static string CalculateLibraryIdentifier(TLibIdentifierKind kind, string libraryPath, string databaseTableName)
    {
        var libraryIdentifier = kind switch
        {
            TLibIdentifierKind.eLibIdentifierKind_NameNoType => GetFileNameWithoutExtension(libraryPath),
            TLibIdentifierKind.eLibIdentifierKind_NameWithType => GetFileName(libraryPath),
            TLibIdentifierKind.eLibIdentifierKind_FullPath => libraryPath,
            _ => string.Empty,
        };

        // The DbLib test looks at the path, not the identifier, so with the full-path kind,
        // "C:\x\Parts.DbLib" and table "Res" give "C:\x\Parts.DbLib/Res".
        if (libraryIdentifier.Length > 0 && !string.IsNullOrEmpty(databaseTableName) && IsDbLibraryFile(libraryPath))
        {
            libraryIdentifier = $"{libraryIdentifier}/{databaseTableName}";
        }

        return libraryIdentifier;
    }

    public static string GetFileName(string path)
    {
        if (path != null)
        {
            var index = path.Length;
            // The scan runs from the end for the platform's directory, alternate directory or
            // volume separator and keeps what follows; on Windows "C:\lib\Parts.SchLib" gives
            // "Parts.SchLib". A path with no separator comes back whole, a trailing separator
            // gives an empty string, and null gives null.
            while (--index >= 0)
            {
                var ch = path[index];
                if (ch == Path.DirectorySeparatorChar || ch == Path.AltDirectorySeparatorChar ||
                    ch == Path.VolumeSeparatorChar)
                {
                    return path[(index + 1)..];
                }
            }
        }

        return path;
    }

    public static string GetFileNameWithoutExtension(string path)
    {
        path = GetFileName(path);
        if (path == null)
        {
            return null;
        }

        int dotIndex;
        // The cut is at the last dot of the file name only, so "C:\v1.2\Parts" keeps "Parts" and
        // "a.b.PcbLib" gives "a.b".
        return (dotIndex = path.LastIndexOf('.')) != -1 ? path[..dotIndex] : path;
    }

    public static TLibIdentifierKind LibIdentifierKindFromString(string strValue, TLibIdentifierKind defaultValue)
    {
        // Each kind's string is compared without regard to case and the first match in key order
        // is returned; a null or unmatched string gives defaultValue.
        foreach (var tLibIdentifierKind in cLibIdentifierKindStrings.Keys)
        {
            if (cLibIdentifierKindStrings[tLibIdentifierKind].Equals(strValue,
                    StringComparison.OrdinalIgnoreCase))
            {
                return tLibIdentifierKind;
            }
        }

        return defaultValue;
    }

    /// <summary>
    /// The match is exact and case-sensitive. The system-level kinds are recognised only when that
    /// product feature is enabled; otherwise they map to the generic document like any other unmatched
    /// kind.
    /// </summary>
    public static TWorkspaceObjectId GetObjectIdFromDocumentKind(string documentKind)
    {
        // A null kind matches no listed string and ends up as the generic document. A null
        // ProductFeatures counts as the system-level feature being off.
        var result = documentKind switch
        {
            "EDIF" => TWorkspaceObjectId.eIdDocumentEDIF,
            "PROTELNETLIST" => TWorkspaceObjectId.eIdDocumentCylelorNetlist,
            "PCAD16_NETLIST" => TWorkspaceObjectId.eIdDocumentPCADNetlist,
            "PCB" => TWorkspaceObjectId.eIdDocumentPCB,
            "SCH" => TWorkspaceObjectId.eIdDocumentSCH,
            "SCHLIB" => TWorkspaceObjectId.eIdDocumentSCHLIB,
            "PCBLIB" => TWorkspaceObjectId.eIdDocumentPCBLIB,
            "PVLIB" => TWorkspaceObjectId.eIdDocumentPVLIB,
            "CUPL" => TWorkspaceObjectId.eIdDocumentCUPL,
            "MDL" => TWorkspaceObjectId.eIdDocumentAdvSimModel,
            "CKT" => TWorkspaceObjectId.eIdDocumentAdvSimSubCircuit,
            "VHDL" => TWorkspaceObjectId.eIdDocumentVHDL,
            "VERILOG" => TWorkspaceObjectId.eIdDocumentVERILOG,
            "CONSTRAINT" => TWorkspaceObjectId.eIdDocumentConstraints,
            "VENDORCONSTRAINT" => TWorkspaceObjectId.eIdDocumentVendorConstraints,
            "FREEDOCSPROJECT" => TWorkspaceObjectId.eIdProjectFreeDocuments,
            "PCBPROJECT" => TWorkspaceObjectId.eIdProjectBoardLevel,
            "FPGAPROJECT" => TWorkspaceObjectId.eIdProjectFPGA,
            "COREPROJECT" => TWorkspaceObjectId.eIdProjectCore,
            "EMBEDDEDPROJECT" => TWorkspaceObjectId.eIdProjectEmbedded,
            "INTEGRATEDLIBRARY" => TWorkspaceObjectId.eIdProjectLibrary,
            "SCRIPTPROJECT" => TWorkspaceObjectId.eIdProjectScript,
            "PROJECTGROUP" => TWorkspaceObjectId.eIdWorkspace,
            "INTLIBRARY" => TWorkspaceObjectId.eIdDocumentIntegratedLib,
            "PCADPCB" => TWorkspaceObjectId.eIdDocumentPCadPcb,
            "PCADLIB" => TWorkspaceObjectId.eIdDocumentPCadLib,
            "WAVE" or "WAVESIM" => TWorkspaceObjectId.eIdDocumentWave,
            "LogicAnalyser" => TWorkspaceObjectId.eIdDocumentLogicAnalyser,
            "OPENBUS" => TWorkspaceObjectId.eIdDocumentOpenBus,
            "FSM" => TWorkspaceObjectId.eIdDocumentFSM,
            "HARNESS" => TWorkspaceObjectId.eIdDocumentHarnessDefinitions,
            "SIMDATA" => TWorkspaceObjectId.eIdDocumentSimData,
            "C" => TWorkspaceObjectId.eIdDocumentC,
            "H" => TWorkspaceObjectId.eIdDocumentH,
            "HWPart" => TWorkspaceObjectId.eIdDocumentHWPartEditor,
            "BOM" => TWorkspaceObjectId.eIdDocumentBOM,
            "PcbDrawing" => TWorkspaceObjectId.eIdDocumentDraftsman,
            "LsmPcbDoc" => TWorkspaceObjectId.eIdDocumentPcbLayerStack,
            _ => EDP.GlobalVars.ProductFeatures?.GetSystemFeatures().IsSystemLevelDesign() == true
                ? documentKind switch
                {
                    "SystemDesign" or "SdDoc" => TWorkspaceObjectId.eIdDocumentSystemDesign,
                    "HarnessProject" => TWorkspaceObjectId.eIdProjectHarness,
                    "MultiBoardAssembly" => TWorkspaceObjectId.eIdDocumentMBA,
                    _ => TWorkspaceObjectId.eIdDocumentGeneric
                }
                : TWorkspaceObjectId.eIdDocumentGeneric
        };
        return result;
    }

    public static string CopyUniqueIdWithoutVariant(string fullUniqueId)
    {
        if (string.IsNullOrEmpty(fullUniqueId))
        {
            return fullUniqueId;
        }

        // Only the part before the first '@' is kept: "ABC@V1@X" gives "ABC", "@V1" gives an empty
        // string, and a string without '@' is returned unchanged.
        var index = fullUniqueId.IndexOf('@');
        return index < 0 ? fullUniqueId : fullUniqueId[..index];
    }
}
