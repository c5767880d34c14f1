/*
 * Loads a schematic component from a library, guided by a parameter string parsed into named
 * values, and checks library links. LoadComponent returns null when "LibReference" or "Library" is
 * missing or empty, or when the server load yields nothing. It then records the source library
 * name and applies database or design-library placement state. Next it locks implementations, and
 * it converts old library data except for design-library placement. ValidateLink passes its ids to
 * the shared link validation, accepting any identifier kind, and supplies factories for the vault
 * manager and for COM object release.
 */
using System;
using Melnotro.Edp.Interfaces;
using Melnotro.Designer.SystemDesign.Interfaces.Globals;
using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.Edp.Classes.Utils;
using System.Windows;
using Melnotro.Designer.SystemDesign.Common.Content;

namespace Melnotro.Designer.SystemDesign.Implementation.Globals;

public static class ComponentLibraryUtils
{
    public static Rt_Schematic.ISch_Component LoadComponent(string parametersString)
    {
        var schematicLoadParams = Melnotro.Edp.Classes.StringParameters.ParameterUtils.ParseParametersStateString(parametersString);

        schematicLoadParams.TryGetValue("Library", out var libraryPath);
        // A "LibraryPath:" prefix, matched case-insensitively, marks a path relative to the
        // application's base directory. The prefix is removed and the rest is joined to that
        // directory.
        if (libraryPath?.StartsWith("LibraryPath:", StringComparison.OrdinalIgnoreCase) == true)
        {
            libraryPath = libraryPath.Substring("LibraryPath:".Length);
            libraryPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory), libraryPath);
        }

        schematicLoadParams.TryGetValue("LibReference", out var libReference);
        if (string.IsNullOrEmpty(libReference) || string.IsNullOrEmpty(libraryPath))
            return null;
        
        
        var loadedComponent = (SCH.GlobalVars.SchServer.LoadComponentFromLibrary(libReference, libraryPath) as SCHInterfaces.ISchComponent);
        if (loadedComponent is null)
            return null;

        // "SourceLibraryPath" takes precedence over "SourceLibraryName". If neither is present, a
        // null name is still passed on.
        if (!schematicLoadParams.TryGetValue("SourceLibraryPath", out var sourceLibraryName))
            schematicLoadParams.TryGetValue("SourceLibraryName", out sourceLibraryName);

        var usedForPlacingFromDesignLibrary = false;
        loadedComponent.SetState_SourceLibraryName(sourceLibraryName);
        // The database flag is checked first, so when both flags are "TRUE" (matched
        // case-insensitively) only the database state is applied.
        if (schematicLoadParams.TryGetValue("PlacingFromDatabase", out var placingFromDataBase) && string.Equals(placingFromDataBase, "TRUE", StringComparison.OrdinalIgnoreCase))
        {
            loadedComponent.SetState_FromDatabaseParameters(parametersString);
        }
        else if (schematicLoadParams.TryGetValue("PlacingFromDesignLibrary", out var placingFromDesignLibrary) && string.Equals(placingFromDesignLibrary, "TRUE", StringComparison.OrdinalIgnoreCase))
        {
            loadedComponent.PrepareForPlacingFromDesignLibrary(parametersString);
            usedForPlacingFromDesignLibrary = true;
        }

        loadedComponent.LockImplementationsIfIntegrated();
        // Old-to-new data conversion runs for every load except design-library placement.
        if (!usedForPlacingFromDesignLibrary)
        {
            loadedComponent.ConvertLibraryData_OldToNew();
        }

        // The result is null if the loaded object does not implement the runtime schematic
        // component interface.
        return loadedComponent as Rt_Schematic.ISch_Component;
    }

    public static void ValidateLink(string vaultGuid, string libraryIdentifier, string designItemId, string itemGuid)
    {
        CommonLibraryUtils.ValidateLink(vaultGuid, libraryIdentifier, RT_Library.TLibIdentifierKind.eLibIdentifierKind_Any, designItemId, itemGuid,
            () => new VaultHelperService().GetVaultManager(),
            (value, owner) => new ComObjectReleaser(value));
    }
}
